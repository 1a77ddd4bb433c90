// STAND-IN for the framework's System.Management (WMI), which Mono does not implement and which no
// served package brings to Linux. It holds only the members that Form1.GatherSystemInfo calls and
// answers from this machine, read through .NET and /proc: Win32_OperatingSystem, Win32_Processor,
// Win32_LogicalDisk and Win32_NetworkAdapter. Any other class gives no objects, and a property it
// does not know gives null. On Windows the project references the real assembly instead.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace System.Management
{
	/// <summary>
	/// A WQL query; only the class after FROM is used.
	/// </summary>
	public class SelectQuery
	{
		private readonly string m_QueryString;

		public SelectQuery(string queryString)
		{
			m_QueryString = queryString;
		}

		internal string ClassName
		{
			get { return Regex.Match(m_QueryString, @"\bFROM\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value; }
		}
	}

	/// <summary>
	/// One instance of a WMI class: its properties by name.
	/// </summary>
	public class ManagementObject
	{
		private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		public object this[string propertyName]
		{
			get
			{
				object value;
				return m_Properties.TryGetValue(propertyName, out value) ? value : null;
			}
			internal set { m_Properties[propertyName] = value; }
		}
	}

	/// <summary>
	/// Runs a query against this machine.
	/// </summary>
	public class ManagementObjectSearcher : IDisposable
	{
		private readonly SelectQuery m_Query;

		public ManagementObjectSearcher(SelectQuery query)
		{
			m_Query = query;
		}

		public IEnumerable<ManagementObject> Get()
		{
			switch (m_Query.ClassName.ToLowerInvariant())
			{
				case "win32_operatingsystem": return OperatingSystems();
				case "win32_processor":       return Processors();
				case "win32_logicaldisk":     return LogicalDisks();
				case "win32_networkadapter":  return NetworkAdapters();
				default:                      return new ManagementObject[0];
			}
		}

		public void Dispose()
		{
		}

		private static IEnumerable<ManagementObject> OperatingSystems()
		{
			Dictionary<string, long> meminfo = ReadFile("/proc/meminfo").Select(line => line.Split(':'))
				.Where(parts => parts.Length == 2)
				.ToDictionary(parts => parts[0].Trim(), parts => long.Parse(Regex.Match(parts[1], @"\d+").Value));
			Match prettyName = Regex.Match(string.Join("\n", ReadFile("/etc/os-release")), "^PRETTY_NAME=\"?([^\"\\n]*)", RegexOptions.Multiline);

			ManagementObject os = new ManagementObject();
			os["Caption"] = prettyName.Success ? prettyName.Groups[1].Value : Environment.OSVersion.VersionString;
			os["BuildNumber"] = ReadFile("/proc/sys/kernel/osrelease").FirstOrDefault() ?? Environment.OSVersion.Version.ToString();
			os["TotalVisibleMemorySize"] = meminfo.ContainsKey("MemTotal") ? (object)meminfo["MemTotal"] : null;
			os["TotalVirtualMemorySize"] = meminfo.ContainsKey("MemTotal") && meminfo.ContainsKey("SwapTotal") ? (object)(meminfo["MemTotal"] + meminfo["SwapTotal"]) : null;
			return new[] { os };
		}

		private static IEnumerable<ManagementObject> Processors()
		{
			// /proc/cpuinfo has a block of "key : value" lines for each logical processor; WMI gives
			// one object for each physical package.
			List<Dictionary<string, string>> blocks = new List<Dictionary<string, string>>();
			Dictionary<string, string> block = null;
			foreach (string line in ReadFile("/proc/cpuinfo"))
			{
				int colon = line.IndexOf(':');
				if (colon < 0)
				{
					block = null;
					continue;
				}
				if (block == null)
					blocks.Add(block = new Dictionary<string, string>());
				block[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
			}

			List<ManagementObject> result = new List<ManagementObject>();
			foreach (IGrouping<string, Dictionary<string, string>> package in blocks.GroupBy(b => Value(b, "physical id") ?? "0"))
			{
				Dictionary<string, string> first = package.First();
				string mhz = Value(first, "cpu MHz");
				ManagementObject processor = new ManagementObject();
				processor["Name"] = Value(first, "model name");
				processor["CurrentClockSpeed"] = mhz == null ? null : (object)(int)double.Parse(mhz, CultureInfo.InvariantCulture);
				processor["NumberOfCores"] = Value(first, "cpu cores") != null ? int.Parse(Value(first, "cpu cores")) : package.Count();
				result.Add(processor);
			}
			return result;
		}

		private static IEnumerable<ManagementObject> LogicalDisks()
		{
			List<ManagementObject> result = new List<ManagementObject>();
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				try
				{
					// System.IO.DriveType numbers the kinds of drive as WMI's DriveType does.
					if (!drive.IsReady || drive.TotalSize == 0)
						continue;
					ManagementObject disk = new ManagementObject();
					disk["Name"] = drive.Name;
					disk["DriveType"] = (uint)drive.DriveType;
					disk["FreeSpace"] = (ulong)drive.TotalFreeSpace;
					disk["Size"] = (ulong)drive.TotalSize;
					disk["VolumeName"] = drive.VolumeLabel;
					result.Add(disk);
				}
				catch (Exception)
				{
					// a mount that cannot be read is left out
				}
			}
			return result;
		}

		private static IEnumerable<ManagementObject> NetworkAdapters()
		{
			List<ManagementObject> result = new List<ManagementObject>();
			foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
			{
				ManagementObject adapter = new ManagementObject();
				adapter["Name"] = networkInterface.Name;
				adapter["Description"] = networkInterface.Description;
				adapter["Status"] = networkInterface.OperationalStatus.ToString();
				result.Add(adapter);
			}
			return result;
		}

		private static string Value(Dictionary<string, string> block, string key)
		{
			string value;
			return block.TryGetValue(key, out value) ? value : null;
		}

		private static string[] ReadFile(string path)
		{
			return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
		}
	}

	/// <summary>
	/// Converts between DateTime and the DMTF date format, yyyyMMddHHmmss.ffffff followed by the
	/// offset from UTC in minutes with its sign (for example 20261214113800.000000+060).
	/// </summary>
	public static class ManagementDateTimeConverter
	{
		public static string ToDmtfDateTime(DateTime date)
		{
			TimeSpan offset = date.Kind == DateTimeKind.Utc ? TimeSpan.Zero : TimeZoneInfo.Local.GetUtcOffset(date);
			long microseconds = (date.Ticks % TimeSpan.TicksPerSecond) / 10;
			return date.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + "." + microseconds.ToString("D6")
				+ (offset < TimeSpan.Zero ? "-" : "+") + Math.Abs((int)offset.TotalMinutes).ToString("D3");
		}

		public static DateTime ToDateTime(string dmtfDate)
		{
			Match m = Regex.Match(dmtfDate ?? string.Empty, @"^(\d{14})\.(\d{6})([+-])(\d{3})$");
			if (!m.Success)
				throw new ArgumentOutOfRangeException("dmtfDate");
			DateTime local = DateTime.ParseExact(m.Groups[1].Value, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
			TimeSpan offset = TimeSpan.FromMinutes(int.Parse(m.Groups[4].Value) * (m.Groups[3].Value == "-" ? -1 : 1));
			return new DateTimeOffset(local.AddTicks(long.Parse(m.Groups[2].Value) * 10), offset).LocalDateTime;
		}
	}
}
