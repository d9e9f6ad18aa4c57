using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data
{
    /// <summary>
    /// Represents an Xml format catalog of devices.
    /// </summary>
    [XmlRoot("Catalogue")]
    public class DeviceCatalogXmlBo
    {
        /// <summary>
        /// Gets or sets the products.
        /// </summary>
        /// <value>
        /// The products.
        /// </value>
        [XmlElement("Produit", IsNullable = false)]
        public ProductXmlBo[] Items { get; set; }
}

    /// <summary>
    /// Represents a device.
    /// </summary>
    public class ProductXmlBo
    {
        /// <summary>
        /// Gets or sets the reference code.
        /// </summary>
        /// <value>
        /// The reference code.
        /// </value>
        [XmlElement("RefCode")]
        public int RefCode { get; set; }

        /// <summary>
        /// Gets or sets the reference commercial.
        /// </summary>
        /// <value>
        /// The reference commercial.
        /// </value>
        [XmlElement("RefCom")]
        public String RefCom { get; set; }

        /// <summary>
        /// Gets or sets the type of the device.
        /// </summary>
        /// <value>
        /// The type of the device.
        /// </value>
        [XmlElement("TypeProduitTeleConf")]
        public Int32 ProductType { get; set; }

        /// <summary>
        /// Gets or sets the name in French.
        /// </summary>
        /// <value>
        /// The name in French.
        /// </value>
        [XmlElement("LangueFR")]
        public String NameFr { get; set; }

        /// <summary>
        /// Gets or sets the name in English.
        /// </summary>
        /// <value>
        /// The name in English.
        /// </value>
        [XmlElement("LangueGB")]
        public String NameGb { get; set; }

        /// <summary>
        /// Gets or sets the name in German.
        /// </summary>
        /// <value>
        /// The name in German.
        /// </value>
        [XmlElement("LangueDE")]
        public String NameDe { get; set; }

        /// <summary>
        /// Gets or sets the name in Spanish.
        /// </summary>
        /// <value>
        /// The name in Spanish.
        /// </value>
        [XmlElement("LangueES")]
        public String NameEs { get; set; }

        /// <summary>
        /// Gets or sets the name in Italian.
        /// </summary>
        /// <value>
        /// The name in Italian.
        /// </value>
        [XmlElement("LangueIT")]
        public String NameIt { get; set; }

        /// <summary>
        /// Gets or sets the name in Dutch.
        /// </summary>
        /// <value>
        /// The name in Dutch.
        /// </value>
        [XmlElement("LangueNL")]
        public String NameNl { get; set; }
    }

}
