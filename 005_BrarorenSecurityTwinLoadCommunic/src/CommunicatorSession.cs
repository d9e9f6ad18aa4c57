/*
 * Immutable record of a communication session: whether it is open, which communicator type it
 * belongs to and a status code, all fixed by the constructor.
 */
namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    public class CommunicatorSession
    {
        public bool IsOpen
        {
            get;
            private set;
        }

        public CommunicatorType Type
        {
            get;
            private set;
        }

        public CommunicatorSessionCode Code
        {
            get;
            private set;
        }

        public CommunicatorSession(bool isOpen, CommunicatorType type, CommunicatorSessionCode code)
        {
            this.IsOpen = isOpen;
            this.Type = type;
            this.Code = code;
        }
    }
}
