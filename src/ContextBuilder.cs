/*
 * Sets up the store-manager module in a business context. For any context that is not a session, a
 * database admin first checks the default database scope, and a failed check stops with an
 * exception. After that it registers the inventory access token, the module descriptor, a module
 * license and the dictionary. The descriptor is built once and shared through a static field.
 */
using System;
using System.Reflection;

using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;
namespace MELDADEX.RMS.BO
{
    public class ContextBuilder : ContextBuilderBase, IContextBuilder
    {
        public const int QS_CTX_NUMBER = 1;
        public const int HQ_CTX_NUMBER = 2;

        // database

        public const string CONFIG_TABLE = "Configuration";
        public const string HQ_CONFIG_TABLE = "HQConfiguration";

        // module descriptor

        private static ModuleDescriptor _descriptor = null;

        public void Build(IBusinessContext ctx)
        {
            // Session contexts skip the database check and go straight to module registration.
            if (ctx.Descriptor.Type != ContextTypeEnum.Session)
            {
                IDatabaseContext dbctx = ctx as IDatabaseContext;
                if (ctx != null)
                {
                    DatabaseAdminBase dbAdmin = new DatabaseAdmin(GetDescriptor(), ctx.Storage.Read<DescriptorRms>().Number);
                    if (!dbAdmin.Check(dbctx.Database.DefaultScope))
                    {
                        // The admin's own error message becomes the exception text, and
                        // BuildModule is not reached for a database that fails the check.
                        throw new Exception(dbAdmin.ErrorMessage);
                    }
                }
            }

            // module

            BuildModule(ctx);
        }

        public void BuildModule(IBusinessContext ctx)
        {
            base.RegisterAccess(ctx, BasicAccessToken.Inventory);

            // module descriptor
            base.RegisterModule(ctx, GetDescriptor());

            // licenses - validation

            ModuleDescriptor md = GetDescriptor();
            string connectionString = ((IDatabaseContext)ctx).Database.ConnectionString;

            ModuleLicense retails = new ModuleLicense(LicenseManager.GetLicense(30425), md);
            base.RegisterLicense(ctx, retails);

            DictionaryRms.Register(ctx);
        }

        /// <summary>
        /// Creates the descriptor on the first call, taking its version from the executing
        /// assembly. Later calls return the same instance.
        /// </summary>
        public static ModuleDescriptor GetDescriptor()
        {
            if (_descriptor == null)
                _descriptor = new ModuleDescriptor(ModuleIdentifier.RetailsModule, "MELDADEX Store Manager",
                    Assembly.GetExecutingAssembly().GetName().Version);

            return _descriptor;
        }
    }
}
