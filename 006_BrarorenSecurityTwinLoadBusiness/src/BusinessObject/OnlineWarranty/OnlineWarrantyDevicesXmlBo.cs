/*
 * Holds the Device entries of the warranty XML as an array. It can also serve as a root element
 * with no namespace, and IsNullable false means a null root is never written as xsi:nil.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.OnlineWarranty
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class OnlineWarrantyDevicesXmlBo
    {

        #region Properties

        /// <summary>
        /// Each array entry becomes a repeated, unqualified Device child element, with no wrapper
        /// element around them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Device", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OnlineWarrantyDeviceXmlBo[] Device {
            get;
            set;
        }

        #endregion Properties
    }

}
