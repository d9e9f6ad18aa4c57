using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Onvif.UsernameToken
{
    /// <summary>
    /// A class which represents the Password element of the WSS UsernameToken command.
    /// </summary>
    public class Password
    {
        /// <summary>
        /// A string value which shows the type of the password.
        /// </summary>
        [XmlAttribute]
        public string Type;

        /// <summary>
        /// A string value which contains the actual payload of the Password element.
        /// </summary>
        [XmlText]
        public string Text;
    }
}
