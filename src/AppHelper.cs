using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Reflection;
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
	private static readonly InstanceLock instanceLock = new InstanceLock();
	private static readonly RecentList recentList = new RecentList();
	private static bool recentListMessagesEnabled;
	private static int traceDepth;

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

	/// <summary>
	/// Traces the start of a method; LogExit closes it.
	/// </summary>
	public static void LogEnter(string name, bool force)
	{
		Log(new string(' ', 2 * traceDepth) + "> " + name, force);
		traceDepth++;
	}

	public static void LogExit()
	{
		traceDepth = Math.Max(0, traceDepth - 1);
		Log(new string(' ', 2 * traceDepth) + "<", false);
	}

	/// <summary>
	/// The lock this run of the program holds; the start acquires it and releases it at exit.
	/// </summary>
	public static InstanceLock GetInstanceLock()
	{
		return instanceLock;
	}

	public static bool IsLockAllowed()
	{
		return true;
	}

	/// <summary>
	/// The registration check that gates some options. Nothing here registers the program, so it
	/// always answers false.
	/// </summary>
	public static bool IsRegistered()
	{
		return false;
	}

	/// <summary>
	/// This program is the standard edition.
	/// </summary>
	public static bool IsAlternateEdition()
	{
		return false;
	}

	public static Assembly GetAssembly()
	{
		return typeof(AppHelper).Assembly;
	}

	public static string GetProductName()
	{
		return GetAssembly().GetCustomAttribute<AssemblyProductAttribute>().Product;
	}

	public static string GetCopyright()
	{
		return GetAssembly().GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
	}

	public static string GetWebsiteUrl()     { return ConfigurationManager.AppSettings["WebsiteUrl"]; }
	public static string GetProductUrl()     { return ConfigurationManager.AppSettings["ProductUrl"]; }
	public static string GetInfoUrl()        { return ConfigurationManager.AppSettings["InfoUrl"]; }
	public static string GetDownloadUrl()      { return ConfigurationManager.AppSettings["DownloadUrl"]; }
	public static string GetUpdateCheckUrl() { return ConfigurationManager.AppSettings["UpdateCheckUrl"]; }
	public static string GetHelpUrl()        { return ConfigurationManager.AppSettings["HelpUrl"]; }
	public static string GetHelpTopic()      { return ConfigurationManager.AppSettings["HelpTopic"]; }

	/// <summary>
	/// Opens the link in the user's browser, through xdg-open on Unix; a failure is shown to the
	/// user.
	/// </summary>
	public static void OpenLink(string url, IWin32Window owner)
	{
		try
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				Process.Start("xdg-open", "\"" + url + "\"");
			}
			else
			{
				Process.Start(url);
			}
		}
		catch (Exception exception)
		{
			MessageBox.Show(owner, exception.Message, GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}

	public static void ShowHelp(string topic, IWin32Window owner)
	{
		OpenLink(GetHelpUrl() + topic, owner);
	}

	public static Cursor GetHandCursor() { return Cursors.Hand; }
	public static Cursor GetHelpCursor() { return Cursors.Help; }

	/// <summary>
	/// The default font of the ticker and its previews.
	/// </summary>
	public static string GetFontName()
	{
		return Control.DefaultFont.Name;
	}

	public static Font CreateFont(string name, float size)
	{
		return new Font(name, size);
	}

	public static int GetSplashDuration()         { return 3000; }
	public static int GetSplashWidth()            { return 425; }
	public static int GetSplashHeight()           { return 320; }
	public static int GetSplashHeightWithButton() { return 350; }

	/// <summary>
	/// How long a sound preview in the options may play, in milliseconds.
	/// </summary>
	public static int GetSoundTimerInterval()
	{
		return 10000;
	}

	public static Environment.SpecialFolder GetProgramFolder()
	{
		return Environment.SpecialFolder.ApplicationData;
	}

	/// <summary>
	/// The program's own folder under the given system folder.
	/// </summary>
	public static string GetFolderPath(Environment.SpecialFolder folder)
	{
		return Path.Combine(Environment.GetFolderPath(folder), "Ticker");
	}

	/// <summary>
	/// The settings file's name; a run started with the system keeps its own file.
	/// </summary>
	public static string GetSettingsFileName(bool startWithWindows)
	{
		return startWithWindows ? "settings-startup.xml" : "settings.xml";
	}

	/// <summary>
	/// Creates the folder the path lies in when it is missing, and returns the path.
	/// </summary>
	public static string Ensured(string path)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		return path;
	}

	/// <summary>
	/// Builds a web request with the credential given; the flags bypass the cache and pick the
	/// system proxy.
	/// </summary>
	public static WebRequest CreateWebRequest(string url, NetworkCredential credential, bool bypassCache, bool useProxy, bool useProxyAddress)
	{
		WebRequest request = WebRequest.Create(url);
		request.Credentials = credential;
		if (bypassCache)
		{
			request.CachePolicy = new RequestCachePolicy(RequestCacheLevel.BypassCache);
		}
		request.Proxy = (useProxy || useProxyAddress) ? WebRequest.GetSystemWebProxy() : null;
		return request;
	}

	/// <summary>
	/// The program's folder in the user's application data, where it keeps its files.
	/// </summary>
	public static string GetAppDataLocation()
	{
		return GetFolderPath(GetProgramFolder());
	}

	/// <summary>
	/// Ends a folder path with a separator, so the folder itself is the path's directory.
	/// </summary>
	public static string EnsureFolderPathAppEnd(string path)
	{
		return path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
	}

	/// <summary>
	/// The file of seen feed entries; the album mode keeps its own.
	/// </summary>
	public static string GetEntryFileName(bool isAlbumMode)
	{
		return isAlbumMode ? "entries-album.xml" : "entries.xml";
	}

	/// <summary>
	/// The file of the read-later list; with messages enabled it keeps its own.
	/// </summary>
	public static string GetMessagesDatFile(bool isMessagesEnabled)
	{
		return isMessagesEnabled ? "readlater-messages.xml" : "readlater.xml";
	}

	/// <summary>
	/// The feed list of the program, in OPML.
	/// </summary>
	public static string GetFeedListPath()
	{
		return Path.Combine(GetAppDataLocation(), "feeds.opml");
	}

	public static void CreateFileIfMissing(string path)
	{
		if (!File.Exists(path))
		{
			File.Create(path).Close();
		}
	}

	public static byte[] ReadAllBytes(Stream stream)
	{
		using (MemoryStream memory = new MemoryStream())
		{
			stream.CopyTo(memory);
			return memory.ToArray();
		}
	}

	/// <summary>
	/// The scroll timer runs on ProxyTimer, whose ticks come at the interval asked for.
	/// </summary>
	public static bool UseHighResolutionTimer()
	{
		return true;
	}

	public static bool DirExists(string path)
	{
		return Directory.Exists(path);
	}

	/// <summary>
	/// The folder of the read-later list, relative to the program's folder: the folder itself.
	/// </summary>
	public static string GetDataFolder(bool startWithWindows)
	{
		return string.Empty;
	}

	/// <summary>
	/// The copy of the feed list kept before it is overwritten, which the feed list can restore.
	/// </summary>
	public static string AutoBackupMultiFeedsFileName(bool isMultiFeedsFile)
	{
		return isMultiFeedsFile ? "feeds-multi-backup.opml" : "feeds-backup.opml";
	}

	/// <summary>
	/// Loads the program's read-later list from its file; saving goes back to the same file.
	/// </summary>
	public static RecentList LoadRecentList(bool isMessagesEnabled)
	{
		recentListMessagesEnabled = isMessagesEnabled;
		recentList.LoadFromFile(isMessagesEnabled);
		return recentList;
	}

	/// <summary>
	/// Saves the program's read-later list.
	/// </summary>
	public static void SaveNotificationWindowDataListData()
	{
		recentList.SaveToFile(recentListMessagesEnabled, true);
	}
}
