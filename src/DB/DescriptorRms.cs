using System;

namespace MELDADEX.APP.BO
{
	/// <summary>What the opened database is: store or headquarters, and its version.</summary>
	public class DescriptorRms
	{
		public DescriptorRms(bool isHQ, string version)
		{
			IsHQ = isHQ;
			Version = version ?? string.Empty;
			int number;
			Number = int.TryParse(Version.Split('.')[0], out number) ? number : 0;
		}

		public bool IsHQ { get; private set; }

		public string Version { get; private set; }

		/// <summary>The major number of the database version.</summary>
		public int Number { get; private set; }
	}
}
