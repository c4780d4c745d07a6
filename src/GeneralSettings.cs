/*
 * Exposes fixed rounding digit counts plus the current culture's currency digits. The constructor
 * builds one RoundingSettings, and Rounding returns that same instance on every call.
 */
using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.DB;
using System.Globalization;

namespace MELDADEX.RMS.BO
{
    /// <summary><para>Contains the general settings, such as the rounding digits.</para></summary>
    [NumberAttribute(951000001)]
	public class GeneralSettings : bdoBase
	{
        public const int KEY = 951000001; // Configuration key

        /// <summary><para>Constructor</para></summary>
        public GeneralSettings(IBusinessContext ctx) : base(ctx)
        {
            _rounding = new RoundingSettings();
        }

        public class RoundingSettings
        {
            /// <summary>
            /// The culture is read once, when RoundingSettings is built, so later culture changes
            /// don't reach GetWindowSetting_CurrencyDigit.
            /// </summary>
            private CultureInfo ci = CultureInfo.CurrentCulture;

            public byte GetWindowSetting_CurrencyDigit { get { return Convert.ToByte(ci.NumberFormat.CurrencyDecimalDigits); } }

            /// <summary>
            /// Amounts and prices use 2 digits and costs use 3, whatever the culture.
            /// </summary>
            public byte Amount { get { return 2; } }

            public byte Price { get { return 2; } }

            public byte Cost { get { return 3; } }

        }

        // Rounding         
        private RoundingSettings _rounding;
        public RoundingSettings Rounding { get { return _rounding; } }
    }
}
