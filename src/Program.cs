using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// The program's start: takes this run's instance lock, loads the settings and runs the ticker.
/// </summary>
internal static class Program
{
	[STAThread]
	private static void Main()
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
		Application.ThreadException += OnThreadException;
		try
		{
			Application.Run(CreateTicker());
		}
		finally
		{
			AppHelper.GetInstanceLock().Release();
		}
	}

	/// <summary>
	/// Takes the lock and builds the ticker from the settings file, the feed list and the read-later
	/// list in the program's folder; a missing or unreadable settings file leaves the defaults.
	/// </summary>
	internal static TickerForm CreateTicker()
	{
		AppHelper.GetInstanceLock().TryAcquire(false, false);
		string settingsPath = AppHelper.Ensured(Path.Combine(AppHelper.GetFolderPath(AppHelper.GetProgramFolder()), AppHelper.GetSettingsFileName(false)));
		TickerSettings settings = new TickerSettings();
		settings.LoadSettings(settingsPath);
		List<FeedBase> feeds = new List<FeedBase>();
		if (File.Exists(AppHelper.GetFeedListPath()))
		{
			feeds = OpmlFile.Load(AppHelper.GetFeedListPath(), true, true, true);
		}
		return new TickerForm(settings, settingsPath, feeds, AppHelper.LoadRecentList(settings.StartWithWindows()));
	}

	/// <summary>
	/// Reports an error that reached the message loop and lets the program go on.
	/// </summary>
	private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
	{
		MessageBox.Show(e.Exception.Message, AppHelper.GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
	}
}
