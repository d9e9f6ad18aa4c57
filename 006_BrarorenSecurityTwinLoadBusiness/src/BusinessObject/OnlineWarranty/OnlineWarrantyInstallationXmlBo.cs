/*
 * Root Installation element of the warranty XML, with no namespace. Its single Devices child maps
 * to the device list object.
 */
using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.OnlineWarranty
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot("Installation", Namespace="", IsNullable=false)]
    public class OnlineWarrantyInstallationXmlBo
    {
        #region Properties

        /// <summary>
        /// The Devices element maps to this property even though the property is named Item.
        /// </summary>
        [XmlElement("Devices")]
        public OnlineWarrantyDevicesXmlBo Item {
            get;
            set;
        }
        #endregion Properties
    }
}
