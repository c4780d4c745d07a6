/*
 * List view over receipt reprint records. The table comes from tsReceiptReprint built on the
 * current context, and each row is wrapped in a borReceiptReprintList. AccessOK returns true for
 * every access type.
 */
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.MPS.BO
{
    public class boReceiptReprintList : boListView<borReceiptReprintList, dorReceiptReprintBase, aoReceiptReprint>
    {
        public readonly ContextHelper CH;
        public boReceiptReprintList(IBusinessContext ctx) : base(ctx)
        {
            CH = new ContextHelper(Context);
        }

        protected override rrTable GetTable()
        {
            return tsReceiptReprint.Build(Context);
        }

        public override bool AccessOK(AccessTokenType access)
        {
            return true;
        }

        protected override borReceiptReprintList CreateRec(dorReceiptReprintBase dor)
        {
            return new borReceiptReprintList(this, dor);
        }
    }
}
