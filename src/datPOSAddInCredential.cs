/*
 * Holds a user name and password and converts them to and from an encrypted XML string. Encode
 * writes a Credential element with User and Password children, then encrypts it; Decode decrypts
 * the text and reads those children back. The encryption secret comes from the class's Guid
 * attribute. If that attribute changes, the secret changes with it, and text saved earlier would
 * no longer decrypt.
 */
using System;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;

using MELDADEX.APP.Core;


namespace MELDADEX.RMS.BO
{
    [Guid("65A26F1E-AB58-4ff7-8606-66FB4D201D70")]
    public class datPOSAddInCredential
    {
        public const int KEY = 901000010;

        public string User;
        public string Password;

        public datPOSAddInCredential()
        {
            Clear();
        }

        public void Decode(string text)
        {
            // Fields are cleared first, so null or empty input, or a missing or empty element,
            // leaves the value null.
            Clear();

            if (string.IsNullOrEmpty(text))
                return;

            text = Cryptographer.Decrypt(text, Secret);

            using (StringReader rd = new StringReader(text))
            using (XmlTextReader xrd = new XmlTextReader(rd))
            {
                // DTD processing is prohibited, so a document type declaration in the decrypted
                // text makes Read throw.
                xrd.DtdProcessing = DtdProcessing.Prohibit;

                while (xrd.Read())
                {
                    if (xrd.NodeType == XmlNodeType.Element && !xrd.IsEmptyElement)
                    {
                        switch (xrd.Name)
                        {
                            case "User":
                                // Moves from the start tag onto its content before reading that
                                // content as a string.
                                if (xrd.Read())
                                    User = xrd.ReadContentAsString();
                                break;

                            case "Password":
                                if (xrd.Read())
                                    Password = xrd.ReadContentAsString();
                                break;
                        }
                    }
                }
            }
        }

        public string Encode()
        {
            string text = null;

            // With no user name, nothing is written and null is returned, even if a password is
            // set.
            if (!string.IsNullOrEmpty(User))
            {
                using (StringWriter wr = new StringWriter())
                {
                    using (XmlTextWriter xwr = new XmlTextWriter(wr))
                    {
                        xwr.WriteStartElement("Credential");

                        xwr.WriteStartElement("User");
                        xwr.WriteString(User);
                        xwr.WriteEndElement();

                        xwr.WriteStartElement("Password");
                        xwr.WriteString(Password);
                        xwr.WriteEndElement();

                        xwr.WriteEndElement();
                    }

                    wr.Flush();

                    text = Cryptographer.Encrypt(wr.ToString(), Secret);
                }
            }

            return text;
        }

        private void Clear()
        {
            User = null;
            Password = null;
        }

        private string Secret
        {
            // Takes the type's Guid as 32 hex digits without hyphens and drops the first six,
            // leaving 26 characters.
            get { return GetType().GUID.ToString("N").Substring(6); }
        }
    }
}
