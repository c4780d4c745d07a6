using System.Collections.Generic;

namespace MELDADEX.RMS.Common
{
	/// <summary>The store module's texts by key.</summary>
	public static class ResRmsText
	{
		private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
		{
			{ "TXT_ITEMQD_CUSTOM", "Custom" },
			{ "VAL_SMTP_SERVER_NAME", "SMTP Server Name" },
			{ "VAL_SMTP_SERVER_PORT", "SMTP Server Port" },
		};

		/// <summary>The text of a key; an unknown key is returned as it is.</summary>
		public static string Text(string key)
		{
			string text;
			return key != null && Texts.TryGetValue(key, out text) ? text : key;
		}
	}
}
