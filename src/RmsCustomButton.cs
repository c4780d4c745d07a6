using System;

namespace MELDADEX.RMS.BO
{
	/// <summary>A custom button that the caller offers for the POS slots: its ID, title and image.</summary>
	public class RmsCustomButton
	{
		public int ID { get; set; }
		public string Title { get; set; }
		public byte[] Image { get; set; }
	}
}
