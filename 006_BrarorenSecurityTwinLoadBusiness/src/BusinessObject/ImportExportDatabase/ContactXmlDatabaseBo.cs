using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase
{
    /// <summary>
    /// XML record for one contact in the shared database namespace: a byte civility code, many
    /// contact and address strings, an image, a system number, a password, an ATSE number, a
    /// last-edit date and an Id attribute. Every property only gets or sets its private field. Two
    /// members are optional on output: DateLastEditionSpecified controls the date element and
    /// IdSpecified controls the Id attribute.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.twinload.example/tl/database")]
    public class ContactXmlDatabaseBo {
        
        #region Fields

        /// <summary>
        /// Stored as a raw byte and serialized as a number; its values are not interpreted here.
        /// </summary>
        private byte m_CivilityField;
        
        private string m_CompanyField;
        
        private string m_LastNameField;
        
        private string m_FirstNameField;
        
        /// <summary>
        /// The phone, fax and postal code values are free strings, with no format checking in this
        /// class.
        /// </summary>
        private string m_PhoneField;
        
        private string m_MobilePhoneField;
        
        private string m_FaxField;
        
        private string m_EmailField;
        
        private string m_AddressField;
        
        private string m_AddressComplementField;
        
        private string m_PostalCodeField;
        
        private string m_CityField;
        
        private string m_CountryField;
        
        private string m_ContactNumberField;
        
        /// <summary>
        /// Holds the assigned array reference as is; the getter returns that same array.
        /// </summary>
        private byte[] m_ImageContactField;
        
        private string m_BralaraSystemNumberField;

        /// <summary>
        /// Backs Password and is serialized as a child element like the other strings.
        /// </summary>
        private string m_Password;

        private string m_ATSENumberField;

        /// <summary>
        /// Written only while m_DateLastEditionFieldSpecified is true.
        /// </summary>
        private System.DateTime m_DateLastEditionField;
        
        private bool m_DateLastEditionFieldSpecified;
        
        private Guid m_IdField;
        
        private bool m_IdFieldSpecified;
        
        #endregion Fields

        #region Properties

        public byte Civility {
            get {
                return m_CivilityField;
            }
            set {
                m_CivilityField = value;
            }
        }
        
        public string Company {
            get {
                return m_CompanyField;
            }
            set {
                m_CompanyField = value;
            }
        }
        
        public string LastName {
            get {
                return m_LastNameField;
            }
            set {
                m_LastNameField = value;
            }
        }
        
        public string FirstName {
            get {
                return m_FirstNameField;
            }
            set {
                m_FirstNameField = value;
            }
        }
        
        public string Phone {
            get {
                return m_PhoneField;
            }
            set {
                m_PhoneField = value;
            }
        }
        
        public string MobilePhone {
            get {
                return m_MobilePhoneField;
            }
            set {
                m_MobilePhoneField = value;
            }
        }
        
        public string Fax {
            get {
                return m_FaxField;
            }
            set {
                m_FaxField = value;
            }
        }
        
        public string Email {
            get {
                return m_EmailField;
            }
            set {
                m_EmailField = value;
            }
        }
        
        public string Address {
            get {
                return m_AddressField;
            }
            set {
                m_AddressField = value;
            }
        }
        
        public string AddressComplement {
            get {
                return m_AddressComplementField;
            }
            set {
                m_AddressComplementField = value;
            }
        }
        
        public string PostalCode {
            get {
                return m_PostalCodeField;
            }
            set {
                m_PostalCodeField = value;
            }
        }
        
        public string City {
            get {
                return m_CityField;
            }
            set {
                m_CityField = value;
            }
        }
        
        public string Country {
            get {
                return m_CountryField;
            }
            set {
                m_CountryField = value;
            }
        }
        
        public string ContactNumber {
            get {
                return m_ContactNumberField;
            }
            set {
                m_ContactNumberField = value;
            }
        }
        
        /// <summary>
        /// The image bytes are emitted as base64 text; for example, bytes 1, 2, 3 become "AQID".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] ImageContact {
            get {
                return m_ImageContactField;
            }
            set {
                m_ImageContactField = value;
            }
        }
        
        public string BralaraSystemNumber {
            get {
                return m_BralaraSystemNumberField;
            }
            set {
                m_BralaraSystemNumberField = value;
            }
        }

        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                m_Password = value;
            }
        }

        public string ATSENumber
        {
            get {
                return m_ATSENumberField;
            }
            set {
                m_ATSENumberField = value;
            }
        }
        
        /// <summary>
        /// Serialized as xs:dateTime text, but only when DateLastEditionSpecified is true;
        /// otherwise the element is left out entirely.
        /// </summary>
        public DateTime DateLastEdition {
            get {
                return m_DateLastEditionField;
            }
            set {
                m_DateLastEditionField = value;
            }
        }
        
        /// <summary>
        /// Unlike the command records, this lets the last-edit date be omitted. XmlSerializer sets
        /// it to true on read when the element is present, so a missing date leaves it false and
        /// the date at DateTime.MinValue.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateLastEditionSpecified {
            get {
                return m_DateLastEditionFieldSpecified;
            }
            set {
                m_DateLastEditionFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Written as an attribute of the contact element, and only while IdSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Guid Id {
            get {
                return m_IdField;
            }
            set {
                m_IdField = value;
            }
        }
        
        /// <summary>
        /// False on a new object, so Id is not written until this is set; XmlIgnore keeps the flag
        /// out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return m_IdFieldSpecified;
            }
            set {
                m_IdFieldSpecified = value;
            }
        }

        #endregion Properties
    }
}
