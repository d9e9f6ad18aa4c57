/*
 * Builds a WS-Security UsernameToken header element for ONVIF device requests from a set of device
 * credentials. The constructor does all the work up front: it picks the password mode from the
 * credentials, draws a fresh 20-byte random nonce and a UTC Created timestamp, and for the digest
 * mode hashes these with the password. WriteXml then only copies the stored fields into a
 * wsse:UsernameToken element, so each token carries one fixed nonce and timestamp for its
 * lifetime. The returned element belongs to a private XmlDocument, so a caller would import it
 * before placing it into another document.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using System.Security.Cryptography;
using Braroren.Security.TwinLoad.Communication.Concrete.Onvif.CustomCredentials;
using Braroren.Security.TwinLoad.Communication.Concrete.Onvif.Notification;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Onvif.UsernameToken
{
    public class UsernameToken
    {
        //need this in my object model for my code to work properly
        [XmlAttribute(Namespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd")]
        private string m_Id;

        //wss-username-token-profile-1.0.pdf, can choose Type attribute of username
        [XmlElement(Namespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]

        private Username m_Username;

        //wss-username-token-profile-1.0.pdf
        //password is sent in 3 ways: 
        //text, digest and no password. use this to choose meaning
        //of password below in public methods of class usernametoken
        [XmlElement(Namespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        private Password m_Password;

        //wss-username-token-profile-1.0.pdf. for confirmation timestamp
        [XmlElement(Namespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        private Nonce m_Nonce;

        //for confirmation timestamp
        [XmlElement(Namespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd")]
        private string m_Created;


        /// <summary>
        /// One RNG instance serves whichever branch runs; every named option sets Created and a new
        /// nonce, so replayed tokens differ.
        /// </summary>
        public UsernameToken(OnvifDeviceCredentials credentials)
        {
            RNGCryptoServiceProvider rngCsp = new RNGCryptoServiceProvider();
            m_Username = new Username();
            m_Username.Text = credentials.Username;

            Guid UniqueID = Guid.NewGuid();
            // A new GUID per token keeps the Id different across tokens.
            m_Id = ("SecurityToken-" + UniqueID.ToString("D"));
            
            // Any option not listed here leaves password, nonce and created unset.
            switch (credentials.PasswordOption)
            {
                // No Password element is written, but nonce and timestamp are still generated.
                case OnvifPasswordOption.SendNone:
                    m_Password = null;
                    DateTime timestampA = DateTime.UtcNow;
                    m_Created = XmlConvert.ToString(timestampA, "yyyy-MM-ddTHH:mm:ssZ");

                    m_Nonce = new Nonce();
                    byte[] noncevalueA = new byte[20];
                    rngCsp.GetBytes(noncevalueA);
                    m_Nonce.Text = Convert.ToBase64String(noncevalueA, 0, noncevalueA.Length);

                    break;
                // Password travels as given, marked with the PasswordText type URI.
                case OnvifPasswordOption.SendPlainText:
                    m_Password = new Password();
                    m_Password.Type = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";
                    m_Password.Text = credentials.Password;

                    DateTime timestampB = DateTime.UtcNow;
                    m_Created = XmlConvert.ToString(timestampB, "yyyy-MM-ddTHH:mm:ssZ");

                    m_Nonce = new Nonce();
                    byte[] noncevalueB = new byte[20];
                    rngCsp.GetBytes(noncevalueB);
                    m_Nonce.Text = Convert.ToBase64String(noncevalueB, 0, noncevalueB.Length);
                    break;
                // Digest = SHA-1(nonce bytes + Created UTF-8 + password UTF-8), in that order, so
                // the device can recompute it from the sent Nonce and Created.
                case OnvifPasswordOption.SendHashed:
                    m_Password = new Password();
                    m_Password.Type = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordDigest";

                    DateTime timestampC = DateTime.UtcNow;
                    m_Created = XmlConvert.ToString(timestampC, "yyyy-MM-ddTHH:mm:ssZ");
                    // Uses the formatted string, not the DateTime, so the hashed text matches the
                    // Created element byte for byte.
                    byte[] timestampCBytes = Encoding.UTF8.GetBytes(m_Created);

                    m_Nonce = new Nonce();
                    byte[] noncevalueC = new byte[20];
                    rngCsp.GetBytes(noncevalueC);
                    m_Nonce.Text = Convert.ToBase64String(noncevalueC, 0, noncevalueC.Length);

                    byte[] passwordBytes = Encoding.UTF8.GetBytes(credentials.Password);
                    // For password "abc" this is 20 + 20 + 3 = 43 bytes.
                    byte[] concatenatedNoncePasswordCreated =
                        new byte[noncevalueC.Length + timestampCBytes.Length + passwordBytes.Length];
                    
                    Array.Copy(noncevalueC, 0, concatenatedNoncePasswordCreated, 0, noncevalueC.Length);
                    Array.Copy(timestampCBytes, 0, concatenatedNoncePasswordCreated, noncevalueC.Length, timestampCBytes.Length);
                    Array.Copy(passwordBytes, 0, concatenatedNoncePasswordCreated, noncevalueC.Length + timestampCBytes.Length, passwordBytes.Length);

                    //sha1 hash algorithm
                    SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
                    // SHA-1 always yields 20 bytes: 28 characters in Base64, 40 in hex.
                    byte[] passDigest = sha1.ComputeHash(concatenatedNoncePasswordCreated);

                    if (credentials.EncodingType == OnvifPasswordEncoding.Base64)
                    {
                        m_Password.Text = Convert.ToBase64String(passDigest, 0, passDigest.Length);
                        break;
                    }
                    else
                    {
                        // The non-Base64 path also replaces the Type URI set above.
                        m_Password.Type = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#HexBinary";
                        m_Password.Text = GetHexBin(passDigest);
                        break;
                    }
                default: break;
            }
                
        }
        /// <summary>
        /// Elements are built in the order Username, Password, Nonce, Created.
        /// </summary>
        public System.Xml.XmlElement WriteXml()
        {
            System.Xml.XmlDocument dummy = new System.Xml.XmlDocument();
            

            // This wrapper is only a parent for building; the returned value is its child, not the
            // wrapper.
            System.Xml.XmlElement element = dummy.CreateElement("SecurityToken");

            System.Xml.XmlElement securityElem = dummy.CreateElement("wsse", "UsernameToken", XmlNamespace.WSSE_LATEST);
            element.AppendChild(securityElem);
            System.Xml.XmlAttribute wsuIdattr = dummy.CreateAttribute("wsu", "Id", XmlNamespace.WSU_LATEST);
            wsuIdattr.Value = m_Id;
            securityElem.Attributes.Append(wsuIdattr);
            
            System.Xml.XmlElement usernameElem = dummy.CreateElement("wsse", "Username", XmlNamespace.WSSE_LATEST);
            usernameElem.InnerText = this.m_Username.Text;
            securityElem.AppendChild(usernameElem);
  

            if (this.m_Password != null)
            {
                System.Xml.XmlElement passwordElem = dummy.CreateElement("wsse", "Password", XmlNamespace.WSSE_LATEST);

                // Created without a prefix or namespace, so Type is written as a plain attribute.
                System.Xml.XmlAttribute attrType = dummy.CreateAttribute("Type");
                attrType.Value = this.m_Password.Type;
                passwordElem.Attributes.Append(attrType);

                passwordElem.InnerText = this.m_Password.Text;
                securityElem.AppendChild(passwordElem);
            }

            System.Xml.XmlElement nonceElem = dummy.CreateElement("wsse", "Nonce", XmlNamespace.WSSE_LATEST);
            nonceElem.InnerText = this.m_Nonce.Text;
            securityElem.AppendChild(nonceElem);

            System.Xml.XmlElement createdElem = dummy.CreateElement("wsu", "Created", XmlNamespace.WSU_LATEST);
            createdElem.InnerText = this.m_Created;
            securityElem.AppendChild(createdElem);

            securityElem.Attributes.Append(wsuIdattr);
            
            return securityElem;
        }
        
        /// <summary>
        /// Two uppercase hex digits per byte, e.g. { 0x0A, 0xFF } becomes "0AFF".
        /// </summary>
        private string GetHexBin(byte[] bytebuffer)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < bytebuffer.Length; i++)
            {
                builder = builder.Append(bytebuffer[i].ToString("X2"));
            }
            return builder.ToString();
        }
    }
}
