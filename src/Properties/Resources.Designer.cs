namespace WirecastCrashReporter.Properties
{
	/// <summary>
	/// Strongly typed access to Properties/Resources.resx: the co-branded logos.
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new global::System.Resources.ResourceManager("WirecastCrashReporter.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static global::System.Drawing.Bitmap UStreamSupportAssistantLogo
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("UStreamSupportAssistantLogo"); }
		}

		internal static global::System.Drawing.Bitmap YouTubeSupportAssistantLogo
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("YouTubeSupportAssistantLogo"); }
		}
	}
}
