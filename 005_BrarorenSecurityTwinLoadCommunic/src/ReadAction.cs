/*
 * Describes a read of one memory zone at a reference address. It passes the pending-request
 * interval and count and the session timeout in seconds to the action base.
 */
using log4net;

namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    public class ReadAction : AActionCommunicator
    {
        public ushort ZoneType
        {
            get;
            private set;
        }

        public byte[] AddressReference
        {
            get;
            private set;
        }

        public byte[] Data
        {
            get;
            internal set;
        }

        public ReadAction(ushort zoneType, byte[] addressReference, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec)
            : base(ActionType.ReadAction, intervalPendingRequest, numberPendingRequest, timeOutSessionSec)
        {
            ZoneType = zoneType;
            AddressReference = addressReference;
            // Data starts null, and its internal setter lets code in this assembly fill it with
            // the bytes that were read.
            Data = null;
        }
    }
}
