/*
 * Builds descriptor lists for custom fields, pairing each column name with its label from
 * rhSysCustom and a numeric ID.
 */
using System.Collections.Generic;

using MELDADEX.APP.Common;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.BO
{
    public class boCustomFields
    {
        public const int KEY = 101100003;
        public const int Cust_KEY = 101100003;
        public const int KEY_INV = 101100004;
        public const int KEY_CUSTITEM = 101100005;

        public static rrCustomFieldDat[] GetCustomFields(int id)
        {
            int baseID = 0;
            int i, j, k;
            List<rrCustomFieldDat> lst = new List<rrCustomFieldDat>();

            // Any ID other than KEY_INV uses base 0. That includes KEY_CUSTITEM and the equal KEY
            // and Cust_KEY.
            if (id == KEY)
                baseID = 0;
            else if (id == KEY_INV)
                baseID = 18;

            for (i = 1; i <= 5; i++)
                lst.Add(new rrCustomFieldDat("CustomText" + i.ToString(),
                    rhSysCustom.FieldText(i), baseID + i));

            for (j = 1; j <= 5; j++)
                lst.Add(new rrCustomFieldDat("CustomNumber" + j.ToString(),
                    rhSysCustom.FieldNumber(j), baseID + 5 + j));

            // Five text IDs and then five number IDs use base+1 to base+10, so dates start at
            // base+11. For KEY_INV that gives texts 19-23, numbers 24-28 and dates 29-33, fifteen
            // entries in all.
            baseID += 10;

            for (k = 1; k <= 5; k++)
                lst.Add(new rrCustomFieldDat("CustomDate" + k.ToString(),
                    rhSysCustom.FieldDate(k), baseID + k));

            return lst.ToArray();
        }

        public static rrCustomFieldDat[] GetCustomFieldsItem()
        {
            int baseID, i;
            List<rrCustomFieldDat> lst = new List<rrCustomFieldDat>();

            // Yields three sub-description entries with IDs 16, 17 and 18.
            baseID = 15;
            for (i = 1; i <= 3; i++)
                lst.Add(new rrCustomFieldDat("SubDescription" + i.ToString(),
                    rhSysCustom.FieldSubDescription(i), baseID + i));
       
            return lst.ToArray();
        }
    }
}
