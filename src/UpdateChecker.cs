/*
 * Checks for a newer release and offers to open the download page. IsUpdateAvailable reads a
 * version string from the update-check URL and compares it with the running assembly's version.
 * ShowUpdatePrompt waits a second, shows UpdatePromptForm modally and opens the download link only
 * when the user picks Yes.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

/// <summary>
/// Auto-update checker
/// </summary>
internal sealed class UpdateChecker
{
	/// <summary>
	/// Check for updates
	/// </summary>
	/// <returns>True if a newer version is available otherwise false</returns>
	public static bool IsUpdateAvailable()
	{
		AppHelper.LogEnter("CheckLatestVersion", false);
		bool updateAvailable = false;
		try
		{
			Version currentVersion = AppHelper.GetAssembly().GetName().Version;
			Version latestVersion;
			WebRequest webRequest = AppHelper.CreateWebRequest(AppHelper.GetUpdateCheckUrl(), null, false, false, false);
			// Bounds the wait to 4000 ms, so an unreachable server cannot stall the check for
			// long.
			webRequest.Timeout = 4000;
			using (WebResponse webResponse = webRequest.GetResponse())
			{
				using (Stream responseStream = webResponse.GetResponseStream())
				{
					using (StreamReader streamReader = new StreamReader(responseStream))
					{
						// Text such as "2.1.0" parses; anything else throws, and the catch leaves
						// the result false.
						latestVersion = new Version(streamReader.ReadToEnd().Trim());
					}
				}
			}
			// Version compares component by component, so 2.1.0 beats 2.0.5; the alternate edition
			// never reports an update.
			if (latestVersion > currentVersion && !AppHelper.IsAlternateEdition())
			{
				updateAvailable = true;
			}
		}
		catch
		{
		}
		// Runs after the catch, so both paths are logged.
		AppHelper.LogExit();
		return updateAvailable;
	}

	/// <summary>
	/// Execute auto-updation utility
	/// </summary>
	public static void ShowUpdatePrompt()
	{
		try
		{
			System.Threading.Thread.Sleep(1000);
			using (UpdatePromptForm prompt = new UpdatePromptForm())
			{
				if (prompt.ShowDialog() == DialogResult.Yes)
				{
					AppHelper.OpenLink(AppHelper.GetDownloadUrl(), null);
				}
			}
		}
		catch
		{
		}
	}
}
