/*
 * Records the state of a communication session: whether it is open, its communication type and a
 * session code, all set once by the constructor.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    public class CommunicationSession
    {
        public bool IsOpen { get; private set; }
        public CommunicationType Type { get; private set; }
        public CommunicationSessionCode Code { get; private set; }

        public CommunicationSession(bool isOpen, CommunicationType type, CommunicationSessionCode code)
        {
	        IsOpen = isOpen;
	        Type = type;
	        Code = code;
        }

        public override string ToString()
        {
	        // Enum values print by name and IsOpen as True or False, inside the bracketed "{Name :
	        // value}" layout.
	        return "[ {Type : " + Type + "}, {IsOpen : " + IsOpen + "}, {Code : " + Code + "} ]";
        }
    }
}
