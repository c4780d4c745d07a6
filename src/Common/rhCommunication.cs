/*
 * Holds the SMTP authentication setting's field title and turns its method value into display
 * text.
 */
using MELDADEX.APP.Common;

namespace MELDADEX.RMS.Common
{
	/// <summary>Field titles and option texts of the communication (SMTP) settings.</summary>
	public static class rhCommunication
	{
		public static class Field
		{
			public const string SmtpAuthentication = "SMTP Authentication";
		}

		public static class Option
		{
			public static class Value
			{
				public static string SmtpAuthentication(SmtpAuthenticationMethod value)
				{
					// Only Authenticate gets the basic label, so every other value, including an
					// undefined one, shows as Anonymous.
					return value == SmtpAuthenticationMethod.Authenticate ? "Basic Authentication" : "Anonymous";
				}
			}
		}
	}
}
