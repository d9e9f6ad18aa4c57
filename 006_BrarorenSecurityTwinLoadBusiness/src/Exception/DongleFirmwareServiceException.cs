/*
 * DongleFirmwareService throws this serializable exception to wrap communication service
 * exceptions raised while reading or upgrading the dongle.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class DongleFirmwareServiceException : global::System.Exception
    {
        public DongleFirmwareServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
