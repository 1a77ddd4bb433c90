using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using WirecastCrashReporter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives a Form1 in this process as a user does: on a thread of its own, answering each message
/// box (its text is kept) and each file dialog (SavePath typed in and saved, or Cancel when null).
/// </summary>
public sealed class Driver
{
	public const string SupportRegPath = @"SOFTWARE\WirecastSupportAssistant";
	public static readonly string AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
	public static readonly string TraceLog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Temp", "wirecast_trace_log.txt");
	public static readonly string Prefs = Path.Combine(AppData, "net.obratia.wirecast.xml");
	public static readonly string WebStreamPrefs = Path.Combine(AppData, "net.obratia.wirecast.webstream.xml");
	public static readonly string SupportFolder = Path.Combine(AppData, "Wirecast");
	public static readonly string TemporaryZip = Path.Combine(Path.GetTempPath(), "WirecastCrashReport.zip");

	public readonly List<string> Messages = new List<string>();
	public string SavePath;
	public Form1 Form;
	private bool m_Answering;

	/// <summary>
	/// Removes what earlier tests left where the program reads and writes; refuses the user's own HOME.
	/// </summary>
	public static void Fresh()
	{
		Assert.True(Environment.GetEnvironmentVariable("HOME").StartsWith(Path.GetTempPath()), "run the tests with a temporary HOME, as the README says");
		Registry.CurrentUser.DeleteSubKeyTree(SupportRegPath, false);
		foreach (string file in new[] { Prefs, WebStreamPrefs, TraceLog, TemporaryZip })
			File.Delete(file);
		if (Directory.Exists(SupportFolder))
			Directory.Delete(SupportFolder, true);
		Directory.CreateDirectory(SupportFolder);
		Directory.CreateDirectory(Path.GetDirectoryName(TraceLog));
	}

	public static string Message(string key)
	{
		return new System.Resources.ResourceManager("WirecastCrashReporter.DynamicStrings", typeof(Form1).Assembly).GetString(key);
	}

	public static string Write(string path, string text, double hoursAgo = 0)
	{
		File.WriteAllText(path, text);
		File.SetLastWriteTimeUtc(path, DateTime.UtcNow.AddHours(-hoursAgo));
		return path;
	}

	public static RegistryKey Key()
	{
		return Registry.CurrentUser.CreateSubKey(SupportRegPath);
	}

	/// <summary>
	/// Opens the window and runs the steps on its thread; fails when they take over twenty seconds.
	/// </summary>
	public Driver Run(Action<Driver> steps)
	{
		Exception error = null;
		Thread thread = new Thread(() =>
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) => Answer();
			timer.Start();
			try
			{
				Form = new Form1();
				Form.Show();
				steps(this);
			}
			catch (Exception ex)
			{
				error = ex;
			}
			timer.Dispose();
			if (Form != null && !Form.IsDisposed)
				Form.Dispose();
		});
		thread.IsBackground = true;
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
		Assert.True(thread.Join(TimeSpan.FromSeconds(20)), "the window hung");
		if (error != null)
			throw new Exception(error.Message, error);
		return this;
	}

	public T Get<T>(string field)
	{
		return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
	}

	public void Click(string control)
	{
		if (Get<Control>(control) is RadioButton)
			Get<RadioButton>(control).PerformClick();
		else
			Get<Button>(control).PerformClick();
	}

	public bool IsOpen
	{
		get { return !Form.IsDisposed && Form.Visible; }
	}

	private void Answer()
	{
		if (m_Answering)
			return;
		m_Answering = true;
		foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
		{
			FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			if (text != null)
			{
				Messages.Add((string)text.GetValue(form));
				form.Close();
				continue;
			}
			// Mono's file dialog: the editable "File name" box, and the Save and Cancel buttons
			if (SavePath != null)
				form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = SavePath;
			form.Controls.OfType<Button>().First(b => b.Text == (SavePath != null ? "Save" : "Cancel")).PerformClick();
		}
		m_Answering = false;
	}

	/// <summary>
	/// Starts a program of the project's under Mono (directly on Windows).
	/// </summary>
	public static Process Start(string exe, string arguments)
	{
		string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
		bool mono = Environment.OSVersion.Platform == PlatformID.Unix;
		return Process.Start(new ProcessStartInfo(mono ? "mono" : path, (mono ? "\"" + path + "\" " : "") + arguments)
		{
			UseShellExecute = false,
			RedirectStandardOutput = true,
		});
	}
}
