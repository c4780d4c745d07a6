/*
 * Answers get requests for configuration data: the key is decoded and compared with the store
 * configuration and company information keys, and each is read through the default database scope.
 */
namespace MELDADEX.RMS.BO
{
    using System;
    using MELDADEX.RMS.DB;
    using MELDADEX.RMS.Common;
    using MELDADEX.APP.DB;
    using MELDADEX.APP.BO;

    public class aoConfiguration : aoBase, IActionGet
    {
        public aoConfiguration(ISessionContext ctx) : base(ctx)
        {
        }

        public Object Get(String key, String param)
        {
            SqlDatabaseScope dbs = DefaultScope;

            switch (ParamEncoder.DecodeKey(key))
            {
                case StoreConfiguration.KEY:

                    return doConfiguration.GetStoreConfiguration(dbs);

                case CompanyInformation.KEY:

                    return doConfiguration.GetCompanyInformation(dbs);
            }

            // Any other decoded key gives null rather than an error.
            return null;
        }
    }
}
