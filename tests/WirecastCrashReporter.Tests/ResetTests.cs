/*
 * Clicks btnResetPreferences and expects both preference files to be deleted, the completion
 * message to appear and the window to close. When a process runs under the application's process
 * name, a message asks for it to be closed, and the files and the window stay.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

public class ResetTests
{
	[Fact]
	public void ResetDeletesBothPreferenceFilesOrTheOneThatIsThere()
	{
		// The first pass has both files and the second has only Prefs; each pass expects the same
		// single message and no files left.
		foreach (bool withWebStream in new[] { true, false })
		{
			Driver.Fresh();
			Driver.Write(Driver.Prefs, "<prefs/>");
			if (withWebStream)
				Driver.Write(Driver.WebStreamPrefs, "<webstream/>");

			Driver driver = new Driver().Run(d => d.Click("btnResetPreferences"));

			Assert.Equal(new[] { Driver.Message("reset_preference_complete") }, driver.Messages);
			Assert.False(File.Exists(Driver.Prefs));
			Assert.False(File.Exists(Driver.WebStreamPrefs));
			Assert.True(driver.Form.IsDisposed, "the program did not exit");
		}
	}

	[Fact]
	public void ResetKeepsThePreferencesWhileTheApplicationRuns()
	{
		Driver.Fresh();
		Driver.Write(Driver.Prefs, "<prefs/>");
		Driver.Write(Driver.WebStreamPrefs, "<webstream/>");
		// a stand-in for the running application: a copy of sleep under its process name
		string application = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "wirecast");
		Directory.CreateDirectory(Path.GetDirectoryName(application));
		File.Copy("/bin/sleep", application);
		Process.Start("chmod", "+x " + application).WaitForExit();

		// The copied sleep runs for sixty seconds under that name, and it is killed in finally so
		// that a failed assertion does not leave it running.
		using (Process running = Process.Start(application, "60"))
		{
			try
			{
				new Driver().Run(d =>
				{
					d.Click("btnResetPreferences");
					Assert.Equal(new[] { string.Format(Driver.Message("close_wirecast_reset_preferences"), "Wirecast") }, d.Messages);
					Assert.True(d.IsOpen);
				});
			}
			finally
			{
				running.Kill();
			}
		}
		Assert.True(File.Exists(Driver.Prefs));
		Assert.True(File.Exists(Driver.WebStreamPrefs));
	}
}
