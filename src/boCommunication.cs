#region Imports Derectices

using System;
using System.Net;
using System.Runtime.CompilerServices;
using R = MELDADEX.RMS.Common.ResRmsText;
using N = MELDADEX.RMS.Common.NumberKeys;
using RS = MELDADEX.APP.Common.ResAppText;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

#endregion
 
namespace MELDADEX.RMS.BO
{
	public class boCommunication : boBaseObject<aoSysAppData>
	{
		public readonly ContextHelper CH;
		rrSmtpConnection m_SMTP;

		public boCommunication(IBusinessContext ctx) : base(ctx)
		{
			CH = new ContextHelper(Context);
			m_SMTP = new rrSmtpConnection(); 
		}

		/// <summary>
		/// Edit access needs right "50.00", and every other access type checks "50.10".
		/// </summary>
		public override bool AccessOK(AccessTokenType access)
		{
			if(access == AccessTokenType.Edit)
				return CH.AccessOK("50.00");
			return CH.AccessOK("50.10"); 
		}

		public void Load()
		{
			recSysAppData rec = Get(SmtpClientConnection.KEY);

			// A missing record is decoded as null, so the settings always come from Decode.
			if (rec != null) m_SMTP.Decode(rec.Data);
			else m_SMTP.Decode(null);

			// Loaded values are accepted so that Save does not treat them as pending changes.
			AcceptChanges();
		}

		public void Save()
		{
			// Every setter registers its change in group 0, so nothing is written unless a
			// property was set since the last load or save.
			if (GetDataStatus(0))
			{
				recSysAppData rec = new recSysAppData();

				rec.Data = m_SMTP.Encode();

				Post(SmtpClientConnection.KEY, rec);
				// Resets the Storage entry for the key that was just posted, using the same key as
				// SmtpClientConnection.
				Context.Storage.Reset(SmtpClientConnection.KEY);
			}

			// Runs even when nothing was saved, so pending changes are cleared either way.
			AcceptChanges();
		}

		// Primitive method.

		private recSysAppData Get(int id)
		{
			return (recSysAppData)BaseGet(ParamEncoder.EncodeKey(id));
		}

		private void Post(int id, recSysAppData rec)
		{
			if (rec == null) throw new ArgumentNullException("rec");
			BasePost(rec, ParamEncoder.EncodeKey(id), "U");
		}

		#region Boundary Methods

		/// <summary>
		/// Gets or sets a <see langword="string"/> value indicating the address of the 
		/// Smtp host used for transactions.
		/// </summary>
		public string SmtpServer
		{
			get { return m_SMTP.Host; }
			set
			{
				m_SMTP.Host = value;
				RegisterChange(0, "SmtpServer");
			}
		}

		/// <summary>
		/// Gets or sets a <see langword="int"/> value indicating the port that Smtp host used for 
		/// sending email messages.
		/// </summary>
		public int SmtpPort
		{
			get { return m_SMTP.Port; }
			set
			{
				m_SMTP.Port = value;
				RegisterChange(0, "SmtpPort");
			}
		}

		/// <summary>
		/// Gets or sets a <see langword="string"/> value indicating the value ot the From field in the 
		/// e-mail header.
		/// </summary>
		public string SmtpEMail
		{
			get { return m_SMTP.EMail; }
			set
			{
				m_SMTP.EMail = value;
				RegisterChange(0, "SmtpEMail");
			}
		}

		/// <summary>
		/// Gets or sets a enum object indicating the persmissing that Smtp host required
		/// to process email messages.
		/// </summary>
		public SmtpAuthenticationMethod SmtpAuthentication
		{
			get { return m_SMTP.Authentication; }
			set
			{
				m_SMTP.Authentication = value;

				// Choosing Authenticate creates a new, empty credential and drops any earlier
				// user, password and domain. Any other method removes the credential, after which
				// the user, password and domain setters throw. Set this property before those
				// three.
				if (value == SmtpAuthenticationMethod.Authenticate)
					m_SMTP.Credential = new NetworkCredential();
				else
					m_SMTP.Credential = null;

				RegisterChange(0, "SmtpAuthentication");
			}
		}

		/// <summary>
		/// Gets or sets a <see langword="string"/> value indicating the username to be supplied 
		/// to the Smtp host when sending email messages.
		/// </summary>
		public string SmtpUser
		{
			get { return m_SMTP.Credential == null ? null : m_SMTP.Credential.UserName; }
			set
			{
				// Requires a credential, which exists only after SmtpAuthentication was set to
				// Authenticate.
				if (m_SMTP.Credential == null) throw new ValidationException(RS.ValueMust(
					rhCommunication.Field.SmtpAuthentication, rhCommunication.Option.Value.SmtpAuthentication(SmtpAuthenticationMethod.Authenticate)));
				m_SMTP.Credential.UserName = value;
				RegisterChange(0, "SmtpUser");
			}
		}

		/// <summary>
		/// Gets or sets a <see langword="string"/> value indicating the password to be supplied
		/// to the Smtp host when sending email messages.
		/// </summary>
		public string SmtpPassword
		{
			get { return m_SMTP.Credential == null ? null : m_SMTP.Credential.Password; }
			set
			{
				if (m_SMTP.Credential == null) throw new ValidationException(RS.ValueMust(
					rhCommunication.Field.SmtpAuthentication, rhCommunication.Option.Value.SmtpAuthentication(SmtpAuthenticationMethod.Authenticate)));
				m_SMTP.Credential.Password = value;
				RegisterChange(0, "SmtpPassword");
			}
		}

		/// <summary>
		/// Gets or sets a <see langword="string"/> value indicating the domain of the SMTP host.
		/// </summary>
		public string SmtpDomain
		{
			get { return m_SMTP.Credential == null ? null : m_SMTP.Credential.Domain; }
			set
			{
				if (m_SMTP.Credential == null) throw new ValidationException(RS.ValueMust(
					rhCommunication.Field.SmtpAuthentication, rhCommunication.Option.Value.SmtpAuthentication(SmtpAuthenticationMethod.Authenticate)));
				m_SMTP.Credential.Domain = value;
				RegisterChange(0, "SmtpDomain");
			}
		}

		/// <summary>
		/// Gets or sets a <see langword="bool"/> value indicating whether the connection between
		/// sender and the smtp server require encryption or not.
		/// </summary>
		public bool RequireSecureConnection
		{
			get { return m_SMTP.RequireSecureConnection; }
			set
			{
				m_SMTP.RequireSecureConnection = value;
				RegisterChange(0, "RequireSecureConnection");
			}
		}

		#endregion
	}
}
