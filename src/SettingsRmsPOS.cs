/*
 * Exposes point-of-sale settings through the business context. The custom button object is fetched
 * from Context.Storage on first use and kept in a field, so later reads return the same instance.
 */
using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	#region Settings for Point of Sale

	public class SettingsRmsPOS : bdoBase
	{
		public SettingsRmsPOS(IBusinessContext ctx)
			: base(ctx)
		{
		}

		
		private PosCustomButton m_CustomButton;

		public PosCustomButton CustomButton
		{
			get 
			{
				if (m_CustomButton != null) return m_CustomButton;
				// A null result is not kept, so the next read asks Storage again.
				m_CustomButton = Context.Storage.Get<PosCustomButton>();
				return m_CustomButton;
			}
		}
		public static SettingsRmsPOS Get(BusinessContext ctx)
		{
			if (ctx == null) throw new ArgumentNullException("context");
			return ctx.Get<SettingsRmsPOS>();
		}
	}

	#endregion
}
