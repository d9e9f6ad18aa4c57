using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Infrastructure.EventArgs
{
    /// <summary>
    /// Payload of SendInhibitionCommandEvent and DeviceRequestInhibitionEvent: the device to
    /// inhibit or activate.
    /// </summary>
    public class SendInhibitionCommandEventArgs : System.EventArgs
    {
        public SendInhibitionCommandEventArgs(TypeDevice deviceType, int deviceNumber, int deviceIndex, bool inhibitionState)
        {
            DeviceType = deviceType;
            DeviceNumber = deviceNumber;
            DeviceIndex = deviceIndex;
            InhibitionState = inhibitionState;
        }

        public TypeDevice DeviceType { get; private set; }

        public int DeviceNumber { get; private set; }

        public int DeviceIndex { get; private set; }

        /// <summary>
        /// True to inhibit the device, false to activate it.
        /// </summary>
        public bool InhibitionState { get; private set; }
    }
}
