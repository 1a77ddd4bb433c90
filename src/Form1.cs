/*
 * Collects diagnostics for a support report and either uploads them or saves them as a zip. The
 * constructor reads affiliate and license flags from the command line, then reads registry
 * overrides for the upload endpoint and the last send date. Send runs btnSend_Click, then
 * PostReport, PrepareReport, PostFile and PostComplete. Save runs SaveReport, PrepareReport and
 * SaveComplete. PrepareReport zips the preference files, recent files, files newer than
 * m_LastSentDate with a cap on crash dumps, a trace log and a WMI system summary. Each completion
 * handler shows a message and exits the application, and only a successful send or save moves the
 * stored send date forward.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Net;
using System.Net.Mail;
using System.Management;
using Microsoft.Win32;
using Ionic.Zip;
using WirecastCrashReporter.Properties;

namespace WirecastCrashReporter
{
	/// <summary>
	/// Support Assistant Implementation
	/// </summary>
	public partial class Form1 : Form
	{
		/// <summary>
		/// Default upload endpoint. The constructor's initializer copies it into m_SupportPostURL,
		/// the registry can replace it there, and PostReport posts to that field.
		/// </summary>
		private const string  kSupportPostURL                  = "https://reports.helpdesk.example/wirecast";
		/// <summary>
		/// Sent as the "product" form field unless one of the affiliate flags selects another
		/// product name.
		/// </summary>
		private const string  kWirecastProductName             = "Wirecast v6.0.3";
		/// <summary>
		/// Upper limit on .dmp files added to one report. New dumps after the first two, in
		/// newest-first order, are skipped.
		/// </summary>
		private const int     kMaxDumps                        = 2;
		
		/// <summary>
		/// Member order matters: the constructor compares levels with &lt;, which relies on None
		/// &lt; Play &lt; Studio &lt; Pro, with values 0 to 3.
		/// </summary>
		private enum LicenseLevel
		{
			kLicenseNone,           // "NONE"
			kLicensePlay,           // "PLAY"
			kLicenseStudio,         // "STUDIO"
			kLicensePro,            // "PRO"
		}
		
		/// <summary>
		/// Wire strings for the license levels. They are parsed from the -LicenseLevel argument and
		/// sent back as the "license" form field.
		/// </summary>
		private const string  kLicenseLevelPro                 = "PRO";
		private const string  kLicenseLevelPlay                = "PLAY";
		private const string  kLicenseLevelStudio              = "STUDIO";
		private const string  kLicenseLevelNone                = "NONE";


		/// <summary>
		/// Compared for exact equality with the value that follows -AffiliateID. A match sets
		/// m_IsUStreamAffiliate.
		/// </summary>
		private const string  kUStreamProducerAffiliateID      = "<USTREAM_AFFILIATE_ID>";
		/// <summary>
		/// Used as the window title, as the product-family folder name under AppData, and in the
		/// reset prompt.
		/// </summary>
		private const string  kUStreamTitle                    = "Ustream Producer";
		private const string  kUStreamProductName              = "Ustream Producer v6.0.3";

		// Available Wirecast for YouTube affiliate IDs
		private const string  kYouTubeAffiliateID              = "<YOUTUBE_AFFILIATE_ID>";
		/// <summary>
		/// Same three uses as kUStreamTitle, but for the m_IsYouTubeAffiliate flag.
		/// </summary>
		private const string  kYouTubeTitle                    = "Wirecast For YouTube";
		private const string  kYouTubeProductName              = "Wirecast For YouTube v6.0.3";


		// registry path to read/write values specific to Support Assistant
		private const string SupportRegPath                    = @"SOFTWARE\WirecastSupportAssistant";

		/// <summary>
		/// Static, but reassigned by every Form1 constructor. All user-facing message text is
		/// looked up here by key, and GetString returns null for a key that is not present.
		/// </summary>
		private static System.Resources.ResourceManager LocalizedStringRM;

		/// <summary>
		/// Stays kLicenseNone (enum value 0) when no -LicenseLevel argument is given.
		/// </summary>
		private LicenseLevel            m_LicenseLevel;
		/// <summary>
		/// Set only by the constructor. These flags choose the titles, logos, product name,
		/// preference file name and process name used across the class.
		/// </summary>
		private bool                    m_IsUStreamAffiliate;
		private bool                    m_IsYouTubeAffiliate;

		/// <summary>
		/// Returns a LicenseLevel enum corresponding to a specified license level string.
		/// Unknown strings map to kLicenseNone.
		///  </summary>
		private static LicenseLevel licenseLevelStringToNumber (string licenseLevelString)
		{
			// The comparison is exact and case-sensitive, so "pro", an empty string or null all
			// fall through to kLicenseNone.
			LicenseLevel        result                    = LicenseLevel.kLicenseNone;
			
			if (licenseLevelString == kLicenseLevelPlay)
				result = LicenseLevel.kLicensePlay;
			else if (licenseLevelString == kLicenseLevelStudio)
				result = LicenseLevel.kLicenseStudio;
			else if (licenseLevelString == kLicenseLevelPro)
				result = LicenseLevel.kLicensePro;
			
			return result;
		}

		/// <summary>
		/// Returns a string corresponding to a passed-in LicenseLevel enum.
		/// Be sure to keep this function in sync with the above licenseLevelStringToNumber function
		/// </summary>
		private static string licenseLevelToString (LicenseLevel level)
		{
			// Every enum member has its own case, so this initial value only matters for a value
			// cast from an out-of-range integer.
			string                  result                      = kLicenseLevelNone;
			switch (level)
			{
				case LicenseLevel.kLicenseNone:
					result = kLicenseLevelNone;
					break;
					
				case LicenseLevel.kLicensePlay:
					result = kLicenseLevelPlay;
					break;
					
				case LicenseLevel.kLicenseStudio:
					result = kLicenseLevelStudio;
					break;

				case LicenseLevel.kLicensePro:
					result = kLicenseLevelPro;
					break;
			}
			
			return result;
		}

		/// <summary>
		/// Path of the temporary zip built by PostReport. It stays null when only Save is used, so
		/// the null check in PostComplete skips deletion.
		/// </summary>
		private string                  m_BugAttachmentZipFileName;
		
		/// <summary>
		/// The constructor replaces this with the DestinationEmail registry value when that value
		/// exists.
		/// </summary>
		private                         string m_SupportIncidentDestinationEmailAddress = "support@helpdesk.example";
		
		/// <summary>
		/// The constructor replaces this with the NonSupportIncidentDestinationEmail registry value
		/// when that value exists.
		/// </summary>
		private                         string m_NonSupportIncidentDestinationEmailAddress = "bugreports@helpdesk.example";

		// the support web service; a SupportPostURL value in the registry replaces it
		private                         string m_SupportPostURL = kSupportPostURL;
		
		/// <summary>
		/// Files whose UTC last write time is at or before this moment are left out of the zip.
		/// With no stored LastSentDate the cutoff is seven days before start-up: a dump written
		/// three days ago is included, and one written ten days ago is not.
		/// </summary>
		private                         System.DateTime m_LastSentDate              = DateTime.UtcNow.Subtract(TimeSpan.FromDays(7)); // default date must be in the past so that files are added to the ZIP

		public Form1()
		{
			// Must be set before any handler runs, because every message box reads its text
			// through it.
			LocalizedStringRM = new System.Resources.ResourceManager("WirecastCrashReporter.DynamicStrings", System.Reflection.Assembly.GetExecutingAssembly());

			// create all UI elements including the above localized text via the generated function
			InitializeComponent();

			// iterate through command line arguments
			string[] args = System.Environment.GetCommandLineArgs();

			// Each argument is paired with the one after it as a possible value. args[0] is the
			// executable path and falls to default. A flag given last gets an empty value, which
			// matches no affiliate ID and maps to kLicenseNone. Values are also visited as
			// arguments themselves, but only act if they spell a flag.
			for (int i = 0; i < args.Length; i++)
			{
				string arg = args[i];

				string argValue = string.Empty;
				if (i + 1 < args.Length)
				{
					argValue = args[i + 1];
				}

				switch (arg)
				{
					case "-AffiliateID":
						// Exact match only. An unrecognized ID leaves both affiliate flags false.
						if (argValue == kUStreamProducerAffiliateID)
						{
							m_IsUStreamAffiliate = true;
						} else if (argValue == kYouTubeAffiliateID)
						{
							m_IsYouTubeAffiliate = true;
						}
						break;
					case "-LicenseLevel":
						// For example "-LicenseLevel STUDIO" gives kLicenseStudio, while
						// "-LicenseLevel studio" gives kLicenseNone.
						m_LicenseLevel = licenseLevelStringToNumber( argValue );
						break;
					default:
						break; // this arg doesn't affect our code in any way
				}
			}

			// With the first affiliate flag, the create option is always disabled and the logo and
			// title are always set. With the second, the title is always set, but the create
			// option is disabled and the logo set only below a Studio license. With neither flag,
			// the logo box is hidden.
			if (m_IsUStreamAffiliate)
			{
				chkCreateSupportIncident.Enabled = false;

				// this let's us set an image for the co-branded product... 
				imgCoBrandedLogo.Image = Resources.UStreamSupportAssistantLogo;
				imgCoBrandedLogo.Show();
				Text = kUStreamTitle;
			} else if (m_IsYouTubeAffiliate)
			{
				// True for kLicenseNone and kLicensePlay (0 and 1). Studio (2) and Pro (3) keep
				// the create option enabled.
				if (m_LicenseLevel < LicenseLevel.kLicenseStudio)  // Wirecast for YouTube is only eligible for desktop support with a Studio or Pro license
				{
					chkCreateSupportIncident.Enabled = false;
					imgCoBrandedLogo.Image = Resources.YouTubeSupportAssistantLogo;
					imgCoBrandedLogo.Show();
				}
				Text = kYouTubeTitle;
			} else
			{
				imgCoBrandedLogo.Hide();
			}

			// The overrides live under HKEY_CURRENT_USER. OpenSubKey returns null when the key is
			// absent, which keeps every default. Values are read in order, so an exception
			// part-way keeps the values already read. For example, an unparsable LastSentDate
			// keeps the three earlier overrides and the seven-day default.
			try
			{
				// load the support email addresses and the last sent date
				RegistryKey reg = Registry.CurrentUser.OpenSubKey(SupportRegPath);
				if (reg != null)
				{
					object val = reg.GetValue("DestinationEmail");
					if (val != null)
					{
						m_SupportIncidentDestinationEmailAddress = val.ToString();
					}

					val = reg.GetValue("NonSupportIncidentDestinationEmail");
					if (val != null)
					{
						m_NonSupportIncidentDestinationEmailAddress = val.ToString();
					}

					val = reg.GetValue("SupportPostURL");
					if (val != null)
					{
						m_SupportPostURL = val.ToString();
					}

					val = reg.GetValue("LastSentDate");
					if (val != null)
					{
						// Parsed with the current culture. SetLastSentDate writes this value as
						// UTC text, and PrepareReport compares it with UTC write times.
						m_LastSentDate = DateTime.Parse(val.ToString());
					}
				}
			}
			catch (System.Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Exception caught in Form1(): {0}", e.ToString());
			}
		}

		/// <summary>
		/// Sets the last sent date in the registry.
		/// </summary>
		private static void SetLastSentDate()
		{
			try
			{
				// Opens an existing key for writing but never creates one. If SupportRegPath is
				// absent, nothing is stored and the next report uses the seven-day cutoff again.
				RegistryKey reg = Registry.CurrentUser.OpenSubKey(SupportRegPath, true); // second parameter tells the registry key to open for changes as well
				if (reg != null)
				{
					// Stored as UTC to match GetLastWriteTimeUtc in PrepareReport. Only files
					// written after this moment go into the next report.
					reg.SetValue("LastSentDate", DateTime.UtcNow.ToString());
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Exception caught in SetLastSentDate(): {0}", e.ToString());
			}
		}

		/// <summary>
		/// A function to validate an email address.
		/// </summary>
		private bool IsValidEmail(string strIn)
		{
			// Accepts a local part of word characters, dots and hyphens, then an @. After that
			// comes either three bracketed dotted octets or one or more labels each ending in a
			// dot. It finishes with two or more letters or one to three digits, plus an optional
			// "]". A string with no @, or whose last label is a single letter, fails.
			return System.Text.RegularExpressions.Regex.IsMatch(strIn, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$");
		}

		#region Delegate Callbacks

		/// <summary>
		/// Function called when the report file has been saved to disk (or failed to save).
		/// </summary>
		public void SaveComplete(bool error)
		{
			try
			{
				// On success the send date is recorded, so the next report skips files already
				// saved. On failure it is left unchanged, so the same files are picked up again.
				if (!error)
				{
					MessageBox.Show(LocalizedStringRM.GetString("Your_report_has_been_saved"));
					SetLastSentDate();
				}
				else
				{
					MessageBox.Show(LocalizedStringRM.GetString("Error_while_saving_report"));
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Exception caught in SaveComplete(): {0}", e.ToString());
			}

			// Outside the try, so the application exits even if a message box or the registry
			// write throws.
			Application.Exit();
		}

		/// <summary>
		/// Function called when the remote web service has completed receiving the file and saving it (or not saving it, if there's an error).
		/// </summary>
		public void PostComplete(bool error)
		{
			// Exit path of every Send attempt, whether PrepareReport or PostFile failed or the
			// upload succeeded. Only success moves the send date forward.
			try
			{
				if (!error)
				{
					MessageBox.Show(LocalizedStringRM.GetString("Your_report_has_been_sent"));
					SetLastSentDate();
				}
				else
				{
					// display a message indicating that a connection could not be established
					MessageBox.Show(LocalizedStringRM.GetString("Please_check_internet_connection"));
				}
			
				// Removes the temporary zip after success or failure. If the zip was never
				// written, File.Exists is false and nothing happens.
				if ((m_BugAttachmentZipFileName != null) && (File.Exists(m_BugAttachmentZipFileName)))
					File.Delete(m_BugAttachmentZipFileName);
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Exception caught in PostComplete(): {0}", e.ToString());
			}
			
			// Runs outside the try, so a failed message box or delete still ends the application.
			Application.Exit();
		}
		
		/// <summary>
		/// Function called when the preferences have been reset (or failed to reset).
		/// </summary>
		private void ResetPreferenceComplete(bool error)
		{
			// Reached only after deletion was attempted. When the main process is still running,
			// the click handler returns earlier and the form stays open.
			try
			{
				if (!error)
				{
					MessageBox.Show(LocalizedStringRM.GetString("reset_preference_complete"));
				}
				else
				{
					MessageBox.Show(LocalizedStringRM.GetString("please_check_permissions"));
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Exception caught in ResetPreferenceComplete(): {0}", e.ToString());
			}
			
			Application.Exit();
		}

		#endregion

		#region Zip Callbacks

		// Define a delegate for ZipAddProgress
		public delegate void AddProgressDelegateInvoker(object sender, AddProgressEventArgs e);

		// Define a delegate for ZipSaveProgress
		public delegate void SaveProgressDelegateInvoker(object sender, SaveProgressEventArgs e);

		/// <summary>
		/// On Add Progress Delegate
		/// </summary>
		public void ZipAddProgress(object sender, AddProgressEventArgs e)
		{
			// Progress events can arrive on a thread other than the UI thread. Invoke re-enters
			// this method on the UI thread and blocks until it has run.
			if (this.InvokeRequired)
			{
				AddProgressDelegateInvoker d = new AddProgressDelegateInvoker(ZipAddProgress);
				this.Invoke(d, new object[] { sender, e });
			}
			else
			{
				// PrepareReport runs on the UI thread, so pumping messages here keeps the marquee
				// bar moving and the window repainting while files are added.
				Application.DoEvents();
				sendProgress.Update();
				this.Update();
			}
		}

		/// <summary>
		/// On Save Progress Delegate
		/// </summary>
		public void ZipSaveProgress(object sender, SaveProgressEventArgs e)
		{
			// Same marshaling as ZipAddProgress, for the events raised while zip.Save writes the
			// archive.
			if (this.InvokeRequired)
			{
				SaveProgressDelegateInvoker d = new SaveProgressDelegateInvoker(ZipSaveProgress);
				this.Invoke(d, new object[] { sender, e });
			}
			else
			{
				Application.DoEvents();
				sendProgress.Update();
				this.Update();
			}
		}

		#endregion

		#region Shell Out

		/// <summary>
		/// Retrieves information from the WMI database for the system that this code is running on.
		/// </summary>
		private string GatherSystemInfo()
		{
			// Builds a plain-text report of headed sections, each filled from one WMI query. Every
			// section has its own try, so a failing query leaves its header with no rows and the
			// next section still runs. Null properties are formatted as empty text.
			StringBuilder    strInfo    = new StringBuilder();
			try
			{
				strInfo.AppendLine("SYSTEM START");
				strInfo.AppendLine("************************************************");
				strInfo.AppendLine();
		
				strInfo.AppendLine("OPERATING SYSTEM SECTION");
				strInfo.AppendLine("------------------------");
				// note: this appears to be the simplest way to query your machine's operating system name and type in .NET WinForms
				SelectQuery        selectquery        = new SelectQuery("SELECT * FROM Win32_OperatingSystem");
				try
				{
					using (ManagementObjectSearcher    oSearcher        = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject operatingsystem in oSearcher.Get())
						{
							strInfo.AppendFormat("Caption: {0} Build Type: {1} Build Number: {2}",
							                     operatingsystem["Caption"],
							                     operatingsystem["BuildType"],
							                     operatingsystem["BuildNumber"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();
		
				strInfo.AppendLine("SYSTEM DRIVER SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					selectquery = new SelectQuery("SELECT * FROM Win32_SystemDriver");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject systemdriver in oSearcher.Get())
						{
							strInfo.AppendFormat("NAME: {0} DESCRIPTION: {1} DRIVER LOCATION: {2}",
							                     systemdriver["Name"],
							                     systemdriver["Description"],
							                     systemdriver["PathName"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();
				
				strInfo.AppendLine("VIRTUAL DRIVER SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					selectquery = new SelectQuery("SELECT * FROM Win32_DriverVXD");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject driverVXD in oSearcher.Get())
						{
							strInfo.AppendFormat("NAME: {0} DESCRIPTION: {1} MANUFACTURER: {2} VERSION: {3} BUILD NUMBER: {4}",
							                     driverVXD["Name"],
							                     driverVXD["Description"],
							                     driverVXD["Manufacturer"],
							                     driverVXD["Version"],
							                     driverVXD["BuildNumber"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();
		
				strInfo.AppendLine("SYSTEM CODEC SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					selectquery = new SelectQuery("SELECT * FROM Win32_CodecFile");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject codecfile in oSearcher.Get())
						{
							strInfo.AppendFormat("NAME: {0} DESCRIPTION: {1} MANUFACTURER: {2} VERSION: {3}",
							                     codecfile["Name"],
							                     codecfile["Description"],
							                     codecfile["Manufacturer"],
							                     codecfile["Version"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();

				strInfo.AppendLine("NETWORK ADAPTER SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					selectquery = new SelectQuery("SELECT * FROM Win32_NetworkAdapter");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject networkadapter in oSearcher.Get())
						{
							strInfo.AppendFormat("NAME: {0} DESCRIPTION: {1} MANUFACTURER: {2} STATUS: {3}",
							                     networkadapter["Name"],
							                     networkadapter["Description"],
							                     networkadapter["Manufacturer"],
							                     networkadapter["Status"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();
				
				strInfo.AppendLine("NETWORK CONNECTION SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					selectquery = new SelectQuery("SELECT * FROM Win32_NetworkConnection");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject networkconnection in oSearcher.Get())
						{
							strInfo.AppendFormat("NAME: {0} DESCRIPTION: {1} PROVIDER NAME: {2} STATUS: {3}",
							                     networkconnection["Name"],
							                     networkconnection["Description"],
							                     networkconnection["ProviderName"],
							                     networkconnection["Status"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();
				
				strInfo.AppendLine("CPU HARDWARE SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					selectquery = new SelectQuery("SELECT * FROM Win32_Processor");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject processor in oSearcher.Get())
						{
							strInfo.AppendFormat("NAME: {0} DESCRIPTION: {1} SPEED: {2} CORE COUNT: {3}",
							                     processor["Name"],
							                     processor["Description"],
							                     processor["CurrentClockSpeed"],
							                     processor["NumberOfCores"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();
 
				strInfo.AppendLine("MEMORY SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					// Second query on the same class, this time for sizes. WMI reports these three
					// values in kilobytes.
					selectquery = new SelectQuery("SELECT * FROM Win32_OperatingSystem");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject memory in oSearcher.Get())
						{
							strInfo.AppendFormat("TOTAL VIRTUAL MEMORY: {0} TOTAL SYSTEM MEMORY: {1} MAX PER PROCESS MEMORY: {2}",
							                     memory["TotalVirtualMemorySize"],
							                     memory["TotalVisibleMemorySize"],
							                     memory["MaxProcessMemorySize"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();
				
				strInfo.AppendLine("GRAPHICS ADAPTOR");
				strInfo.AppendLine("------------------------");
				try
				{
					selectquery = new SelectQuery("SELECT * FROM Win32_DisplayControllerConfiguration");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject displaycontroller in oSearcher.Get())
						{
							strInfo.AppendFormat("NAME: {0} DESCRIPTION: {1} VIDEO MODE: {2}",
							                     displaycontroller["Name"],
							                     displaycontroller["Description"],
							                     displaycontroller["VideoMode"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();

				strInfo.AppendLine("PHYSICAL DISK SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					selectquery = new SelectQuery("SELECT * FROM Win32_DiskDrive");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject diskdrive in oSearcher.Get())
						{
							strInfo.AppendFormat("NAME: {0} DESCRIPTION: {1} INTERFACE TYPE: {2} MODEL: {3} PARTITION COUNT: {4} DISK SIZE: {5}",
							                     diskdrive["Name"],
							                     diskdrive["Description"],
							                     diskdrive["InterfaceType"],
							                     diskdrive["Model"],
							                     diskdrive["Partitions"],
							                     diskdrive["Size"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();

				strInfo.AppendLine("LOGICAL DISK SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					selectquery = new SelectQuery("SELECT * FROM Win32_LogicalDisk");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject logicaldisk in oSearcher.Get())
						{
							strInfo.AppendFormat("NAME: {0} DESCRIPTION: {1} DRIVE TYPE: {2} FREE SPACE: {3} DISK SIZE: {4} VOLUME NAME: {5}",
							                     logicaldisk["Name"],
							                     logicaldisk["Description"],
							                     logicaldisk["DriveType"],
							                     logicaldisk["FreeSpace"],
							                     logicaldisk["Size"],
							                     logicaldisk["VolumeName"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();

				strInfo.AppendLine("FIREWIRE SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					selectquery = new SelectQuery("SELECT * FROM Win32_1394Controller");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject _1394controller in oSearcher.Get())
						{
							strInfo.AppendFormat("NAME: {0} DESCRIPTION: {1} MANUFACTURER: {2}",
							                     _1394controller["Name"],
							                     _1394controller["Description"],
							                     _1394controller["Manufacturer"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();

				strInfo.AppendLine("USB SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					selectquery = new SelectQuery("SELECT * FROM Win32_USBController");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject usbcontroller in oSearcher.Get())
						{
							strInfo.AppendFormat("NAME: {0} DESCRIPTION: {1} MANUFACTURER: {2}",
							                     usbcontroller["Name"],
							                     usbcontroller["Description"],
							                     usbcontroller["Manufacturer"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();

				strInfo.AppendLine("ON-BOARD SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					selectquery = new SelectQuery("SELECT * FROM Win32_OnBoardDevice");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject onboarddevice in oSearcher.Get())
						{
							// The NAME column is filled from the Description property of each
							// on-board device.
							strInfo.AppendFormat("NAME: {0} MANUFACTURER: {1} MODEL: {2} VERSION: {3} ENABLED: {4}",
							                     onboarddevice["Description"],
							                     onboarddevice["Manufacturer"],
							                     onboarddevice["Model"],
							                     onboarddevice["Version"],
							                     onboarddevice["Enabled"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();

				strInfo.AppendLine("COM APPLICATION SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					selectquery = new SelectQuery("SELECT * FROM Win32_COMApplication");
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject comapplication in oSearcher.Get())
						{
							// The NAME column is filled from the Description property of each COM
							// application.
							strInfo.AppendFormat("NAME: {0}",
							                     comapplication["Description"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();

				strInfo.AppendLine("APPLICATION LOG SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					// search for log events from the last 12 hours...
					DateTime        dt      = System.DateTime.Now - TimeSpan.FromHours(12);

					// constrain the event query to wirecast-related events...
					string          query   = @"SELECT * FROM Win32_NTLogEvent WHERE TimeGenerated >= ";
					query = query + @"'" + ManagementDateTimeConverter.ToDmtfDateTime(dt) + @"'";
					// EventType 1 and 2 select errors and warnings. The LIKE patterns keep only
					// Application-log sources whose names contain one of the four listed terms.
					query += @" AND (EventType = 1 OR EventType = 2) AND LogFile = 'Application' AND (SourceName LIKE '%Wirecast%' OR ";
					query += @"SourceName LIKE '%Desktop Presenter%' OR SourceName LIKE '%Flash%' OR SourceName LIKE '%Bonjour%')";
					selectquery = new SelectQuery(query);
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject application in oSearcher.Get())
						{
							// TimeGenerated comes back as a DMTF string and is converted to a
							// local DateTime before formatting.
							strInfo.AppendFormat("APPLICATION NAME: {0} MESSAGE TIME: {1} MESSAGE: {2}",
							                     application["SourceName"],
							                     ManagementDateTimeConverter.ToDateTime(application["TimeGenerated"].ToString()).ToString("MM/dd/yyy HH:mm:ss"),
							                     application["Message"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
				strInfo.AppendLine();

				strInfo.AppendLine("SYSTEM LOG SECTION");
				strInfo.AppendLine("------------------------");
				try
				{
					// search for log events from the last 12 hours...
					DateTime        dt       = System.DateTime.Now - TimeSpan.FromHours(12);
					string          query    = @"SELECT * FROM Win32_NTLogEvent WHERE TimeGenerated >= ";
					query = query + @"'" + ManagementDateTimeConverter.ToDmtfDateTime(dt) + @"'";
					// Same 12-hour window and error/warning filter, but for every source in the
					// System log.
					query += @" AND (EventType = 1 OR EventType = 2) AND LogFile = 'System'";
					selectquery = new SelectQuery(query);
					using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(selectquery))
					{
						foreach (ManagementObject application in oSearcher.Get())
						{
							strInfo.AppendFormat("APPLICATION NAME: {0} MESSAGE TIME: {1} MESSAGE: {2}",
							                     application["SourceName"],
							                     ManagementDateTimeConverter.ToDateTime(application["TimeGenerated"].ToString()).ToString("MM/dd/yyy HH:mm:ss"),
							                     application["Message"]);
							strInfo.AppendLine();
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Exception caught in GatherSystemInfo(): {0}", e.ToString());
			}

			return strInfo.ToString();
		}

		#endregion

		#region Xml Parser

		/// <summary>
		/// Returns an XmlDocument based on the XML text that's passed in.
		/// </summary>
		private System.Xml.XmlDocument GetXmlDocumentFromString(string xml)
		{
			// Namespace processing is off, so prefixed names load as plain names. With no
			// resolver, external DTDs and entities are not fetched. Malformed text throws
			// XmlException to the caller.
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			using (StringReader _reader = new StringReader(xml))
			{
				using (XmlTextReader _xtr = new XmlTextReader(_reader))
				{
					_xtr.Namespaces = false;
					_xtr.XmlResolver = null;
					doc.Load(_xtr);
				}
			}
			return doc;
		}

		#endregion

		#region App Preferences and Application support locations

		/// <summary>
		/// Product-family name used as the AppData subfolder for crash files and in the reset
		/// prompt. If both affiliate flags are set, the later check wins.
		/// </summary>
		private string WirecastApplicationName()
		{
			string                  productfamilyname        = "Wirecast";
			if( m_IsUStreamAffiliate == true )
				productfamilyname = kUStreamTitle;
			if( m_IsYouTubeAffiliate == true )
				productfamilyname = kYouTubeTitle;
			return productfamilyname;
		}

		/// <summary>
		/// Preference file in the root of roaming AppData. Only the first affiliate flag switches
		/// to a different file name.
		/// </summary>
		private string WirecastPreferencePath()
		{
			string                  productpath        = "net.obratia.wirecast.xml";
			if( m_IsUStreamAffiliate == true )
				productpath = "net.obratia.producer.xml";
			
			string                  folder                    = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			string                  pathToPreferences         = Path.Combine(folder, productpath);

			return pathToPreferences;
		}

		/// <summary>
		/// Same name whatever the affiliate flags. Reports include this file, and a preference
		/// reset deletes it.
		/// </summary>
		private string WebStreamPreferencePath()
		{
			string                  productpath               = "net.obratia.wirecast.webstream.xml";
			string                  folder                    = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			string                  pathToPreferences         = Path.Combine(folder, productpath);

			return pathToPreferences;
		}

		/// <summary>
		/// Runs synchronously on the UI thread. It hides the input panel and buttons, shows the
		/// status text and progress bar, then writes the whole zip to reportZipPath. Exceptions
		/// propagate to the caller. The panel is never shown again, because each caller's
		/// completion handler exits the application.
		/// </summary>
		private void PrepareReport(string reportZipPath)
		{
			string                 productFamilyName          = WirecastApplicationName();

			#region Launch/Copy Zip File Generation

			// Disable the settings form
			pnlInformation.Enabled         = false;
			pnlInformation.Hide();
			btnSend.Hide();
			btnSave.Hide();
			txtStatus.Show();
			sendProgress.Show();
			this.Cursor                    = Cursors.WaitCursor;
			// Forces a repaint so the hidden panel and wait cursor appear before the long work
			// blocks the message loop.
			this.Update();

			txtStatus.Text                 = LocalizedStringRM.GetString("Gathering_Support_Information");

			string                         appDataFolder             = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			string                         pathToPreferences         = WirecastPreferencePath();
			// Every entry is added with an empty directory path, so each file sits at the root of
			// the archive under its bare name.
			using (ZipFile zip = new ZipFile())
			{
				// Handlers are attached before any AddFile call, so add events also pump messages.
				zip.SaveProgress           += new EventHandler<SaveProgressEventArgs>(ZipSaveProgress);
				zip.AddProgress            += new EventHandler<AddProgressEventArgs>(ZipAddProgress);

				// add the recently used files listed in the preferences file, then the preferences file itself
				if (File.Exists(pathToPreferences))
				{
					// A parse failure or bad path only skips the recent-file entries. The
					// preferences file itself is still added below.
					try
					{
						XmlDocument    prefsDoc = GetXmlDocumentFromString(File.ReadAllText(pathToPreferences));
						// Collects the path attribute of every mru_file element anywhere below the
						// root. Paths that no longer exist are skipped.
						XmlNodeList    nList    = prefsDoc.DocumentElement.SelectNodes("descendant::mru_file/@path");
						foreach (XmlNode node in nList)
						{
							string movieOutputPath = node.Value;
							if (File.Exists(movieOutputPath))
								zip.AddFile(movieOutputPath, string.Empty);
						}
					}
					catch (Exception e)
					{
						System.Diagnostics.Trace.WriteLine("Exception caught in PrepareReport(): {0}", e.ToString());
					}
					zip.AddFile(pathToPreferences, string.Empty);
				}

				// Folder named by WirecastApplicationName() directly under roaming AppData. If it
				// is missing, this whole step is skipped.
				string                 applicationSupportPath    = Path.Combine(appDataFolder, productFamilyName);

				// add files written since the last report was sent, with at most kMaxDumps of the most recent crash dumps
				int                    uiDRCount                 = 0;
				if (Directory.Exists(applicationSupportPath))
				{
					DirectoryInfo di        = new DirectoryInfo(applicationSupportPath);
					// Only the top level of the folder is read. Subfolders are not searched.
					FileInfo[]    fileInfos = di.GetFiles();

					// sort so that the most recent dump files come first...
					Array.Sort(fileInfos, new DescendingDateCompareFileInfo());

					foreach (FileInfo crash in fileInfos)
					{
						// skip this file if it's older than the most recently sent date...
						string pathCheck = crash.FullName;
						// The cutoff test uses the UTC last write time, while the sort above uses
						// creation time. A file written exactly at the cutoff is excluded.
						System.DateTime createCheck = File.GetLastWriteTimeUtc(pathCheck);
						if (createCheck <= m_LastSentDate)
						{
							continue;
						}
						
						// detect dump files, and limit just to a couple of those...
						bool isDR              = false;
						if (Path.GetExtension(pathCheck) == ".dmp")
						{
							isDR = true;
							uiDRCount++;
						}
						
						// Worked case: three new .dmp files in sorted order raise the count to 1,
						// 2 and 3. The first two pass (count <= 2) and the third is skipped. Every
						// new non-dump file is added whatever the count.
						if ((isDR == false) || (uiDRCount <= kMaxDumps))
						{
							zip.AddFile(pathCheck, string.Empty);
						}
					}
				}

				// also include the trace log, if present
				string proTestBugReporterLogPath = Path.Combine(Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "Temp"), "wirecast_trace_log.txt");
				// Trace log from the Temp folder under local AppData. It is added whenever it
				// exists, however old it is.
				if (File.Exists(proTestBugReporterLogPath))
					zip.AddFile(proTestBugReporterLogPath, string.Empty);

				string                 webStreamPrefsPath        = WebStreamPreferencePath();
				if (File.Exists(webStreamPrefsPath))
				{
					zip.AddFile(webStreamPrefsPath, string.Empty);
				}

				// generate the system info...
				zip.AddEntry("SystemInformation.txt", GatherSystemInfo());

				// write the zip...
				zip.Save(reportZipPath);
			}
			#endregion
		}

		private bool ShouldCreateSupportIncident()
		{
			// True for the create option or the link option, and false for the none option. It
			// drives the description check in btnSend_Click and the should_create_support_incident
			// field.
			return chkCreateSupportIncident.Checked || chkLinkSupportIncident.Checked;
		}

		/// <summary>
		/// Post a file to a web service.
		/// </summary>
		public static void PostFile(string url, string file, string paramName, string contentType, System.Collections.Generic.Dictionary<string, string> formFields)
		{
			// Sends one multipart/form-data POST: each form field as its own part, then the zip as
			// a file part named paramName. A failure while writing throws "Server could not be
			// reached". A failure reading the reply, or any reply other than the exact success
			// JSON, throws "Server could not process request".
			System.Net.HttpWebRequest request     = null;
			Stream                    requestStream = null;
			FileStream                fileStream    = null;
			
			try
			{
				// The boundary is 25 dashes plus the current tick count in hex.
				string          boundary          = "-------------------------" + DateTime.Now.Ticks.ToString("x");
				// Each part is preceded by CRLF, "--", the boundary and CRLF. The CRLF before the
				// first part falls in the multipart preamble.
				byte[]          boundarybytes     = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

				request        = (HttpWebRequest)WebRequest.Create(url);
				request.ContentType      = "multipart/form-data; boundary=" + boundary;
				request.UserAgent        = "SupportAssistant";
				request.Method           = "POST";
				request.KeepAlive        = true;
				// Sends the current Windows user's credentials if the server asks for
				// authentication.
				request.Credentials      = System.Net.CredentialCache.DefaultCredentials;
				
				// Opening the request stream connects to the server, so a failure to connect shows
				// up here and becomes "Server could not be reached".
				requestStream     = request.GetRequestStream();
				
				const string    formdataTemplate  = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
				// Each value is written as UTF-8 text, one part per key, in the dictionary's
				// enumeration order. A null formFields throws inside this try.
				foreach (string key in formFields.Keys)
				{
					requestStream.Write(boundarybytes, 0, boundarybytes.Length);
					string          formitem      = string.Format(formdataTemplate, key, formFields[key]);
					byte[]          formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
					requestStream.Write(formitembytes, 0, formitembytes.Length);
				}
				// Separator before the file part, written after the last field.
				requestStream.Write(boundarybytes, 0, boundarybytes.Length);
				
				const string    headerTemplate    = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";
				// The file name sent is always WirecastCrashReport.zip, whatever the local file is
				// called.
				string          header            = string.Format(headerTemplate, paramName, "WirecastCrashReport.zip", contentType);
				byte[]          headerbytes       = System.Text.Encoding.UTF8.GetBytes(header);
				requestStream.Write(headerbytes, 0, headerbytes.Length);
				
				fileStream        = new FileStream(file, FileMode.Open, FileAccess.Read);
				// Copied in 4096-byte chunks. For example, a 10,000-byte zip is read as 4096, 4096
				// and 1808 bytes, and a fourth read returns 0 and ends the loop.
				byte[]          buffer            = new byte[4096];
				
				int             bytesRead         = 0;
				while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
				{
					requestStream.Write(buffer, 0, bytesRead);
				}
				
				fileStream.Close();

				// The closing boundary ends with an extra "--", which marks the end of the
				// multipart body.
				byte[]          trailer           = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
				requestStream.Write(trailer,0,trailer.Length);
				requestStream.Close();
			}
			catch (Exception ex)
			{
				// The original exception is only traced. Callers see the generic message.
				Trace.WriteLine(ex);
				// close the zip and the request stream that a failed write left open
				if (fileStream != null)
					fileStream.Close();
				if (requestStream != null)
					requestStream.Close();
				request   = null;
				throw new Exception("Server could not be reached");
			}

			System.Net.WebResponse     response          = null;
			try
			{
				try
				{
					response = request.GetResponse();
					Stream          s         = response.GetResponseStream();
					StreamReader    sr        = new StreamReader(s);
					
					var             text      = sr.ReadToEnd();
					// The body must equal {"Success":true} character for character. Extra
					// whitespace or any other JSON counts as failure.
					if (text != "{\"Success\":true}")
					{
						Trace.WriteLine("response was " + text);
						throw new Exception("Server could not process request ");
					}
				}
				catch (Exception ex)
				{
					// Also catches the exception thrown just above, so every reply failure reaches
					// the caller with one message.
					Trace.WriteLine(ex);
					if (response != null)
					{
						response.Close();
						response = null;
					}
					
					throw new Exception("Server could not process request");
				}
			}
			finally
			{
				// on success the response is still open here
				if (response != null)
					response.Close();
				request = null;
			}
		}

		/// <summary>
		/// Builds the report and posts it, together with the contact details, to the support web service.
		/// </summary>
		private void PostReport()
		{
			// Keys are the field names the web service receives. should_create_support_incident is
			// sent as "True" or "False" from bool.ToString().
			Dictionary<string,string> args = new Dictionary<string,string>();
			string                 productName               = kWirecastProductName;
			// The product name follows the affiliate flags, and the first affiliate flag takes
			// precedence.
			if( m_IsUStreamAffiliate == true )
			{
				productName = kUStreamProductName;
			}
			else if( m_IsYouTubeAffiliate == true )
			{
				productName = kYouTubeProductName;
			}
			string                 licenseLevel              = licenseLevelToString(m_LicenseLevel);
			args["should_create_support_incident"] = ShouldCreateSupportIncident().ToString();
			args["email"] = txtEmail.Text;
			args["first_name"] = txtFirstName.Text;
			args["last_name"] = txtLastName.Text;
			args["company"] = txtCompany.Text;
			args["product"] = productName;
			args["license"] = licenseLevel;
			args["support_case"] = txtSupportCase.Text;
			args["description"] = txtDescription.Text;
			args["platform"] = "windows";

			// Fixed temporary path. Any zip left from an earlier run is removed before the new one
			// is built.
			string                       reportZipPath             =  Path.Combine(Path.GetTempPath(), "WirecastCrashReport.zip");
			// Assigned before the zip is built, so a partly written file is still removed when
			// preparation fails.
			m_BugAttachmentZipFileName = reportZipPath; // PostComplete deletes it
			if (File.Exists(reportZipPath))
			{
				File.Delete(reportZipPath);
			}
			
			// A report that cannot be built ends like a failed upload.
			try
			{
				// generate the report attachment
				PrepareReport(reportZipPath);

				// PrepareReport sets the wait cursor, and only this line resets it. The upload
				// below still blocks the UI thread.
				this.Cursor = Cursors.Default;

				txtStatus.Text = LocalizedStringRM.GetString("Sending_Report");
				this.Update();

				PostFile(m_SupportPostURL, reportZipPath, "file", "application/zip", args);
				// Reached only if PostFile returned without throwing, which means the server
				// replied with the success JSON.
				PostComplete(false);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine("Exception caught in PostReport(): {0}", ex.ToString());
				// Failures while building the zip and while uploading both end here, showing the
				// connection message and exiting.
				PostComplete(true);
			}
		}

		#endregion

		#region Save

		/// <summary>
		/// Saves a report with a zip attachment of relevant logs and system information.
		/// </summary>
		private void SaveReport()
		{
			try
			{
				// generate the attachment within a zipfile...
				SaveFileDialog         saveFileDialog            = new SaveFileDialog();
				saveFileDialog.Filter = "Zip|*.zip";
				saveFileDialog.Title = "Save an Image File";
				saveFileDialog.ShowDialog();
				
				// Cancelling leaves FileName empty. Nothing is built, no completion handler runs
				// and the form stays open.
				if (saveFileDialog.FileName != string.Empty)
				{
					// An exception from PrepareReport skips SaveComplete(false) and goes to the
					// catch, which reports failure and exits.
					PrepareReport(saveFileDialog.FileName);
					SaveComplete(false);
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Exception caught in SaveReport(): {0}", e.ToString());
				SaveComplete(true);
			}
		}
		#endregion
		
		#region UI Elements

		private void btnSend_Click(object sender, System.EventArgs e)
		{
			// The checks run in order (e-mail, then description, then case number), and the first
			// one that fails shows its message and returns without sending.
			if ((txtEmail.Text == string.Empty) || (IsValidEmail(txtEmail.Text) == false))
			{
				MessageBox.Show(LocalizedStringRM.GetString("E_mail_required"));
				return;
			}
			
			// A description is required only when an incident is created or linked.
			if (ShouldCreateSupportIncident() && (txtDescription.Text == string.Empty))
			{
				MessageBox.Show(LocalizedStringRM.GetString("Description_required"));
				return;
			}
			
			// Linking needs a case number. The handlers below clear it whenever the create or none
			// option changes state.
			if (chkLinkSupportIncident.Checked && (txtSupportCase.Text == string.Empty))
			{
				MessageBox.Show(LocalizedStringRM.GetString("Case_Number_Required"));
				return;
			}
			
			// Because this can take a while, disable the form and show a progress bar
			PostReport();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{

		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			SaveReport();
		}

		private void chkCreateSupportIncident_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires on both checking and unchecking. Moving from create to link
			// therefore also fires this, so the case box is empty when linking starts.
			txtSupportCase.Clear();
		}

		private void chkNoSupportIncident_CheckedChanged(object sender, System.EventArgs e)
		{
			txtSupportCase.Clear();
		}
		
		private void pnlInformation_Paint(object sender, PaintEventArgs e)
		{
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Deletes the Windows preference file if exists.
		/// </summary>
		private void DeletePreference(string path)
		{
			// A missing file is not an error. A file that cannot be deleted makes File.Delete
			// throw, and the reset handler reports that as a failure.
			if (File.Exists(path))
			{
				File.Delete(path);
			}
		}

		/// <summary>
		/// Reset preferences Button Click Event
		/// </summary>
		private void btnResetPreferences_Click(object sender, System.EventArgs e)
		{
			try
			{
				// silently check if Wirecast is running
				Process[] masterProcesses;
				// The process name is the executable name without its extension. Only the first
				// affiliate flag checks a different name.
				if (m_IsUStreamAffiliate)
				{
					masterProcesses = Process.GetProcessesByName("UStreamProducer");
				}
				else
				{
					masterProcesses = Process.GetProcessesByName("wirecast");
				}
				
				// Any running instance blocks the reset. The handler returns without calling
				// ResetPreferenceComplete, so the form stays open for another try.
				if (masterProcesses.Length > 0)
				{
					// Display a message and give the customer the opportunity to quit Wirecast
					MessageBox.Show(string.Format(LocalizedStringRM.GetString("close_wirecast_reset_preferences"),
					                              WirecastApplicationName()));
					return;
				} else
				{
					// Deletes both the product's preference file and the stream preference file.
					// If the first delete throws, the second is not attempted.
					DeletePreference(WirecastPreferencePath());
					DeletePreference(WebStreamPreferencePath());
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message);
				
				ResetPreferenceComplete(true);
				return;
			}

			// Success path: shows the confirmation and exits the application.
			ResetPreferenceComplete(false);
		}
		#endregion

		/// <summary>
		/// Sorts files so that the most recently created ones come first.
		/// </summary>
		private class DescendingDateCompareFileInfo : IComparer<FileInfo>
		{
			/// <summary>
			/// Returns 1 when fi1 was created earlier, which places it after fi2. For example, fi1
			/// at 10:00 and fi2 at 11:00 gives 1, so the 11:00 file sorts first. Equal times give
			/// 0, and Array.Sort does not keep the original order of such files.
			/// </summary>
			public int Compare(FileInfo fi1, FileInfo fi2)
			{
				int                     result                      = 0;
				if (fi1.CreationTime == fi2.CreationTime)
					result = 0;
				else if (fi1.CreationTime < fi2.CreationTime)
					result = 1;
				else
					result = -1;

				return result;
			}
		}
	}
}
