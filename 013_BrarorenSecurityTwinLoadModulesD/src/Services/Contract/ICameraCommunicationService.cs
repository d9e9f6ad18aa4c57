/*
 * Declares the camera operations used by this module: configuring a list of cameras, flagging
 * whether they are configured, pruning the stored cameras down to a new list, reading a camera's
 * hardware address over ONVIF, and fetching a still image.
 */
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Models;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract
{
    /// <summary>
    /// Configures the cameras of the installation and talks to them on the network.
    /// </summary>
    public interface ICameraCommunicationService
    {
        void ConfigureCamerasForUse(IList<CameraModel> cameras);

        void FlagAreCamerasConfiguratedForUse(IList<CameraModel> cameras);

        void FlagWasCameraConfiguratedForUseOnce(CameraModel camera);

        void PruneCamerasFromDatabase(IList<CameraModel> newListCameras);

        string GetCameraHardwareAddressByOnvif(CameraModel camera);

        /// <summary>
        /// Unlike the other members, this takes the address, still-image URL and credentials as
        /// plain strings instead of a CameraModel, and returns the picture as a BitmapImage.
        /// </summary>
        BitmapImage GetImageFromCamera(string cameraIpAddress, string cameraStillImageUrl, string cameraLogin, string cameraPassword);
    }
}
