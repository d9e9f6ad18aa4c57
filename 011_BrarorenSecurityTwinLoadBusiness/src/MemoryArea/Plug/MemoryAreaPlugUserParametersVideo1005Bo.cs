/*
 * Redefines the camera record layout of the plug video parameter area for descriptor 4101. Each
 * camera record is 809 bytes, and a 32-byte serial number string starts 777 bytes into each
 * record. The CameraLength override supplies the record size, and both serial-number accessors
 * compute the record offset as VIDEO_CAMERA_START plus index times CameraLength. After a serial
 * number is written, the cached m_PlugCameras is reset to null.
 */
using System.Collections.Generic;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
    [TypeDevice(TypeDevice.Plug)]
    [Descriptor(4101)]
    [TypeMemoryArea(TypeMemoryArea.UserParametersVideo)]
    public class MemoryAreaPlugUserParametersVideo1005Bo : MemoryAreaPlugUserParametersVideo005Bo
    {
        /// <summary>
        /// 777 + 32 = 809, so the serial number fills the last 32 bytes of each camera record.
        /// </summary>
        protected const int VIDEO_CAMERA_LENGTH = 809;
        protected const int VIDEO_CAMERA_SERIALNUMBER_GAP = 777;
        protected const int VIDEO_CAMERA_SERIALNUMBER_LENGTH = 32;

        /// <summary>
        /// Overrides the base record size, so any code going through CameraLength steps by 809-byte
        /// records.
        /// </summary>
        protected override int CameraLength { get { return VIDEO_CAMERA_LENGTH; } }

        #region Constructors.
        public MemoryAreaPlugUserParametersVideo1005Bo(byte[] content)
            : base(content)
        {
        }
        public MemoryAreaPlugUserParametersVideo1005Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }
        public MemoryAreaPlugUserParametersVideo1005Bo(IDictionary<string, object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }
        #endregion

        #region Configures camera.
        /// <summary>
        /// Obtient le serial number connecté.
        /// </summary>
        /// <param name="connectedCameraIndex">Index de la caméra connecté.</param>
        /// <returns>Le serial number.</returns>
        public override string GetSerialNumberCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetSerialNumberCamera called.");
            }

            // For camera index 2, the read starts at VIDEO_CAMERA_START + 1618 + 777 =
            // VIDEO_CAMERA_START + 2395 and spans 32 bytes; the index is not range-checked here.
            return GetString(VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_SERIALNUMBER_GAP, VIDEO_CAMERA_SERIALNUMBER_LENGTH);
        }
        /// <summary>
        /// Défini le serial number connecté.
        /// </summary>
        /// <param name="connectedCameraIndex">Index de la caméra connecté.</param>
        /// <param name="serialNumber">Le serial number.</param>
        public override void SetSerialNumberCamera(int connectedCameraIndex, string serialNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - SetSerialNumberCamera called.");
            }

            SetString(VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_SERIALNUMBER_GAP, serialNumber, VIDEO_CAMERA_SERIALNUMBER_LENGTH);
            // Reset only after the bytes are written, so m_PlugCameras no longer holds a value
            // built before this change.
            m_PlugCameras = null;
        }

        /// <summary>
        /// Exposes the 32-byte limit so callers can size serial numbers before calling the setter.
        /// </summary>
        public static int SerialNumberCameraMaxLength { get { return VIDEO_CAMERA_SERIALNUMBER_LENGTH; } }
        #endregion
    }
}
