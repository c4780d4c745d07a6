using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    /// <summary><para>Contains the company information.</para></summary>
    [NumberAttribute(951000003)] 
    public class CompanyInformation : bdoBase, ICompany
	{
        /// <summary>
        /// Same number as the class NumberAttribute. It is also the key sent to the proxy.
        /// </summary>
        public const int KEY = 951000003; // Configuration key
        private recCompanyInformation data; // Settings
        
		/// <summary><para>Constructor</para></summary>
		public CompanyInformation(IBusinessContext ctx) : base(ctx) {}
		
		/// <summary><para>Loads the object state.</para></summary>
		public override void Load()
		{
			// The cast yields null for a context that is not an IDatabaseContext. db is only used
			// in the server branch.
			IDatabaseContext db = Context as IDatabaseContext;
            
            // Switch Database Scope
            switch (Context.GetType().Name)
            {
                // The branch is chosen by comparing the context's type name as a string. Renaming
                // that class sends it to the proxy branch.
                case "RemoteAccessContext": // Server
                    data = doConfiguration.GetCompanyInformation(db.Database.DefaultScope);
                    break;

                default: // POS and others
                    // If the proxy returns null, data stays null and Data supplies an empty
                    // record. The properties then read defaults instead of throwing.
                    data = (recCompanyInformation)Context.Proxy.Get(Context, typeof(aoConfiguration), ParamEncoder.EncodeKey(KEY));
                    break;
            
            }
        }
        
		/// <summary><para>Gets the real data object settings.</para></summary>
        private recCompanyInformation Data { get { return data ?? (data = new recCompanyInformation()); } }

        /// <summary><para>Gets the company name.</para></summary>
        public string Name { get { return Data.Name; } }
        
        /// <summary><para>Gets the VAT registration number.</para></summary>
        public string VATRegNumber { get { return Data.VATRegNumber; } }
                
        /// <summary><para>Gets the VAT detail identifier.</para></summary>
        public string VATDetailID { get { return Data.VATDetailID; } }
        
        /// <summary><para>Gets the company address.</para></summary>
        public IContactAddress Address { get { return Data.Address; } }
	}
}
