/*
 * Declares detector snapshot operations that return void, so results come back only through the
 * events. VerifySnapshotVisibility reports a bool through FinishedVerifySnapshotVisibility, and
 * the exclusion-zone download reports through FinishedExclusionZones. A handler attached after an
 * event has been raised does not see that result.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract
{
    /// <summary>
    /// Checks and downloads the snapshots of a Carir detector (visibility, exclusion zones, lens bundles).
    /// </summary>
    public interface ILaunchingViewSnapshotService
    {
        void VerifySnapshotVisibility(IDetectorDeviceBo detectorDevice);

        event Action<bool> FinishedVerifySnapshotVisibility;

        void TestSystemModeAndDownloadWithExclusionZones(string addressInova, ExclusionZonesViewModel currentExclusionZones);

        /// <summary>
        /// Each tuple pairs a DetectorExclusionZone with its DetectorExclusionZoneBo.
        /// </summary>
        event Action<IList<Tuple<DetectorExclusionZone, DetectorExclusionZoneBo>>> FinishedExclusionZones;

        /// <summary>
        /// This contract declares no completion event for the lens-bundle download.
        /// </summary>
        void TestSystemModeAndDownloadWithLensesBundles(string addressInova, CarirLensChoice lensChoice);
    }
}
