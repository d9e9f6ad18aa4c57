using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract
{
    /// <summary>
    /// Transfers the access codes of a device to other devices of the installation.
    /// </summary>
    public interface ILaunchingTransferAccessCodesService
    {
        void LaunchTransferAccessCodes(string sourceAddressInova, TypeDevice sourceTypeDevice, IList<Tuple<string, TypeDevice>> targets);

        string GetCorrespondingAddressInovaDevice(int deviceIndex, TypeDevice type);
    }
}
