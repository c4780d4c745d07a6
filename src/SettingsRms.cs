using System;
using MELDADEX.APP.BO;

namespace MELDADEX.RMS.BO
{
    /// <summary><para>Represents the context operations to provide full access to the current company and store settings.</para></summary>
    public class SettingsRms : bdoBase
    {
        // Company base
        private CompanyInformation company;
        
        // Store base
        private StoreConfiguration store;

        // General base
        private GeneralSettings general;

		/// <summary><para>Constructor</para></summary>
		public SettingsRms(IBusinessContext ctx) : base(ctx) { }
		
        /// <summary><para>Gets the company settings.</para></summary>
		public CompanyInformation Company
        {
            get
            {
                // Each section is fetched from storage on first access and then reused. A null
                // result is not kept, so the next access asks storage again.
                if (company == null)
                    company = Context.Storage.Get<CompanyInformation>();
                return company;
            }
        }

        /// <summary><para>Gets the store settings.</para></summary>
        public StoreConfiguration Store
        {
            get
            {
                if (store == null)
                    store = Context.Storage.Get<StoreConfiguration>();
                return store;
            }
        }

        /// <summary><para>Gets the general settings.</para></summary>
        public GeneralSettings General
        {
            get
            {
                if (general == null)
                    general = Context.Storage.Get<GeneralSettings>();
                return general;
            }
        }

        /// <summary><para>Gets a client used to fast read the settings area.</para></summary>
        public static SettingsRms Get(BusinessContext ctx)
        {
            // A null context throws before any lookup is tried.
            if (ctx == null) { throw new ArgumentNullException("context"); }
            // The instance comes from the context, so callers using the same context reach the
            // same lazily filled sections.
            return ctx.Get<SettingsRms>();
        }
    }
}
