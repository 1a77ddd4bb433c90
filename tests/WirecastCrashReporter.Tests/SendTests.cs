/*
 * Runs SupportService.exe on a free loopback port once for the whole class and points the program
 * at it through the SupportPostURL registry value. Driver fills the form and clicks btnSend. The
 * service writes every field it receives, and the uploaded zip, into its folder, so Received and
 * Field show what was posted. The constructor empties that folder and resets the user state before
 * each test. The tests expect a fixed order of field checks, the posted values, and that a failure
 * leaves no temporary zip and no LastSentDate.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Ionic.Zip;
using Xunit;

/// <summary>
/// The support service stand-in, running on a free loopback port for the tests of this class.
/// </summary>
public sealed class RunningSupportService : IDisposable
{
	public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	/// <summary>
	/// The port is chosen once, when the fixture is built; the service binds it later, when the
	/// constructor starts the process.
	/// </summary>
	public readonly string Url = "http://127.0.0.1:" + FreePort() + "/";
	private readonly Process m_Process;

	public RunningSupportService()
	{
		m_Process = Driver.Start("SupportService.exe", new Uri(Url).Authority + " " + Folder);
		// Reading the first output line waits until the service has printed that it is listening,
		// so no test posts before the listener has started.
		Assert.StartsWith("listening", m_Process.StandardOutput.ReadLine());
	}

	public static int FreePort()
	{
		// Port 0 lets the system pick a free port; the listener is stopped at once so the service
		// can bind that port.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	public string[] Received()
	{
		return Directory.GetFiles(Folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
	}

	public string Field(string name)
	{
		return File.ReadAllText(Path.Combine(Folder, name));
	}

	public void Dispose()
	{
		m_Process.Kill();
		m_Process.Dispose();
	}
}

public class SendTests : IClassFixture<RunningSupportService>
{
	private readonly RunningSupportService m_Service;

	public SendTests(RunningSupportService service)
	{
		m_Service = service;
		Driver.Fresh();
		// The fixture and its folder are shared by every test in the class, so files from an
		// earlier post are removed here.
		foreach (string file in Directory.GetFiles(service.Folder))
			File.Delete(file);
		using (var key = Driver.Key())
			key.SetValue("SupportPostURL", service.Url);
		Driver.Write(Driver.Prefs, "<prefs/>");
	}

	static void Fill(Driver d, string email, string option, string description, string supportCase)
	{
		d.Get<TextBox>("txtFirstName").Text = "Ada";
		d.Get<TextBox>("txtLastName").Text = "Lovelace";
		d.Get<TextBox>("txtCompany").Text = "Engines Ltd";
		d.Get<TextBox>("txtEmail").Text = email;
		d.Click(option);
		d.Get<TextBox>("txtSupportCase").Text = supportCase;
		d.Get<TextBox>("txtDescription").Text = description;
	}

	[Fact]
	public void SendPostsTheReportAndItsFieldsToTheService()
	{
		Driver driver = new Driver().Run(d =>
		{
			Fill(d, "ada@engines.test", "chkCreateSupportIncident", "It crashed on start.", "");
			d.Click("btnSend");
		});

		Assert.Equal(new[] { Driver.Message("Your_report_has_been_sent") }, driver.Messages);
		// Every name except the zip is a form field that the service saved as a file; ordinal
		// sorting puts the capitalised zip name first.
		Assert.Equal(new[] { "WirecastCrashReport.zip", "company", "description", "email", "first_name", "last_name", "license", "platform", "product", "should_create_support_incident", "support_case" }, m_Service.Received());
		Assert.Equal("True", m_Service.Field("should_create_support_incident"));
		Assert.Equal("ada@engines.test", m_Service.Field("email"));
		Assert.Equal("It crashed on start.", m_Service.Field("description"));
		Assert.Equal("Wirecast v6.0.3", m_Service.Field("product"));
		Assert.Equal("NONE", m_Service.Field("license"));
		Assert.Equal("windows", m_Service.Field("platform"));
		using (ZipFile zip = ZipFile.Read(Path.Combine(m_Service.Folder, "WirecastCrashReport.zip")))
			Assert.Equal(new[] { "SystemInformation.txt", "net.obratia.wirecast.xml" }, zip.EntryFileNames.OrderBy(n => n, StringComparer.Ordinal));
		Assert.NotNull(Driver.Key().GetValue("LastSentDate"));
		Assert.False(File.Exists(Driver.TemporaryZip));
		Assert.True(driver.Form.IsDisposed, "the program did not exit");
	}

	[Fact]
	public void SendChecksTheFieldsInOrderAndSendsNothingWhileOneIsMissing()
	{
		// The checks run in this order: e-mail, then description, then case number. An empty or
		// @-less e-mail is reported even when the description is also empty, and a linked incident
		// with a case number still needs a description.
		var cases = new[]
		{
			new { Email = "", Option = "chkCreateSupportIncident", Description = "", Case = "", Message = "E_mail_required" },
			new { Email = "ada at engines", Option = "chkNoSupportIncident", Description = "x", Case = "", Message = "E_mail_required" },
			new { Email = "ada@engines.test", Option = "chkCreateSupportIncident", Description = "", Case = "", Message = "Description_required" },
			new { Email = "ada@engines.test", Option = "chkLinkSupportIncident", Description = "", Case = "123", Message = "Description_required" },
			new { Email = "ada@engines.test", Option = "chkLinkSupportIncident", Description = "x", Case = "", Message = "Case_Number_Required" },
		};
		foreach (var check in cases)
		{
			new Driver().Run(d =>
			{
				Fill(d, check.Email, check.Option, check.Description, check.Case);
				d.Click("btnSend");
				Assert.Equal(new[] { Driver.Message(check.Message) }, d.Messages);
				Assert.True(d.IsOpen);
			});
		}
		// Across all five runs nothing reaches the service and no temporary zip is left behind.
		Assert.Empty(m_Service.Received());
		Assert.False(File.Exists(Driver.TemporaryZip));
	}

	[Fact]
	public void AReportThatCannotBeBuiltIsNotSentAndTheProgramExits()
	{
		string log = Driver.Write(Path.Combine(Driver.SupportFolder, "wirecast.log"), "log");
		Driver driver;
		// the log is held open by another writer, so the zip cannot read it
		using (File.Open(log, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
			driver = new Driver().Run(d =>
			{
				Fill(d, "ada@engines.test", "chkNoSupportIncident", "", "");
				d.Click("btnSend");
			});

		// A report that cannot be built gets the same message as a failed connection, and the
		// program still exits.
		Assert.Equal(new[] { Driver.Message("Please_check_internet_connection") }, driver.Messages);
		Assert.Empty(m_Service.Received());
		Assert.False(File.Exists(Driver.TemporaryZip));
		Assert.Null(Driver.Key().GetValue("LastSentDate"));
		Assert.True(driver.Form.IsDisposed, "the program did not exit");
	}

	[Fact]
	public void AServiceThatCannotBeReachedLeavesNoZipAndNoDate()
	{
		using (var key = Driver.Key())
			key.SetValue("SupportPostURL", "http://127.0.0.1:" + RunningSupportService.FreePort() + "/");

		Driver driver = new Driver().Run(d =>
		{
			Fill(d, "ada@engines.test", "chkNoSupportIncident", "", "");
			d.Click("btnSend");
		});

		Assert.Equal(new[] { Driver.Message("Please_check_internet_connection") }, driver.Messages);
		Assert.False(File.Exists(Driver.TemporaryZip));
		Assert.Null(Driver.Key().GetValue("LastSentDate"));
	}
}
