/*
 * Loads and saves one stored credential record, keyed by datPOSAddInCredential.KEY, through the
 * base object's get and post calls. datPOSAddInCredential encrypts and decodes the credential
 * text. The setters record a change in group 0, and Save writes only when GetDataStatus reports
 * that group.
 */
using System;

using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;


namespace MELDADEX.RMS.BO
{
    public class boPOS2009AddIn : boBaseObject<aoSysAppData>
    {
        public readonly ContextHelper CH;
        datPOSAddInCredential _data;

        public boPOS2009AddIn(IBusinessContext ctx) : base(ctx)
        {
            CH = new ContextHelper(Context);
            _data = new datPOSAddInCredential();
        }


        public void Load()
        {
            recSysAppData rec = GetData(datPOSAddInCredential.KEY);

            // A missing record decodes as null, which leaves both the user and the password null.
            if (rec != null)
                _data.Decode(rec.Data);
            else
                _data.Decode(null);

            AcceptChanges();
        }

        public void Save()
        {
            recSysAppData rec;

            if (GetDataStatus(0))
            {
                rec = new recSysAppData();
                rec.Data = _data.Encode();
                // Posted with the U parameter. If User is empty, Encode returns null, and that
                // null becomes the stored data.
                PostData(datPOSAddInCredential.KEY, rec);
            }

            AcceptChanges();
        }

        // data access

        private recSysAppData GetData(int sid)
        {
            return (recSysAppData)BaseGet(ParamEncoder.EncodeKey(sid));
        }

        private void PostData(int sid, recSysAppData rec)
        {
            if (rec == null)
                throw new ArgumentNullException("rec");

            BasePost(rec, ParamEncoder.EncodeKey(sid), "U");
        }

        public string CredentialUser
        {
            get { return _data.User; }
            set
            {
                _data.User = value;
                // Registers the change in group 0, the same group Save checks with GetDataStatus.
                RegisterChange(0, "User");
            }
        }

        public string CredentialPassword
        {
            get { return _data.Password; }
            set
            {
                _data.Password = value;
                RegisterChange(0, "Password");
            }
        }
    }
}
