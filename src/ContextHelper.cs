/*
 * Wraps a business context and exposes the store-manager descriptor, the three settings objects
 * and the dictionary as properties. Each property looks its value up again from the context on
 * every read instead of caching it. It also answers access checks against the inventory token.
 */
using System.Collections.Generic;


using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.APP.Common;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.BO
{
    public class ContextHelper : bcoBase, IAccessManager
    {
        public ContextHelper(IBusinessContext ctx) : base(ctx)
        { 
        }

        // context objects

        public MELDADEX.APP.BO.DescriptorRms RMS
        {
            get { return Context.Storage.Read<DescriptorRms>(); }
        }

        public SettingsRms Settings
        {
            get { return Context.Get<SettingsRms>(); }
        }

        public SettingsRmsComs Communication
        {
            get { return Context.Get<SettingsRmsComs>(); }
        }

        public SettingsRmsPOS POS
        {
            get { return Context.Get<SettingsRmsPOS>(); }
        }

        public DictionaryRms Dictionary
        {
            get { return Context.Get<DictionaryRms>(); }
        }

        // IAccessManager interface

        public bool AccessOK(string token)
        {
            // Probes the token under the inventory access area, which ContextBuilder registers.
            return base.Context.Access.Probe(BasicAccessToken.Inventory, token);
        }
    }
}
