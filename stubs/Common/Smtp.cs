// Stand-in for the maker's application framework (MELDADEX.APP.Common): the SMTP connection settings,
// their stored text form and the contract that an SMTP connection provider fulfils.
using System;
using System.Net;
using System.Xml.Linq;
using MELDADEX.APP.Core;

namespace MELDADEX.APP.Common
{
	public enum SmtpAuthenticationMethod
	{
		Anonymous = 0,
		Authenticate = 1
	}

	public interface ISmtpConnection
	{
		string Server { get; }
		int Port { get; }
		string EMail { get; }
		SmtpAuthenticationMethod Authentication { get; }
		NetworkCredential Credential { get; }
		bool RequireSecureConnection { get; }
		bool IsValid { get; }
		void Validate();
	}

	/// <summary>SMTP settings; Encode gives them as XML text (password encrypted), Decode reads it back.</summary>
	public class rrSmtpConnection
	{
		public string Host { get; set; }
		public int Port { get; set; }
		public string EMail { get; set; }
		public SmtpAuthenticationMethod Authentication { get; set; }
		public NetworkCredential Credential { get; set; }
		public bool RequireSecureConnection { get; set; }

		public string Encode()
		{
			XElement x = new XElement("Smtp", Element("Host", Host), Element("Port", Port), Element("EMail", EMail),
				Element("Authentication", (int)Authentication), Element("RequireSecureConnection", RequireSecureConnection));
			if (Credential != null)
				x.Add(new XElement("Credential", Element("User", Credential.UserName),
					Element("Password", Cryptographer.Encrypt(Credential.Password)), Element("Domain", Credential.Domain)));
			return x.ToString(SaveOptions.DisableFormatting);
		}

		/// <summary>Null or empty text gives blank settings without a credential.</summary>
		public void Decode(string text)
		{
			XElement x = string.IsNullOrEmpty(text) ? new XElement("Smtp") : XElement.Parse(text);
			Host = (string)x.Element("Host");
			Port = (int?)x.Element("Port") ?? 0;
			EMail = (string)x.Element("EMail");
			Authentication = (SmtpAuthenticationMethod)((int?)x.Element("Authentication") ?? 0);
			RequireSecureConnection = (bool?)x.Element("RequireSecureConnection") ?? false;
			XElement c = x.Element("Credential");
			Credential = c == null ? null : new NetworkCredential((string)c.Element("User"),
				Cryptographer.Decrypt((string)c.Element("Password")), (string)c.Element("Domain"));
		}

		private static XElement Element(string name, object value)
		{
			return value == null ? null : new XElement(name, value);
		}
	}
}
