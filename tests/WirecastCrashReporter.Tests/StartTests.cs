/*
 * Starts the built executable with affiliate and license arguments and waits for a window with the
 * expected title. Separately, it calls the private license conversions through reflection.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using WirecastCrashReporter;
using Xunit;

public class StartTests
{
	[Theory]
	[InlineData("-AffiliateID <USTREAM_AFFILIATE_ID>", "Ustream Producer")]
	[InlineData("-AffiliateID <YOUTUBE_AFFILIATE_ID> -LicenseLevel PLAY", "Wirecast For YouTube")]
	[InlineData("-LicenseLevel PRO", "Support Assistant")]
	public void TheExeOpensItsWindowTitledForTheAffiliate(string arguments, string title)
	{
		Driver.Fresh();
		using (Process program = Driver.Start("WirecastCrashReporter.exe", arguments))
		{
			try
			{
				bool found = false;
				// Polls every half second, up to 60 times (about thirty seconds), and stops early
				// if the window is found or the program exits.
				for (int i = 0; i < 60 && !found && !program.HasExited; i++)
				{
					Thread.Sleep(500);
					// xdotool matches names without regard to case: the names it finds are compared here
					Process search = Process.Start(new ProcessStartInfo("xdotool", "search --name \"^" + title + "$\" getwindowname %@") { UseShellExecute = false, RedirectStandardOutput = true });
					// Each name is compared exactly, with its case, against the expected title.
					found = Array.IndexOf(search.StandardOutput.ReadToEnd().Split('\n'), title) >= 0;
					search.WaitForExit();
				}
				Assert.True(found, "no window titled " + title);
			}
			finally
			{
				// A program that is still running is killed so that it does not outlive the test.
				if (!program.HasExited)
					program.Kill();
			}
		}
	}

	[Fact]
	public void LicenseStringsMatchExactlyAndAnythingElseIsNone()
	{
		MethodInfo toNumber = typeof(Form1).GetMethod("licenseLevelStringToNumber", BindingFlags.NonPublic | BindingFlags.Static);
		MethodInfo toString = typeof(Form1).GetMethod("licenseLevelToString", BindingFlags.NonPublic | BindingFlags.Static);
		// Each of the four known levels must survive the round trip unchanged.
		foreach (string level in new[] { "NONE", "PLAY", "STUDIO", "PRO" })
			Assert.Equal(level, toString.Invoke(null, new[] { toNumber.Invoke(null, new object[] { level }) }));
		// Other casing, a leading space, an empty string, null and an unknown word must all come
		// back as NONE.
		foreach (string other in new[] { "pro", "Studio", " PLAY", "", null, "GOLD" })
			Assert.Equal("NONE", toString.Invoke(null, new[] { toNumber.Invoke(null, new object[] { other }) }));
	}
}
