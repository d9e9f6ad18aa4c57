/*
 * Maps one Device element of the warranty XML, with its serial number and RefCom both stored as
 * string attributes.
 */
using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.OnlineWarranty
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class OnlineWarrantyDeviceXmlBo
    {

        #region Properties

        /// <summary>
        /// Read from and written to an attribute, not a child element.
        /// </summary>
        [XmlAttribute]
        public string SerialNumber {
            get;
            set;
        }

        [XmlAttribute]
        public string RefCom {
            get;
            set;
        }

        #endregion Properties
    }

}
