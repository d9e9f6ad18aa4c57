/*
 * Maps a Device XML document for XmlSerializer: the RefCom and Descriptor attributes become
 * strings, and the nested MemoryAreas element becomes its own object.
 */
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportConfigurationService {
    /// <summary>
    /// Fixes the root element name, so a serialized object starts with a Device element rather than
    /// the class name.
    /// </summary>
    [XmlRootAttribute( "Device" )]
    public class DeviceXmlTypicalConfigurationBo {
        #region Properties

        // RefCom attribute.
        [XmlAttributeAttribute( "RefCom" )]
        public string RefCom {
            get;
            set;
        }

        // Descriptor attribute
        [XmlAttributeAttribute( "Descriptor" )]
        public string Descriptor {
            get;
            set;
        }

        // MemoryAreas node.
        [XmlElement( "MemoryAreas" )]
        public MemoryAreasXmlTypicalConfigurationBo MemoryAreas {
            get;
            set;
        }

        #endregion Properties
    }
}
