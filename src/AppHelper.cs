using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Program-wide helpers: colour and version strings, the program's folders and files, the timer
/// settings shared by every settings object, and tracing.
/// </summary>
internal static class AppHelper
{
	private static int backgroundUpdateTimerIntervalMilliseconds = 60000;
	private static int singleItemAlertTimerIntervalMilliseconds = 5000;
	private static int threadExceptionDisplaySeconds = 10;

	public static string ColorToIntValueString(Color color)
	{
		return color.ToArgb().ToString();
	}

	/// <summary>
	/// Throws FormatException or OverflowException when the text is not a whole number.
	/// </summary>
	public static Color IntStringToColor(string value)
	{
		return Color.FromArgb(int.Parse(value));
	}

	public static string GetAppVersion()
	{
		return typeof(AppHelper).Assembly.GetName().Version.ToString();
	}

	/// <summary>
	/// The program's folder under the user's application data, where its files are kept.
	/// </summary>
	public static string GetDefaultBasePath()
	{
		return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Ticker");
	}

	/// <summary>
	/// Keeps a copy of the existing settings file beside it before it is overwritten.
	/// </summary>
	public static void BackupSettings(string path)
	{
		if (File.Exists(path))
		{
			File.Copy(path, path + ".bak", true);
		}
	}

	/// <summary>
	/// Redraws the open windows so they pick up changed theme colours.
	/// </summary>
	public static void ApplyTheme()
	{
		foreach (Form form in Application.OpenForms)
		{
			form.Invalidate(true);
		}
	}

	public static bool IsThemingSupported()
	{
		return Application.RenderWithVisualStyles;
	}

	/// <summary>
	/// The program has no stock quote source, so the stock ticker is never shown.
	/// </summary>
	public static bool IsStockTickerSupported()
	{
		return false;
	}

	public static int GetBackgroundUpdateTimerIntervalMilliseconds() { return backgroundUpdateTimerIntervalMilliseconds; }
	public static void SetBackgroundUpdateTimerIntervalMilliseconds(int value) { backgroundUpdateTimerIntervalMilliseconds = value; }
	public static int GetSingleItemAlertTimerIntervalMilliseconds() { return singleItemAlertTimerIntervalMilliseconds; }
	public static void SetSingleItemAlertTimerIntervalMilliseconds(int value) { singleItemAlertTimerIntervalMilliseconds = value; }
	public static int GetThreadExceptionDisplaySeconds() { return threadExceptionDisplaySeconds; }
	public static void SetThreadExceptionDisplaySeconds(int value) { threadExceptionDisplaySeconds = value; }

	/// <summary>
	/// Writes one line to the trace listeners; with force it is flushed at once.
	/// </summary>
	public static void Log(string message, bool force)
	{
		Trace.WriteLine(message);
		if (force)
		{
			Trace.Flush();
		}
	}
}
