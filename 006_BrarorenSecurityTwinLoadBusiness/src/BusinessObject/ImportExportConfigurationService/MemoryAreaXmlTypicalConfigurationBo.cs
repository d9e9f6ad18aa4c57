/*
 * Maps one MemoryArea XML element for XmlSerializer. Its Type attribute becomes a string, and the
 * element's inner text becomes Content, also read and written as a plain string with no parsing.
 */
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportConfigurationService {
    public class MemoryAreaXmlTypicalConfigurationBo {
        #region Properties

        // Memory area type name.
        [XmlAttributeAttribute( "Type" )]
        public string Type {
            get;
            set;
        }

        // Memory area content.
        [XmlText()]
        public string Content {
            get;
            set;
        }

        #endregion Properties
    }
}
