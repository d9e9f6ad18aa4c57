using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Onvif.UsernameToken
{
    /// <summary>
    /// A class which represents the Nonce element of the WSS UsernameToken command.
    /// </summary>
    public class Nonce
    {
        /// <summary>
        /// A string value which contains the actual payload of the Nonce element.
        /// </summary>
        [XmlText]
        public string Text;
    }
}
