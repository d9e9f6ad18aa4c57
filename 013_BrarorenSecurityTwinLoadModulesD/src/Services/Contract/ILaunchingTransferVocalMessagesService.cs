using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract
{
    /// <summary>
    /// Transfers the saved vocal messages to a transmittor.
    /// </summary>
    public interface ILaunchingTransferVocalMessagesService
    {
        void LaunchTransferVocalMessages(string addressInova, TypeDevice typeDevice, int deviceIndex);
    }
}
