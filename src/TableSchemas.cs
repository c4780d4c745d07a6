using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    /// <summary>
    /// <para>Schema AccountType</para>
    /// <para>Classe de conta</para>
    /// </summary>
    public static class tsAccountType
    {
        public const string Get = "AccountType";
        /// <summary>
        /// Schemas are cached in ctx.TableSchema by table name. The first call builds and stores
        /// one, and later calls return the cached instance.
        /// </summary>
        public static rrTable Build(IBusinessContext ctx)
        {
            rrTable r = ctx.TableSchema.Get("AccountType");
            if (r != null) return r;
            r = tsAccountTypeBase.Build();    //Builds the read write model
            ctx.TableSchema.Add("AccountType", r);
            return r;
        }
    }

    /// <summary>
    /// <para>Schema Cashier</para>
    /// </summary>
    public static class tsCashiers
    {
        public static rrTable Build(IBusinessContext ctx)
        {
            rrTable r = ctx.TableSchema.Get("Cashier");
            if (r != null) return r;
            r = tsCashiersBase.Build();    //Builds the read write model
            ctx.TableSchema.Add("Cashier", r);
            return r;
        }
    }

    /// <summary>
    /// <para>Schema ReceiptReprint</para>
    /// </summary>
    public static class tsReceiptReprint
    {
        public static rrTable Build(IBusinessContext ctx)
        {
            // Cached under "RRMPS_AccountHistory", not under the class name, so any lookup by that
            // table name shares this entry.
            rrTable r = ctx.TableSchema.Get("RRMPS_AccountHistory");
            if (r != null) return r;
            r = tsReceiptReprintBase.Build();    //Builds the read write model
            ctx.TableSchema.Add("RRMPS_AccountHistory", r);
            return r;
        }
    }

    /// <summary>
    /// <para>Schema Schedule</para>
    /// <para>Grupo de horarios</para>
    /// </summary>
    public static class tsSchedule
    {
        public static rrTable Build(IBusinessContext ctx)
        {
            rrTable r = ctx.TableSchema.Get("Schedule");
            if (r != null) return r;
            r = tsScheduleBase.Build();    //Builds the read write model
            ctx.TableSchema.Add("Schedule", r);
            return r;
        }
    }

    /// <summary>
    /// <para>Schema Supplier</para>
    /// </summary>
    public static class tsSupplier
    {
        public static rrTable Build(IBusinessContext ctx)
        {
            rrTable r = ctx.TableSchema.Get("Supplier");
            if (r != null) return r;
            r = tsSupplierBase.Build();    //Builds the read write model
            ctx.TableSchema.Add("Supplier", r);
            return r;
        }
    }

    /// <summary>
    /// <para>Schema ItemClass</para>
    /// </summary>
    public static class tsItemClass
    {
        public static rrTable Build(IBusinessContext ctx)
        {
            rrTable r = ctx.TableSchema.Get("ItemClass");
            if (r != null) return r;
            r = tsItemClassBase.Build();    //Builds the read write model
            ctx.TableSchema.Add("ItemClass", r);
            return r;
        }
    }

    /// <summary>
    /// <para>Schema Item</para>
    /// </summary>
    public static class tsItem
    {
        public static rrTable Build(IBusinessContext ctx)
        {
            rrTable r = ctx.TableSchema.Get("Item");
            if (r == null)
            {
                r = tsItemBase.Build();    //Builds the read write model

                // The version-dependent bit column is chosen once, when the schema is first built.
                // Number 3 or higher adds "Active", a lower number adds "Inactive".
                if (ctx.Storage.Read<DescriptorRms>().Number >= 3) //BOH3
                    r.AddColumn(new rrTableColumn("Active", rhItem.Field.Active, rrTableColumnType.Bit));
                else
                    r.AddColumn(new rrTableColumn("Inactive", rhItem.Field.Inactive, rrTableColumnType.Bit));

                // The schema is cached only after the column is appended, so no caller gets an
                // Item schema without it.
                ctx.TableSchema.Add("Item", r);
            }

            return r;
        }
    }
}
