/*
 * Fetches customer records either by a dynamically typed ID or by a text key, and wraps each found
 * record in a read-only borCustomer. Both Get methods encode the key with ParamEncoder and the
 * view mode as a short string, then call the inherited GetRecord. They return null instead of
 * throwing when nothing usable comes back.
 */
using MELDADEX.RMS.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;

namespace MELDADEX.RMS.BO
{
    public class boCustomer : boBaseRecord<aoCustomer>
    {
        public readonly ContextHelper CH;

        public boCustomer(IBusinessContext ctx)
            : base(ctx)
        {
            CH = new ContextHelper(Context);
        }

        /// <summary>
        /// ID is dynamic, so the EncodeKey overload is chosen at runtime from the value's actual
        /// type.
        /// </summary>
        public borCustomer Get(dynamic ID, borCustomerViewMode mode)
        {
            // \ validate customer
            doaCustomer doa = (doaCustomer)GetRecord(ParamEncoder.EncodeKey(ID), EncodeMode(mode));

            // \ check the results
            if ((doa == null) || (doa.REC == null))
                return null;

            // \ create the object
            return new borCustomer(this, doa, mode);
        }

        public borCustomer Get(string key, bool exact, borCustomerViewMode mode)
        {
            // \ validate customer
            doaCustomer doa = (doaCustomer)GetRecord(ParamEncoder.EncodeKey(key, exact), EncodeMode(mode));

            // \ check the results
            if ((doa == null) || (doa.REC == null))
                return null;

            // \ create the object
            return new borCustomer(this, doa, mode);
        }

        /// <summary>
        /// Full maps to "VF"; every other mode value maps to "V".
        /// </summary>
        private string EncodeMode(borCustomerViewMode mode)
        {
            string ret = "V";

            if (mode == borCustomerViewMode.Full)
                ret += "F";

            return ret;
        }
    }
}
