/*
 * Identifies one USB dongle for callers by its index, name, type (local, radio or undefined) and
 * address bytes, all set once by the constructor; the array is kept as passed, not copied.
 */
namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    public class UsbDongle
    {
        public int Id
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }

        public UsbDongleType Type
        {
            get;
            private set;
        }

        public byte[] AddressInova
        {
            get;
            private set;
        }

        public UsbDongle(int id, string name, UsbDongleType type, byte[] addressInova)
        {
            Id = id;
            Name = name;
            Type = type;
            AddressInova = addressInova;
        }
    }
}
