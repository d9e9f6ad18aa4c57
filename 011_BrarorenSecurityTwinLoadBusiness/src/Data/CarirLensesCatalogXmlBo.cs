using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data
{
    /// <summary>
    /// Represents an Xml format catalog of Carir lenses of workable fields.
    /// </summary>
    [XmlRoot("CarirLensesCatalog")]
    public class CarirLensesCatalogXmlBo
    {
        /// <summary>
        /// Gets or sets the lens.
        /// </summary>
        /// <value>
        /// The lens.
        /// </value>
        [XmlElement("Lens", IsNullable = false)]
        public CarirLensesCatalogLensXmlBo[] Items { get; set; }
    }

    /// <summary>
    /// Represents a Carir lenses of workable fields.
    /// </summary>
    public class CarirLensesCatalogLensXmlBo
    {
        /// <summary>
        /// Gets or sets a value indicating the index of a lens.
        /// </summary>
        /// <value>
        /// The index of the lens.
        /// </value>
        [XmlAttribute("Id")]
        public Byte Id { get; set; }

        /// <summary>
        /// Gets or sets the bundle.
        /// </summary>
        /// <value>
        /// The bundle.
        /// </value>
        [XmlElement("Bundle", IsNullable = false)]
        public CarirLensesCatalogLensBundleXmlBo[] Items { get; set; }
    }

    /// <summary>
    /// Represents a Carir lenses of workable fields.
    /// </summary>
    public class CarirLensesCatalogLensBundleXmlBo
    {
        /// <summary>
        /// Gets or sets the index of the bundle.
        /// </summary>
        /// <value>
        /// The index of the bundle.
        /// </value>
        [XmlAttribute("Id")]
        public Byte Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the bundle.
        /// </summary>
        /// <value>
        /// The name of the bundle.
        /// </value>
        [XmlElement("BundleName")]
        public String BundleName { get; set; }

        /// <summary>
        /// Gets or sets the abscissa of the first point.
        /// </summary>
        /// <value>
        /// The abscissa of the first point.
        /// </value>
        [XmlElement("Point1Absciss")]
        public Int32 Point1Absciss { get; set; }

        /// <summary>
        /// Gets or sets the ordinate of the first point.
        /// </summary>
        /// <value>
        /// The ordinate of the first point.
        /// </value>
        [XmlElement("Point1Ordinate")]
        public Int32 Point1Ordinate { get; set; }

        /// <summary>
        /// Gets or sets the abscissa of the second point.
        /// </summary>
        /// <value>
        /// The abscissa of the second point.
        /// </value>
        [XmlElement("Point2Absciss")]
        public Int32 Point2Absciss { get; set; }

        /// <summary>
        /// Gets or sets the ordinate of the second point.
        /// </summary>
        /// <value>
        /// The ordinate of the second point.
        /// </value>
        [XmlElement("Point2Ordinate")]
        public Int32 Point2Ordinate { get; set; }
    }
}
