/*
 * Alarm system record with an integer Id, an AddressInova byte array and a one-byte serial number,
 * all set only by the constructor.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    public class AlarmSystemBo
    {
        public int Id { get; private set; }
        public byte[] AddressInova { get; private set; }
        public byte SerialNumber { get; private set; }

        public AlarmSystemBo(int id, byte[] addressInova, byte serialNumber)
        {
	        Id = id;
	        AddressInova = addressInova;
	        SerialNumber = serialNumber;
        }
    }
}
