/*
 * Describes a write of a byte buffer to a memory zone at a reference address. Unlike ReadAction,
 * Data is supplied up front and cannot be reassigned; the pending-request interval, count and
 * session timeout go to the base.
 */
using log4net;

namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    public class WriteAction : AActionCommunicator
    {
        public byte[] Data
        {
            get;
            private set;
        }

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

        public WriteAction(byte[] data, ushort zoneType, byte[] addressReference, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec)
            : base(ActionType.WriteAction, intervalPendingRequest, numberPendingRequest, timeOutSessionSec)
        {
            Data = data;
            ZoneType = zoneType;
            AddressReference = addressReference;
        }
    }
}
