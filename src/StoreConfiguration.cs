using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    /// <summary><para>Contains the store level configuration.</para></summary>
    [NumberAttribute(951000002)] 
    public class StoreConfiguration : bdoBase
	{
        /// <summary>
        /// Same number as the class NumberAttribute. It is also the key sent to the proxy.
        /// </summary>
        public const int KEY = 951000002; // Configuration key
        private recStoreConfiguration data; // Settings
        
		/// <summary><para>Constructor</para></summary>
		public StoreConfiguration(IBusinessContext ctx) : base(ctx) {}
		
		/// <summary><para>Loads the object state.</para></summary>
		public override void Load()
		{
            // A null reply leaves data null. Data then supplies an empty record, so the
            // properties read defaults instead of throwing.
            data = (recStoreConfiguration)Context.Proxy.Get(Context, typeof(aoConfiguration), ParamEncoder.EncodeKey(KEY));
        }
        
		/// <summary><para>Gets the real data object settings.</para></summary>
        private recStoreConfiguration Data { get { return data ?? (data = new recStoreConfiguration()); } }

        /// <summary><para>Gets the store identifier.</para></summary>
        public int ID { get { return Data.StoreID; } }
        
        /// <summary><para>Gets the cost update method.</para></summary>
        public CostUpdateMethodEnum CostUpdateMethod { get { return Data.CostUpdateMethod; } }
        
        /// <summary><para>Gets the tax system.</para></summary>
        public TaxSystemEnum TaxSystem { get { return Data.TaxSystem; } }
	}
}
