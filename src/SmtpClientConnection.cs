/*
 * Supplies SMTP settings in two layers. SmtpClientConnection copies host, port, sender address,
 * authentication mode, credential and secure-connection flag from the application's SMTP
 * configuration into an rrSmtpConnection and exposes them through ISmtpConnection. SettingsRmsComs
 * hands out one such object per settings instance, fetched lazily from the context's Storage. The
 * getters read the held object, so before Load they return the values of a freshly constructed
 * rrSmtpConnection.
 */
using System;
using System.Net;
using MELDADEX.APP.Common;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.APP.Core;
using MELDADEX.APP.Core.Shared;
using R = MELDADEX.RMS.Common.ResRmsText;

namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Represents the SMTP connection settings used to send e-mail messages.
	/// </summary>
	/// <seealso cref="MELDADEX.APP.BO.bdoBase"/>
	[Number(901000001)]
	public class SmtpClientConnection : bdoBase, ISmtpConnection
	{
		/// <summary>
		/// boCommunication uses this key to read and post the stored SMTP record and to reset the
		/// matching Storage entry after a save.
		/// </summary>
		public const int KEY = 901000001;
		rrSmtpConnection m_SmtpConnection;

		#region Construction

		/// <summary>
		/// Initializes a new instance of <see cref="SmtpClientConnection"/> class which is associated with the business context. 
		/// For more information about <see cref="ctx">IBusinessContext</see> parameter, see <see cref="IBusinessContext"/>.
		/// </summary>
		/// <param name="ctx">
		/// The <see cref="IBusinessContext"/> object that specifies the current business context.
		/// </param>
		public SmtpClientConnection(IBusinessContext ctx)
			: base(ctx)
		{
			m_SmtpConnection = new rrSmtpConnection();
		}

		#endregion

		public override void Load()
		{
			m_SmtpConnection.Host = AppSettings.SMTPConfiguration.SmtpHost;
			m_SmtpConnection.Port = AppSettings.SMTPConfiguration.SmtpPort;
			m_SmtpConnection.EMail = AppSettings.SMTPConfiguration.EmailFrom;
			m_SmtpConnection.Authentication = (SmtpAuthenticationMethod)AppSettings.SMTPConfiguration.SmtpAuth;
			// The sender address doubles as the credential user name, and a credential is built
			// whatever the authentication mode.
			m_SmtpConnection.Credential = new NetworkCredential(AppSettings.SMTPConfiguration.EmailFrom, AppSettings.SMTPConfiguration.Password);
			m_SmtpConnection.RequireSecureConnection = AppSettings.SMTPConfiguration.RequireSecureConnection; 
		}

		#region Implement ISmtpConnection

		public string Server { get { return m_SmtpConnection.Host; } }
		public int Port { get { return m_SmtpConnection.Port; } }
		public string EMail { get { return m_SmtpConnection.EMail; } }
		public SmtpAuthenticationMethod Authentication { get { return m_SmtpConnection.Authentication; } }
		public NetworkCredential Credential { get { return m_SmtpConnection.Credential; } }
		/// <summary>
		/// IsValid and Validate apply the same two rules, a non-empty server and a positive port.
		/// IsValid only reports the result, while Validate throws a ValidationException for the
		/// first rule broken, checking the server before the port.
		/// </summary>
		public bool IsValid { get { return !string.IsNullOrEmpty(Server) && Port > 0; } }

		public void Validate()
		{
			if (string.IsNullOrEmpty(Server)) throw new ValidationException(R.Text("VAL_SMTP_SERVER_NAME"));
			if (Port <= 0) throw new ValidationException(R.Text("VAL_SMTP_SERVER_PORT"));
		}

		public bool RequireSecureConnection { get { return m_SmtpConnection.RequireSecureConnection; } }

		#endregion
	}

	public class SettingsRmsComs : bdoBase
	{
		public SettingsRmsComs(IBusinessContext ctx)
			: base(ctx)
		{
		}

		private SmtpClientConnection m_SMTP;

		public SmtpClientConnection Smtp
		{
			get 
			{
				if (m_SMTP != null) return m_SMTP;
				// A null result is not kept, so the next read asks Storage again.
				m_SMTP = Context.Storage.Get<SmtpClientConnection>();
				return m_SMTP;
			}
		}
		public static SettingsRmsComs Get(BusinessContext ctx)
		{
			if (ctx == null) throw new ArgumentNullException("context");
			return ctx.Get<SettingsRmsComs>();
		}
	}
}
