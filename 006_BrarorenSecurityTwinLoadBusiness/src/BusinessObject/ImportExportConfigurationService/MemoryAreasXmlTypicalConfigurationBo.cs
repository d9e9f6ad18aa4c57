/*
 * Container for the memory areas listed under a MemoryAreas element.
 */
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportConfigurationService
{
    public class MemoryAreasXmlTypicalConfigurationBo
    {
        #region Properties

        /// <summary>
        /// Applying XmlElement to an array writes each entry as a repeated MemoryArea child
        /// directly under the parent, with no extra wrapper element.
        /// </summary>
        [XmlElement("MemoryArea")]
        public MemoryAreaXmlTypicalConfigurationBo[] Items { get; set; }

        #endregion Properties
    }
}
