using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Onvif.UsernameToken
{
    /// <summary>
    /// A class which represents the Username element of the WSS UsernameToken command.
    /// </summary>
    public class Username
    {
        /// <summary>
        /// A string value which contains the actual payload of the Username element.
        /// </summary>
        [XmlText]
        public string Text;
    }
}
