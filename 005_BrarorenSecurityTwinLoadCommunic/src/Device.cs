/*
 * Holds one device found behind a USB dongle: its index as Id, its address bytes (kept as passed,
 * not copied) and a one-byte serial number.
 */
namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    public class Device
    {
        public int Id
        {
            get;
            private set;
        }

        public byte[] AddressInova
        {
            get;
            private set;
        }

        public byte SerialNumber
        {
            get;
            private set;
        }

        public Device(int id, byte[] addressInova, byte serialNumber)
        {
            Id = id;
            AddressInova = addressInova;
            SerialNumber = serialNumber;
        }
    }
}
