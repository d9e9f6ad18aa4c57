using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data
{
    /// <summary>
    /// Represents an Xml format catalog of cameras.
    /// </summary>
    [XmlRoot("CamerasCatalogue")]
    public class CamerasCatalogXmlBo
    {
        /// <summary>
        /// Gets or sets the cameras.
        /// </summary>
        /// <value>
        /// The cameras.
        /// </value>
        [XmlElement("Camera", IsNullable = false)]
        public CameraXmlBo[] Items { get; set; }
    }

     /// <summary>
    /// Represents a camera.
    /// </summary>
     public class CameraXmlBo
     {
         /// <summary>
         /// Gets or sets the manufacturer.
         /// </summary>
         /// <value>
         /// The manufacturer.
         /// </value>
         [XmlElement("Manufacturer")]
         public String Manufacturer { get; set; }

         /// <summary>
         /// Gets or sets the display name of the manufacturer.
         /// </summary>
         /// <value>
         /// The display name of the manufacturer.
         /// </value>
         [XmlElement("Manufacturerdisplayname")]
         public String ManufacturerDisplayName { get; set; }

         /// <summary>
         /// Gets or sets the reference.
         /// </summary>
         /// <value>
         /// The reference.
         /// </value>
         [XmlElement("Reference")]
         public String Reference { get; set; }

         /// <summary>
         /// Gets or sets the cgi type.
         /// </summary>
         /// <value>
         /// The cgi type.
         /// </value>
         [XmlElement("Cgitype")]
         public String CgiType { get; set; }

         /// <summary>
         /// Gets or sets the resolution type.
         /// </summary>
         /// <value>
         /// The resolution type.
         /// </value>
         [XmlElement("Resolutiontype")]
         public String ResolutionType { get; set; }

         /// <summary>
         /// Gets or sets the generation type.
         /// </summary>
         /// <value>
         /// The generation type.
         /// </value>
         [XmlElement("Generationtype")]
         public String GenerationType { get; set; }

         /// <summary>
         /// Gets or sets the hardware id type.
         /// </summary>
         /// <value>
         /// The hardware id type.
         /// </value>
         [XmlElement("Hardwareidtype")]
         public String HardwareIdType { get; set; }
     }
}
