/*
 * Checks the saved report through the Driver. Each test clears the user folders and registry key
 * with Driver.Fresh, lays out files with chosen write times, clicks btnSave with SavePath set, and
 * then reads back the zip's entry names. The names are sorted ordinally, so the comparison does
 * not depend on the order inside the archive. Together the cases fix which files go into the
 * report, what the system information text holds, and when LastSentDate is written.
 */
using System;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Xunit;

public class ReportTests
{
	/// <summary>
	/// Each call makes a new randomly named folder under the temporary path, so one test cannot see
	/// another's report, and an empty folder proves that nothing was saved.
	/// </summary>
	static string NewPath(string name)
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(folder);
		return Path.Combine(folder, name);
	}

	static string[] Entries(string zip)
	{
		using (ZipFile file = ZipFile.Read(zip))
			return file.EntryFileNames.OrderBy(n => n, StringComparer.Ordinal).ToArray();
	}

	[Fact]
	public void SaveWritesTheReportWhereTheUserChoosesAndStoresTheDate()
	{
		Driver.Fresh();
		Driver.Key().Close();
		string movie = Driver.Write(NewPath("show.wcst"), "movie");
		// The second recent-file entry names a path that does not exist, and only show.wcst is
		// expected in the zip, so the missing one has to be skipped.
		Driver.Write(Driver.Prefs, "<prefs><recent><mru_file path=\"" + movie + "\"/><mru_file path=\"/no/such.wcst\"/></recent></prefs>");
		Driver.Write(Driver.WebStreamPrefs, "<webstream/>");
		Driver.Write(Driver.TraceLog, "trace");
		Driver.Write(Path.Combine(Driver.SupportFolder, "wirecast.log"), "log");
		string zip = NewPath("report.zip");

		Driver driver = new Driver { SavePath = zip }.Run(d => d.Click("btnSave"));

		Assert.Equal(new[] { Driver.Message("Your_report_has_been_saved") }, driver.Messages);
		Assert.Equal(new[] { "SystemInformation.txt", "net.obratia.wirecast.webstream.xml", "net.obratia.wirecast.xml", "show.wcst", "wirecast.log", "wirecast_trace_log.txt" }, Entries(zip));
		using (ZipFile file = ZipFile.Read(zip))
		using (StreamReader reader = new StreamReader(file["SystemInformation.txt"].OpenReader()))
		{
			string info = reader.ReadToEnd();
			// Each pattern needs a section heading, a dashed line and then the values; the [1-9]
			// parts below reject a zero core count, a zero system memory total and a zero disk
			// size.
			Assert.Matches(@"OPERATING SYSTEM SECTION\s+-+\s+Caption: \S.* Build Number: \S+", info);
			Assert.Matches(@"CPU HARDWARE SECTION\s+-+\s+NAME: \S.* SPEED: \d+ CORE COUNT: [1-9]", info);
			Assert.Matches(@"MEMORY SECTION\s+-+\s+TOTAL VIRTUAL MEMORY: \d+ TOTAL SYSTEM MEMORY: [1-9]\d+", info);
			Assert.Matches(@"LOGICAL DISK SECTION\s+-+\s+NAME: /\S* DESCRIPTION: .* DRIVE TYPE: [2-6] FREE SPACE: \d+ DISK SIZE: [1-9]", info);
			Assert.Matches(@"NETWORK ADAPTER SECTION\s+-+\s+(NAME: .*\s+)*NAME: lo ", info);
		}
		using (var key = Driver.Key())
			Assert.InRange(DateTime.Parse((string)key.GetValue("LastSentDate")), DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow);
		Assert.True(driver.Form.IsDisposed, "the program did not exit");
	}

	[Fact]
	public void CancellingTheFileDialogWritesNothingAndKeepsTheWindowOpen()
	{
		Driver.Fresh();
		Driver.Key().Close();
		Driver.Write(Driver.Prefs, "<prefs/>");
		string folder = Path.GetDirectoryName(NewPath("report.zip"));

		new Driver().Run(d =>
		{
			d.Click("btnSave");
			Assert.True(d.IsOpen);
			Assert.True(d.Get<System.Windows.Forms.Control>("btnSave").Visible);
			Assert.Empty(d.Messages);
		});

		Assert.Empty(Directory.GetFileSystemEntries(folder));
		// No date is stored after a cancel; only a completed save writes LastSentDate.
		Assert.Null(Driver.Key().GetValue("LastSentDate"));
	}

	[Fact]
	public void TheReportTakesFilesSinceTheLastReportAndOnlyTheTwoNewestDumps()
	{
		Driver.Fresh();
		using (var key = Driver.Key())
			key.SetValue("LastSentDate", DateTime.UtcNow.AddHours(-24).ToString());
		// Prefs that are not XML still appear among the expected entries, so a parse failure must
		// not stop the copy.
		Driver.Write(Driver.Prefs, "this is not XML <");
		Driver.Write(Path.Combine(Driver.SupportFolder, "old.log"), "old", 48);
		Driver.Write(Path.Combine(Driver.SupportFolder, "new.log"), "new", 1);
		// The dumps are written 1 to 5 hours ago in mixed order, so the order of writing cannot
		// decide which ones are kept; only crash1 and crash2, the two newest, are expected.
		foreach (int hours in new[] { 5, 2, 4, 1, 3 })
			Driver.Write(Path.Combine(Driver.SupportFolder, "crash" + hours + ".dmp"), "dump", hours);
		// At 30 hours this dump is older than the 24-hour LastSentDate, so the date check drops it
		// whatever the dump limit.
		Driver.Write(Path.Combine(Driver.SupportFolder, "crash30.dmp"), "dump", 30);
		string zip = NewPath("report.zip");

		new Driver { SavePath = zip }.Run(d => d.Click("btnSave"));

		Assert.Equal(new[] { "SystemInformation.txt", "crash1.dmp", "crash2.dmp", "net.obratia.wirecast.xml", "new.log" }, Entries(zip));
	}

	[Fact]
	public void ABadLastSentDateLeavesTheDefaultOfSevenDaysBack()
	{
		Driver.Fresh();
		using (var key = Driver.Key())
			key.SetValue("LastSentDate", "not a date");
		// Six days falls inside the seven-day default and eight days falls outside it, so only
		// six-days.log is expected.
		Driver.Write(Path.Combine(Driver.SupportFolder, "six-days.log"), "new", 6 * 24);
		Driver.Write(Path.Combine(Driver.SupportFolder, "eight-days.log"), "old", 8 * 24);
		string zip = NewPath("report.zip");

		new Driver { SavePath = zip }.Run(d => d.Click("btnSave"));

		Assert.Equal(new[] { "SystemInformation.txt", "six-days.log" }, Entries(zip));
	}
}
