using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
    /// <summary>
    /// Class providing the management of user plug parameters Video Braroren 005
    /// <remarks>Descriptor : 5.</remarks>
    /// <remarks>Device type : plug.</remarks>
    /// <remarks>Type of memory area : MemoryAreaPlugUserParametersVideoBraroren005.</remarks>
    /// </summary>
    [TypeDevice(TypeDevice.Plug)]
    [Descriptor(5)]
    [TypeMemoryArea(TypeMemoryArea.UserParametersVideo)]
    public class MemoryAreaPlugUserParametersVideo005Bo : MemoryAreaPlugUserParametersVideoBo
    {
        /// <summary>
        /// Address in the memory area of the BYTE containing the video mode.
        /// </summary>
        protected const int VIDEO_VIDEOMODE_ADDR = 16;
        
        /// <summary>
        /// Address in the memory area of the BYTE containing the first block of the gateway IP address.
        /// </summary>
        protected const int VIDEO_GATEWAYIPADDRESS_BLOCK1_ADDR = 17;
        /// <summary>
        /// Address in the memory area of the BYTE containing the second block of the gateway IP address.
        /// </summary>
        protected const int VIDEO_GATEWAYIPADDRESS_BLOCK2_ADDR = 18;
        /// <summary>
        /// Address in the memory area of the BYTE containing the third block of the gateway IP address.
        /// </summary>
        protected const int VIDEO_GATEWAYIPADDRESS_BLOCK3_ADDR = 19;
        /// <summary>
        /// Address in the memory area of the BYTE containing the fourth block of the gateway IP address.
        /// </summary>
        protected const int VIDEO_GATEWAYIPADDRESS_BLOCK4_ADDR = 20;

        /// <summary>
        /// Address in the memory area of the BYTE containing the maximum number of cameras.
        /// </summary>
        protected const int VIDEO_MAXIMUMCONFIGURABLECAMERAS_ADDR = 24;
        /// <summary>
        /// Address in the memory area of the BYTE containing the configurated number of cameras.
        /// </summary>
        protected const int VIDEO_CONFIGURATEDCAMERASNUMBER_ADDR = 28;

        /// <summary>
        /// Address in the memory area of the BYTE containing the cameras discovery method.
        /// </summary>
        protected const int VIDEO_CAMERASDISCOVERYMETHOD_ADDR = 29;

        /// <summary>
        /// Address in the memory area of the BYTE containing the UPnP IGD profile.
        /// </summary>
        protected const int VIDEO_UPNPIGDPROFILE_ADDR = 30;
        /// <summary>
        /// Memory area byte position for UPnP port.
        /// </summary>
        protected const int VIDEO_UPNPPORT_START = 31;
        /// <summary>
        /// BYTE count for UPnP port from <see cref="VIDEO_UPNPPORT_START"/>.
        /// </summary>
        protected const int VIDEO_UPNPPORT_LENGTH = 2;
        /// <summary>
        /// Memory area byte position for UPnP URL.
        /// </summary>
        protected const int VIDEO_UPNPURL_START = 33;
        /// <summary>
        /// Maximum length of ASCII string for UPnP URL.
        /// </summary>
        protected const int VIDEO_UPNPURL_LENGTH = 128;

        /// <summary>
        /// Address in the memory area of the first BYTE of associated cameras for detectors.
        /// </summary>
        protected const int VIDEO_DETECTORASSOCIATEDCAMERAS_START = 161;
        /// <summary>
        /// BYTE count to contain the camera associated with a detector.
        /// </summary>
        protected const int VIDEO_DETECTORASSOCIATEDCAMERAS_LENGTH = 2;
        /// <summary>
        /// Absolute BYTE position for the first camera number.
        /// </summary>
        protected const int VIDEO_DETECTORASSOCIATEDCAMERAS_CAMERA1_GAP = 0;
        /// <summary>
        /// Absolute BYTE position for the second camera number.
        /// </summary>
        protected const int VIDEO_DETECTORASSOCIATEDCAMERAS_CAMERA2_GAP = 1;
        /// <summary>
        /// Maximum number of detectors whose cameras can be defined (81 : corresponding to the maximum number of detectors as defined in the memory area).
        /// </summary>
        protected const int VIDEO_DETECTORASSOCIATEDCAMERAS_DETECTORS_MAXNUMBER = 81;

        /// <summary>
        /// Address in the memory area of the BYTE containing the association type for the module's input system 1 (ArmedSystem1).
        /// </summary>
        protected const int VIDEO_ARMEDSYSTEM1_ASSOCIATIONTYPE_ADDR = 323;
        /// <summary>
        /// Address in the memory area of the BYTE containing the associated zones for the module's input system 1 (ArmedSystem1).
        /// </summary>
        protected const int VIDEO_ARMEDSYSTEM1_ASSOCIATEDZONES_ADDR = 324;
        /// <summary>
        /// Address in the memory area of the BYTE containing the camera device index on association for the module's input system 1 (ArmedSystem1).
        /// </summary>
        protected const int VIDEO_ARMEDSYSTEM1_CAMERADEVICEINDEX_ADDR = 325;

        /// <summary>
        /// Address in the memory area of the BYTE containing the association type for the module's input system 2 (ArmedSystem2).
        /// </summary>
        protected const int VIDEO_ARMEDSYSTEM2_ASSOCIATIONTYPE_ADDR = 326;
        /// <summary>
        /// Address in the memory area of the BYTE containing the associated zones for the module's input system 2 (ArmedSystem2).
        /// </summary>
        protected const int VIDEO_ARMEDSYSTEM2_ASSOCIATEDZONES_ADDR = 327;
        /// <summary>
        /// Address in the memory area of the BYTE containing the camera device index on association for the module's input system 2 (ArmedSystem2).
        /// </summary>
        protected const int VIDEO_ARMEDSYSTEM2_CAMERADEVICEINDEX_ADDR = 328;
        /// <summary>
        /// Address in the memory area of the BYTE containing the dis-association type for the module's input system 1 (StoppedSystem1).
        /// </summary>
        protected const int VIDEO_STOPPEDSYSTEM1_ASSOCIATIONTYPE_ADDR = 329;
        /// <summary>
        /// Address in the memory area of the BYTE containing the associated zones for the module's input system 1 (StoppedSystem1).
        /// </summary>
        protected const int VIDEO_STOPPEDSYSTEM1_ASSOCIATEDZONES_ADDR = 330;
        /// <summary>
        /// Address in the memory area of the BYTE containing the camera device index on association for the module's input system 1 (StoppedSystem1).
        /// </summary>
        protected const int VIDEO_STOPPEDSYSTEM1_CAMERADEVICEINDEX_ADDR = 331;

        /// <summary>
        /// Address in the memory area of the BYTE containing the dis-association type for the module's input system 2 (StoppedSystem2).
        /// </summary>
        protected const int VIDEO_STOPPEDSYSTEM2_ASSOCIATIONTYPE_ADDR = 332;
        /// <summary>
        /// Address in the memory area of the BYTE containing the associated zones for the module's input system 2 (StoppedSystem2).
        /// </summary>
        protected const int VIDEO_STOPPEDSYSTEM2_ASSOCIATEDZONES_ADDR = 333;
        /// <summary>
        /// Address in the memory area of the BYTE containing the camera device index on association for the module's input system 2 (StoppedSystem2).
        /// </summary>
        protected const int VIDEO_STOPPEDSYSTEM2_CAMERADEVICEINDEX_ADDR = 334;

        /// <summary>
        /// Memory area byte position for cameras parameters.
        /// </summary>
        protected const int VIDEO_CAMERA_START = 335;
        /// <summary>
        /// Gets the BYTE count to contain the parameters of a camera.
        /// </summary>
        protected virtual int CameraLength
        {
            // Every per-camera offset in this class is multiplied by this value rather than the
            // constant, so a subclass that returns a longer block moves all cameras after the
            // first without changing the field gaps.
            get
            {
                return VIDEO_CAMERA_LENGTH;
            }
        }
        /// <summary>
        /// BYTE count to contain the parameters of a camera.
        /// </summary>
        protected const int VIDEO_CAMERA_LENGTH = 777;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera name.
        /// </summary>
        protected const int VIDEO_CAMERA_NAME_GAP = 0;
        /// <summary>
        /// Maximum length of ASCII string for a camera name.
        /// </summary>
        protected const int VIDEO_CAMERA_NAME_LENGTH = 64;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera authentication login.
        /// </summary>
        protected const int VIDEO_CAMERA_LOGIN_GAP = VIDEO_CAMERA_NAME_GAP + VIDEO_CAMERA_NAME_LENGTH;
        /// <summary>
        /// Maximum length of ASCII string for a camera authentication login.
        /// </summary>
        protected const int VIDEO_CAMERA_LOGIN_LENGTH = 64;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera authentication password.
        /// </summary>
        protected const int VIDEO_CAMERA_PASSWORD_GAP = VIDEO_CAMERA_LOGIN_GAP + VIDEO_CAMERA_LOGIN_LENGTH;
        /// <summary>
        /// Maximum length of ASCII string for a camera authentication password.
        /// </summary>
        protected const int VIDEO_CAMERA_PASSWORD_LENGTH = 64;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera manufacturer.
        /// </summary>
        protected const int VIDEO_CAMERA_MANUFACTURER_GAP = VIDEO_CAMERA_PASSWORD_GAP + VIDEO_CAMERA_PASSWORD_LENGTH;
        /// <summary>
        /// Maximum length of ASCII string for a camera manufacturer.
        /// </summary>
        protected const int VIDEO_CAMERA_MANUFACTURER_LENGTH = 64;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera reference.
        /// </summary>
        protected const int VIDEO_CAMERA_REFERENCE_GAP = VIDEO_CAMERA_MANUFACTURER_GAP + VIDEO_CAMERA_MANUFACTURER_LENGTH;
        /// <summary>
        /// Maximum length of ASCII string for a camera reference.
        /// </summary>
        protected const int VIDEO_CAMERA_REFERENCE_LENGTH = 64;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera UUID.
        /// </summary>
        protected const int VIDEO_CAMERA_UUID_GAP = VIDEO_CAMERA_REFERENCE_GAP + VIDEO_CAMERA_REFERENCE_LENGTH;
        /// <summary>
        /// Maximum length of ASCII string for a camera UUID.
        /// </summary>
        protected const int VIDEO_CAMERA_UUID_LENGTH = 64;
        /// <summary>
        /// ASCII bytes length of a hardware address.
        /// </summary>
        protected const int VIDEO_CAMERA_UUID_HARDWAREADDRESS_LENGTH = 6;
        /// <summary>
        /// Separator for hardware addresses in UUID.
        /// </summary>
        protected const char VIDEO_CAMERA_UUID_HARDWAREADDRESS_SEPARATOR = ':';

        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera first IP address BYTE.
        /// </summary>
        protected const int VIDEO_CAMERA_IPADDRESS_BLOCK1_GAP = VIDEO_CAMERA_UUID_GAP + VIDEO_CAMERA_UUID_LENGTH;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera second IP address BYTE.
        /// </summary>
        protected const int VIDEO_CAMERA_IPADDRESS_BLOCK2_GAP = 385;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera third IP address BYTE.
        /// </summary>
        protected const int VIDEO_CAMERA_IPADDRESS_BLOCK3_GAP = 386;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera fourth IP address BYTE.
        /// </summary>
        protected const int VIDEO_CAMERA_IPADDRESS_BLOCK4_GAP = 387;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera first BYTE containing the remote port to access the camera from the Internet.
        /// </summary>
        protected const int VIDEO_CAMERA_REMOTEPORT_START_GAP = 388;
        /// <summary>
        /// BYTE count to contain the remote port of the camera from the start.
        /// </summary>
        protected const int VIDEO_CAMERA_REMOTEPORT_LENGTH = 2;
        /// <summary>
        /// Base value of the remote port.
        /// </summary>
        protected const int VIDEO_CAMERA_REMOTEPORT_BASEVALUE = 1024;
        /// <summary>
        /// The maximum value allowed for the remote port.
        /// </summary>
        protected const int VIDEO_CAMERA_REMOTEPORT_MAXVALUE = 65535;
        /// <summary>
        /// The minimum value allowed for the remote port.
        /// </summary>
        protected const int VIDEO_CAMERA_REMOTEPORT_MINVALUE = 0;
        /// <summary>
        /// The value of the remote port in case of activated plug and play.
        /// </summary>
        protected const int VIDEO_CAMERA_REMOTEPORT_PLUGANDPLAY = 6001;

        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera still image streaming type BYTE.
        /// </summary>
        protected const int VIDEO_CAMERA_STILLIMAGESTREAMINGTYPE_GAP = 390;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera still image URL.
        /// </summary>
        protected const int VIDEO_CAMERA_STILLIMAGEURL_GAP = 391;
        /// <summary>
        /// Maximum length of ASCII string for camera still image URL.
        /// </summary>
        protected const int VIDEO_CAMERA_STILLIMAGEURL_LENGTH = 128;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera low-definition streaming type BYTE.
        /// </summary>
        protected const int VIDEO_CAMERA_LOWDEFINITIONSTREAMINGTYPE_GAP = 519;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera low-definition streaming URL.
        /// </summary>
        protected const int VIDEO_CAMERA_LOWDEFINITIONSTREAMINGURL_GAP = 520;
        /// <summary>
        /// Maximum length of ASCII string for camera low-definition streaming URL.
        /// </summary>
        protected const int VIDEO_CAMERA_LOWDEFINITIONSTREAMINGURL_LENGTH = 128;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera high-definition streaming type BYTE.
        /// </summary>
        protected const int VIDEO_CAMERA_HIGHDEFINITIONSTREAMINGTYPE_GAP = 648;
        /// <summary>
        /// Absolute position (from original position determined by <see cref="VIDEO_CAMERA_START"/>) for a camera high-definition streaming URL.
        /// </summary>
        protected const int VIDEO_CAMERA_HIGHDEFINITIONSTREAMINGURL_GAP = 649;
        /// <summary>
        /// Maximum length of ASCII string for camera high-definition streaming URL.
        /// </summary>
        protected const int VIDEO_CAMERA_HIGHDEFINITIONSTREAMINGURL_LENGTH = 128;

        // Useful variables
        /// <summary>
        /// System objects.
        /// </summary>
        protected IList<PlugCamera> m_PlugCameras;

        #region VideoMode

        /// <summary>
        /// Gets or sets the video mode for the plug.
        /// </summary>
        public AlarmSystemVideoMode VideoMode
        {
            get
            {
                // The byte at 16 is cast straight to the enumeration. A stored value with no named
                // member still comes back as that number.
                return GetByteAsEnum<AlarmSystemVideoMode>(VIDEO_VIDEOMODE_ADDR);
            }
            set
            {
                SetByte(VIDEO_VIDEOMODE_ADDR, (byte)value);
            }
        }

        #endregion

        #region GatewayIpAddress

        /// <summary>
        /// Gets or sets the gateway IP address for the plug.
        /// </summary>
        public PlugNetworkAddress GatewayIpAddress
        {
            get
            {
                // The four gateway blocks are consecutive bytes 17 to 20, with block 1 at 17 as
                // the first part of the address.
                byte block4 = GetByte(VIDEO_GATEWAYIPADDRESS_BLOCK4_ADDR);
                byte block3 = GetByte(VIDEO_GATEWAYIPADDRESS_BLOCK3_ADDR);
                byte block2 = GetByte(VIDEO_GATEWAYIPADDRESS_BLOCK2_ADDR);
                byte block1 = GetByte(VIDEO_GATEWAYIPADDRESS_BLOCK1_ADDR);
                return new PlugNetworkAddress(block1, block2, block3, block4);
            }
            set
            {
                // Each block goes to its own byte, 17 to 20. The byte at 21 and the bytes up to 23
                // are not touched.
                SetByte(VIDEO_GATEWAYIPADDRESS_BLOCK4_ADDR, value.Block4);
                SetByte(VIDEO_GATEWAYIPADDRESS_BLOCK3_ADDR, value.Block3);
                SetByte(VIDEO_GATEWAYIPADDRESS_BLOCK2_ADDR, value.Block2);
                SetByte(VIDEO_GATEWAYIPADDRESS_BLOCK1_ADDR, value.Block1);
            }
        }

        #endregion

        #region Cameras

        /// <summary>
        /// Gets the maximum number of cameras for the plug.
        /// </summary>
        public byte MaximumConfigurableCameras
        {
            get
            {
                // This is read-only here. It bounds AccomodateMemoryAreaLengthForCameras and the
                // check in GetPlugCameras.
                return GetByte(VIDEO_MAXIMUMCONFIGURABLECAMERAS_ADDR);
            }
        }

        /// <summary>
        /// Gets or sets the current number of cameras configured on the plug.
        /// </summary>
        public byte ConfiguratedCamerasNumber
        {
            get
            {
                return GetByte(VIDEO_CONFIGURATEDCAMERASNUMBER_ADDR);
            }
            private set
            {
                // The count is only written through SetPlugCameras, which keeps it equal to the
                // number of camera blocks written.
                SetByte(VIDEO_CONFIGURATEDCAMERASNUMBER_ADDR, value);
            }
        }

        /// <summary>
        /// Gets the method of discovery of cameras.
        /// <para>0 - Braroren Security camera discovery method.</para>
        /// <para>1 - Manual camera discovery method.</para>
        /// </summary>
        public byte CamerasDiscoveryMethod
        {
            get
            {
                return GetByte(VIDEO_CAMERASDISCOVERYMETHOD_ADDR);
            }
        }

        #endregion

        #region UpNP IGD

        /// <summary>
        /// Gets or sets the UpNP IGD profile.
        /// </summary>
        public UpnpIgdProfile UpnpIgdProfile
        {
            get
            {
                return GetByteAsEnum<UpnpIgdProfile>(VIDEO_UPNPIGDPROFILE_ADDR);
            }
            set
            {
                SetByte(VIDEO_UPNPIGDPROFILE_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets the UpNP IGD port.
        /// </summary>
        public int UpnpPort
        {
            get
            {
                // The port takes two bytes, 31 and 32, just before the URL that starts at 33.
                return GetNumberFromBytes(VIDEO_UPNPPORT_START, VIDEO_UPNPPORT_LENGTH);
            }
            set
            {
                // A value needing more than two bytes does not fit in this field.
                SetBytesFromNumber(VIDEO_UPNPPORT_START, VIDEO_UPNPPORT_LENGTH, value);
            }
        }

        /// <summary>
        /// Gets or sets the UpNP IGD URL.
        /// </summary>
        public string UpnpUrl
        {
            get
            {
                // The URL takes 128 bytes, from 33 to 160, and ends right before the detector
                // association table at 161.
                return GetString(VIDEO_UPNPURL_START, VIDEO_UPNPURL_LENGTH);
            }
            set
            {
                SetString(VIDEO_UPNPURL_START, value, VIDEO_UPNPURL_LENGTH);
            }
        }

        /// <summary>
        /// Gets the maximum length of a UpNP IGD URL.
        /// </summary>
        public static int UpnpUrlMaxLength
        {
            get
            {
                return VIDEO_UPNPURL_LENGTH;
            }
        }

        #endregion

        #region Associations

        /// <summary>
        /// Gets or sets the camera on association parameters for the module's input system 1 (ArmedSystem1).
        /// </summary>
        public PlugCameraOnAssociation ArmedSystem1
        {
            get
            {
                // Each input's settings are three consecutive bytes: type, zones, camera index.
                // ArmedSystem1 uses 323 to 325, and the four groups fill 323 to 334, ending just
                // before the first camera block at 335.
                PlugCameraOnAssociationType associationType = GetByteAsEnum<PlugCameraOnAssociationType>(VIDEO_ARMEDSYSTEM1_ASSOCIATIONTYPE_ADDR);
                // The zones byte is wrapped as a bit container, so each bit stands for one zone.
                BinaryZoneContainer associatedZones = new BinaryZoneContainer(GetByte(VIDEO_ARMEDSYSTEM1_ASSOCIATEDZONES_ADDR));
                byte cameraDeviceIndex = GetByte(VIDEO_ARMEDSYSTEM1_CAMERADEVICEINDEX_ADDR);
                return new PlugCameraOnAssociation(associationType, associatedZones, cameraDeviceIndex);
            }
            set
            {
                // The three bytes are written in place with no check linking the camera index to
                // the configured cameras.
                SetByte(VIDEO_ARMEDSYSTEM1_ASSOCIATIONTYPE_ADDR, (byte)value.OnAssociationType);
                SetByte(VIDEO_ARMEDSYSTEM1_ASSOCIATEDZONES_ADDR, value.AssociatedZones.Content);
                SetByte(VIDEO_ARMEDSYSTEM1_CAMERADEVICEINDEX_ADDR, value.CameraDeviceIndex);
            }
        }

        /// <summary>
        /// Gets or sets the camera on association parameters for the module's input system 2 (ArmedSystem2).
        /// </summary>
        public PlugCameraOnAssociation ArmedSystem2
        {
            get
            {
                PlugCameraOnAssociationType associationType = GetByteAsEnum<PlugCameraOnAssociationType>(VIDEO_ARMEDSYSTEM2_ASSOCIATIONTYPE_ADDR);
                BinaryZoneContainer associatedZones = new BinaryZoneContainer(GetByte(VIDEO_ARMEDSYSTEM2_ASSOCIATEDZONES_ADDR));
                byte cameraDeviceIndex = GetByte(VIDEO_ARMEDSYSTEM2_CAMERADEVICEINDEX_ADDR);
                return new PlugCameraOnAssociation(associationType, associatedZones, cameraDeviceIndex);
            }
            set
            {
                SetByte(VIDEO_ARMEDSYSTEM2_ASSOCIATIONTYPE_ADDR, (byte)value.OnAssociationType);
                SetByte(VIDEO_ARMEDSYSTEM2_ASSOCIATEDZONES_ADDR, value.AssociatedZones.Content);
                SetByte(VIDEO_ARMEDSYSTEM2_CAMERADEVICEINDEX_ADDR, value.CameraDeviceIndex);
            }
        }

        /// <summary>
        /// Gets or sets the camera off association parameters for the module's input system 1 (StoppedSystem1).
        /// </summary>
        public PlugCameraOffAssociation StoppedSystem1
        {
            get
            {
                // Stop settings use the off-association enumeration, but the byte layout is the
                // same as for arming.
                PlugCameraOffAssociationType offAssociationType = GetByteAsEnum<PlugCameraOffAssociationType>(VIDEO_STOPPEDSYSTEM1_ASSOCIATIONTYPE_ADDR);
                BinaryZoneContainer associatedZones = new BinaryZoneContainer(GetByte(VIDEO_STOPPEDSYSTEM1_ASSOCIATEDZONES_ADDR));
                byte cameraDeviceIndex = GetByte(VIDEO_STOPPEDSYSTEM1_CAMERADEVICEINDEX_ADDR);
                return new PlugCameraOffAssociation(offAssociationType, associatedZones, cameraDeviceIndex);
            }
            set
            {
                SetByte(VIDEO_STOPPEDSYSTEM1_ASSOCIATIONTYPE_ADDR, (byte)value.OffAssociationType);
                SetByte(VIDEO_STOPPEDSYSTEM1_ASSOCIATEDZONES_ADDR, value.AssociatedZones.Content);
                SetByte(VIDEO_STOPPEDSYSTEM1_CAMERADEVICEINDEX_ADDR, value.CameraDeviceIndex);
            }
        }

        /// <summary>
        /// Gets or sets the camera off association parameters for the module's input system 2 (StoppedSystem2).
        /// </summary>
        public PlugCameraOffAssociation StoppedSystem2
        {
            get
            {
                PlugCameraOffAssociationType offAssociationType = GetByteAsEnum<PlugCameraOffAssociationType>(VIDEO_STOPPEDSYSTEM2_ASSOCIATIONTYPE_ADDR);
                BinaryZoneContainer associatedZones = new BinaryZoneContainer(GetByte(VIDEO_STOPPEDSYSTEM2_ASSOCIATEDZONES_ADDR));
                byte cameraDeviceIndex = GetByte(VIDEO_STOPPEDSYSTEM2_CAMERADEVICEINDEX_ADDR);
                return new PlugCameraOffAssociation(offAssociationType, associatedZones, cameraDeviceIndex);
            }
            set
            {
                SetByte(VIDEO_STOPPEDSYSTEM2_ASSOCIATIONTYPE_ADDR, (byte)value.OffAssociationType);
                SetByte(VIDEO_STOPPEDSYSTEM2_ASSOCIATEDZONES_ADDR, value.AssociatedZones.Content);
                SetByte(VIDEO_STOPPEDSYSTEM2_CAMERADEVICEINDEX_ADDR, value.CameraDeviceIndex);
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Constructor : create a management user video parameters plug by a binary content.
        /// </summary>
        /// <param name="content">The binary content of the memory area.</param>
        public MemoryAreaPlugUserParametersVideo005Bo(byte[] content)
            : base(content)
		{
		}

        /// <summary>
        /// Constructor : create a management user video parameters plug by a memory area.
        /// </summary>
        /// <param name="memoryArea">The Memory area.</param>
        public MemoryAreaPlugUserParametersVideo005Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
		{
		}

        /// <summary>
        /// Constructor : create a management user video parameters plug by a parameters set.
        /// </summary>
        public MemoryAreaPlugUserParametersVideo005Bo(IDictionary<string, Object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion

        #region Accomodate

        /// <summary>
        /// Accomodate the memory area with a new number of cameras to manage.
        /// </summary>
        /// <param name="newCamerasNumber">The new number of cameras.</param>
        public void AccomodateMemoryAreaLengthForCameras(int newCamerasNumber)
        {
            // Out-of-range counts (negative, or above the device's maximum) are ignored and the
            // area length is left unchanged, with no exception.
            if (newCamerasNumber >= 0 && newCamerasNumber <= MaximumConfigurableCameras)
            {
                // The area ends right after the last camera block. For example, 4 cameras give 335
                // + 4 * 777 = 3443 bytes, and 0 cameras cut the area back to the fixed header
                // ending at 335.
                int length = VIDEO_CAMERA_START + newCamerasNumber * CameraLength;
                SetNewMemoryAreaLength(length);
            }
        }

        #endregion

        #region VideoMode

        /// <summary>
        /// Determines whether a specified video mode is a plug and play mode.
        /// </summary>
        /// <returns></returns>
        public bool IsVideoModePlugAndPlay(AlarmSystemVideoMode videoMode)
        {
            // Only these two modes count as plug and play. Every other mode, including values not
            // named in the enumeration, gives false.
            return
                (
                    (videoMode == AlarmSystemVideoMode.RecordingLowDefinitionVideo) ||
                    (videoMode == AlarmSystemVideoMode.SignalingOnIPWithHttpUpload)
                );
        }

        /// <summary>
        /// Determines whether the current video mode of the plug is a plug and play mode.
        /// </summary>
        /// <returns></returns>
        public bool IsVideoModePlugAndPlay()
        {
            // This reads the mode byte at address 16 on each call.
            return IsVideoModePlugAndPlay(VideoMode);
        }

        #endregion
        #region DetectorAssociatedCameras

        /// <summary>
        /// Gets the cameras numbers for a specified detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">The connected detector index in system.</param>
        /// <returns>A Tuple with :
        /// Item 1 : The first associated camera number.
        /// Item 2 : The second associated camera number.
        ///</returns>
        public Tuple<byte, byte> GetDetectorAssociatedCameras(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetDetectorAssociatedCameras called.");
            }

            // Each detector has two bytes from 161: detector index 0 uses 161 and 162, index 80
            // uses 321 and 322. That is the last pair before the arming settings at 323. The index
            // is not range-checked here.
            byte firstCameraNumber = GetByte(VIDEO_DETECTORASSOCIATEDCAMERAS_START + connectedDetectorIndex * VIDEO_DETECTORASSOCIATEDCAMERAS_LENGTH + VIDEO_DETECTORASSOCIATEDCAMERAS_CAMERA1_GAP);
            byte secondCameraNumber = GetByte(VIDEO_DETECTORASSOCIATEDCAMERAS_START + connectedDetectorIndex * VIDEO_DETECTORASSOCIATEDCAMERAS_LENGTH + VIDEO_DETECTORASSOCIATEDCAMERAS_CAMERA2_GAP);

            return new Tuple<byte, byte>(firstCameraNumber, secondCameraNumber);
        }

        /// <summary>
        /// Sets the cameras numbers for a specified detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">The connected detector index in system.</param>
        /// <param name="firstCameraNumber">The first associated camera number. <br />
        /// To specify for a detector only one associated camera, please provide <paramref name="firstCameraNumber"/> to 0, and <paramref name="secondCameraNumber"/> to the valid camera number.</param>
        /// <param name="secondCameraNumber">The second associated camera number. <br />
        /// To specify for a detector only one associated camera, provide <paramref name="secondCameraNumber"/> to 0. </param>
        public void SetDetectorAssociatedCameras(int connectedDetectorIndex, int firstCameraNumber, int secondCameraNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetDetectorAssociatedCameras called.");
            }

            // The values are cast to byte without checks, so camera numbers above 255 wrap. Camera
            // numbers are 1-based, and 0 in a slot means no camera.
            SetByte(VIDEO_DETECTORASSOCIATEDCAMERAS_START + connectedDetectorIndex * VIDEO_DETECTORASSOCIATEDCAMERAS_LENGTH + VIDEO_DETECTORASSOCIATEDCAMERAS_CAMERA1_GAP, (byte)firstCameraNumber);
            SetByte(VIDEO_DETECTORASSOCIATEDCAMERAS_START + connectedDetectorIndex * VIDEO_DETECTORASSOCIATEDCAMERAS_LENGTH + VIDEO_DETECTORASSOCIATEDCAMERAS_CAMERA2_GAP, (byte)secondCameraNumber);
        }

        /// <summary>
        /// Gets the list of detectors numbers associated with a specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The connected camera index in system.</param>
        /// <returns>
        /// A IList of byte, containing the detector numbers.
        /// </returns>
        public IList<byte> GetCameraAssociatedDetectors(int connectedCameraIndex)
        {
            IList<byte> associatedDetectors = new List<byte>();
            // Stored camera numbers are 1-based while the index is 0-based, so index 0 is searched
            // as number 1. A slot holding 0 therefore never matches.
            byte connectedCameraNumber = (byte)(connectedCameraIndex + 1);

            // All 81 detector slots are scanned whatever the number of configured cameras. Each
            // call also emits the Info log of GetDetectorAssociatedCameras.
            for (int i = 0; i < VIDEO_DETECTORASSOCIATEDCAMERAS_DETECTORS_MAXNUMBER; i++)
            {
                Tuple<byte, byte> associatedCameras = GetDetectorAssociatedCameras(i);
                // A detector is added once even when both of its slots hold this camera.
                if (connectedCameraNumber == associatedCameras.Item1 || connectedCameraNumber == associatedCameras.Item2)
                {
                    // The result holds 1-based detector numbers. Slot 0 is reported as detector 1.
                    byte detectorNumber = (byte)(i + 1);
                    associatedDetectors.Add(detectorNumber);
                }
            }

            return associatedDetectors;
        }

        #endregion

        #region Cameras getters and setters

        #region Name

        /// <summary>
        /// Gets the name for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The name.</returns>
        public string GetNameCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameCamera called.");
            }

            // The name is the first field of the camera block, so its gap of 0 is left out. Camera
            // 0 starts at 335, camera 1 at 335 + 777 = 1112.
            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength;
            string name = GetString(position, VIDEO_CAMERA_NAME_LENGTH);

            return name;
        }

        /// <summary>
        /// Sets the name for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="name">The new name.</param>
        public void SetNameCamera(int connectedCameraIndex, string name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameCamera called.");
            }

            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength;
            SetString(position, name, VIDEO_CAMERA_NAME_LENGTH);
            // Changing a name clears the cached camera list, so the next GetPlugCameras rebuilds
            // it from memory.
            m_PlugCameras = null;
        }

        /// <summary>
        /// Gets the maximum length of a camera name.
        /// </summary>
        public static int NameCameraMaxLength
        {
            get
            {
                return VIDEO_CAMERA_NAME_LENGTH;
            }
        }

        #endregion
        #region Login

        /// <summary>
        /// Gets the login for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The login.</returns>
        public string GetLoginCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetLoginCamera called.");
            }

            // The login starts 64 bytes into the block, right after the name. For camera 1 that is
            // 1112 + 64 = 1176.
            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_LOGIN_GAP;
            string login = GetString(position, VIDEO_CAMERA_LOGIN_LENGTH);

            return login;
        }

        /// <summary>
        /// Sets the login for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="login">The new login.</param>
        public void SetLoginCamera(int connectedCameraIndex, string login)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetLoginCamera called.");
            }

            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_LOGIN_GAP;
            SetString(position, login, VIDEO_CAMERA_LOGIN_LENGTH);
            m_PlugCameras = null;
        }

        /// <summary>
        /// Gets the maximum length of a camera login.
        /// </summary>
        public static int LoginCameraMaxLength
        {
            get
            {
                return VIDEO_CAMERA_LOGIN_LENGTH;
            }
        }

        #endregion
        #region Password

        /// <summary>
        /// Gets the password for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The password.</returns>
        public string GetPasswordCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetPasswordCamera called.");
            }

            // The password starts 128 bytes into the block, after name and login.
            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_PASSWORD_GAP;
            string password = GetString(position, VIDEO_CAMERA_PASSWORD_LENGTH);

            return password;
        }

        /// <summary>
        /// Sets the password for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="password">The new password.</param>
        public void SetPasswordCamera(int connectedCameraIndex, string password)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetPasswordCamera called.");
            }

            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_PASSWORD_GAP;
            SetString(position, password, VIDEO_CAMERA_PASSWORD_LENGTH);
            m_PlugCameras = null;
        }

        /// <summary>
        /// Gets the maximum length of a camera password.
        /// </summary>
        public static int PasswordCameraMaxLength
        {
            get
            {
                return VIDEO_CAMERA_PASSWORD_LENGTH;
            }
        }

        #endregion
        #region Manufacturer

        /// <summary>
        /// Gets the manufacturer for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The manufacturer.</returns>
        public string GetManufacturerCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetManufacturerCamera called.");
            }

            // The manufacturer starts 192 bytes into the block.
            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_MANUFACTURER_GAP;
            string manufacturer = GetString(position, VIDEO_CAMERA_MANUFACTURER_LENGTH);

            return manufacturer;
        }

        /// <summary>
        /// Sets the manufacturer for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="manufacturer">The new manufacturer.</param>
        public void SetManufacturerCamera(int connectedCameraIndex, string manufacturer)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetManufacturerCamera called.");
            }

            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_MANUFACTURER_GAP;
            SetString(position, manufacturer, VIDEO_CAMERA_MANUFACTURER_LENGTH);
            m_PlugCameras = null;
        }

        /// <summary>
        /// Gets the maximum length of a camera manufacturer.
        /// </summary>
        public static int ManufacturerCameraMaxLength
        {
            get
            {
                return VIDEO_CAMERA_MANUFACTURER_LENGTH;
            }
        }

        #endregion
        #region Reference
        
        /// <summary>
        /// Gets the reference for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The reference.</returns>
        public string GetReferenceCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetReferenceCamera called.");
            }

            // The reference starts 256 bytes into the block.
            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_REFERENCE_GAP;
            string reference = GetString(position, VIDEO_CAMERA_REFERENCE_LENGTH);

            return reference;
        }

        /// <summary>
        /// Sets the reference for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="reference">The new reference.</param>
        public void SetReferenceCamera(int connectedCameraIndex, string reference)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetReferenceCamera called.");
            }

            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_REFERENCE_GAP;
            SetString(position, reference, VIDEO_CAMERA_REFERENCE_LENGTH);
            m_PlugCameras = null;
        }

        /// <summary>
        /// Gets the maximum length of a camera reference.
        /// </summary>
        public static int ReferenceCameraMaxLength
        {
            get
            {
                return VIDEO_CAMERA_REFERENCE_LENGTH;
            }
        }

        #endregion
        #region Uuid

        /// <summary>
        /// Gets the UUID for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The UUID.</returns>
        public string GetUuidCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetUuidCamera called.");
            }

            // The UUID starts 320 bytes into the block. It is read through the hardware-address
            // helper with groups of 6 and ':' as separator, not as a plain string.
            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_UUID_GAP;
            string uuid = GetStringAsHardwareAddresses(position, VIDEO_CAMERA_UUID_HARDWAREADDRESS_LENGTH, VIDEO_CAMERA_UUID_LENGTH, VIDEO_CAMERA_UUID_HARDWAREADDRESS_SEPARATOR);

            return uuid;
        }

        /// <summary>
        /// Sets the UUID for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="uuid">The new UUID.</param>
        public void SetUuidCamera(int connectedCameraIndex, string uuid)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetUuidCamera called.");
            }

            // This goes through the same hardware-address helper as the getter, so the UUID text
            // must use ':' as separator to round-trip.
            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_UUID_GAP;
            SetStringFromHardwareAddresses(position, VIDEO_CAMERA_UUID_HARDWAREADDRESS_LENGTH, uuid, VIDEO_CAMERA_UUID_LENGTH, VIDEO_CAMERA_UUID_HARDWAREADDRESS_SEPARATOR);
            m_PlugCameras = null;
        }

        /// <summary>
        /// Gets the maximum length of a camera UUID.
        /// </summary>
        public static int UuidCameraMaxLength
        {
            get
            {
                return VIDEO_CAMERA_UUID_LENGTH;
            }
        }

        #endregion
        #region IpAddress

        /// <summary>
        /// Gets the IP address for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The IP address.</returns>
        public PlugNetworkAddress GetIpAddressCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetIpAddressCamera called.");
            }

            // The address bytes follow the UUID: block 1 at 320 + 64 = 384, then 385, 386 and 387,
            // all relative to the camera block.
            byte block1 = GetByte(VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_IPADDRESS_BLOCK1_GAP);
            byte block2 = GetByte(VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_IPADDRESS_BLOCK2_GAP);
            byte block3 = GetByte(VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_IPADDRESS_BLOCK3_GAP);
            byte block4 = GetByte(VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_IPADDRESS_BLOCK4_GAP);

            return new PlugNetworkAddress(block1, block2, block3, block4);
        }

        /// <summary>
        /// Sets the IP address for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="ipAddress">The new IP address.</param>
        public void SetIpAddressCamera(int connectedCameraIndex, PlugNetworkAddress ipAddress)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetIpAddressCamera called.");
            }

            // The four blocks are written to consecutive bytes 384 to 387 of the camera block.
            // Nothing here checks that the index lies within the configured cameras.
            SetByte(VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_IPADDRESS_BLOCK1_GAP, ipAddress.Block1);
            SetByte(VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_IPADDRESS_BLOCK2_GAP, ipAddress.Block2);
            SetByte(VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_IPADDRESS_BLOCK3_GAP, ipAddress.Block3);
            SetByte(VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_IPADDRESS_BLOCK4_GAP, ipAddress.Block4);
            m_PlugCameras = null;
        }

        #endregion
        #region RemotePort

        /// <summary>
        /// Gets the remote port for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The remote port.</returns>
        public int GetRemotePortCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetRemotePortCamera called.");
            }

            // The port takes two bytes at 388 and 389 of the camera block. For camera 0 that is
            // absolute bytes 723 and 724.
            int startPosition = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_REMOTEPORT_START_GAP;
            int remotePort = GetNumberFromBytes(startPosition, VIDEO_CAMERA_REMOTEPORT_LENGTH);
            // The stored value is checked against 0 to 65535 after reading. The start position is
            // passed so the helper can report where the value sits.
            AssertValueIsBetweenBounds(startPosition, VIDEO_CAMERA_REMOTEPORT_MAXVALUE, VIDEO_CAMERA_REMOTEPORT_MINVALUE, remotePort);

            return remotePort;
        }

        /// <summary>
        /// Sets the remote port for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="remotePort">The remote port.</param>
        public void SetRemotePortCamera(int connectedCameraIndex, int remotePort)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetRemotePortCamera called.");
            }
            
            int startPosition = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_REMOTEPORT_START_GAP;
            // The range check comes before the write, so an out-of-range port is rejected before
            // any byte of the area is changed.
            AssertValueIsBetweenBounds(startPosition, VIDEO_CAMERA_REMOTEPORT_MAXVALUE, VIDEO_CAMERA_REMOTEPORT_MINVALUE, remotePort);
            SetBytesFromNumber(startPosition, VIDEO_CAMERA_REMOTEPORT_LENGTH, remotePort);
            m_PlugCameras = null;
        }

        /// <summary>
        /// Gets the minimum allowed value for remote port.
        /// </summary>
        public static int RemotePortCameraMinValue
        {
            get
            {
                return VIDEO_CAMERA_REMOTEPORT_MINVALUE;
            }
        }

        /// <summary>
        /// Gets the maximum allowed value for remote port.
        /// </summary>
        public static int RemotePortCameraMaxValue
        {
            get
            {
                return VIDEO_CAMERA_REMOTEPORT_MAXVALUE;
            }
        }

        /// <summary>
        /// Gets the remote port base value.
        /// </summary>
        public static int RemotePortBaseValue
        {
            get
            {
                return VIDEO_CAMERA_REMOTEPORT_BASEVALUE;
            }
        }

        /// <summary>
        /// Gets the value of the remote port in case of activated plug and play.
        /// </summary>
        public static int RemotePortPlugAndPlayValue
        {
            get
            {
                return VIDEO_CAMERA_REMOTEPORT_PLUGANDPLAY;
            }
        }

        #endregion
        #region StillImageRetrieval

        /// <summary>
        /// Gets the still image URL for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The still image URL.</returns>
        public string GetStillImageUrlCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetStillImageUrlCamera called.");
            }

            // The still image URL is 128 bytes at 391, after the one type byte at 390. It ends at
            // 518, just before the low-definition type byte at 519.
            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_STILLIMAGEURL_GAP;
            string stillImageUrl = GetString(position, VIDEO_CAMERA_STILLIMAGEURL_LENGTH);

            return stillImageUrl;
        }

        /// <summary>
        /// Sets the still image URL for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="stillImageUrl">The new still image URL.</param>
        public void SetStillImageUrlCamera(int connectedCameraIndex, string stillImageUrl)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetStillImageUrlCamera called.");
            }

            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_STILLIMAGEURL_GAP;
            SetString(position, stillImageUrl, VIDEO_CAMERA_STILLIMAGEURL_LENGTH);
            m_PlugCameras = null;
        }

        /// <summary>
        /// Gets the maximum length of a camera still image URL.
        /// </summary>
        public static int StillImageUrlCameraMaxLength
        {
            get
            {
                return VIDEO_CAMERA_STILLIMAGEURL_LENGTH;
            }
        }

        /// <summary>
        /// Gets the still image streaming type for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The still image streaming type.</returns>
        public byte GetStillImageStreamingTypeCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetStillImageStreamingTypeCamera called.");
            }

            // The type byte sits at 390, directly between the remote port (388 to 389) and the
            // still image URL.
            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_STILLIMAGESTREAMINGTYPE_GAP;
            byte stillImageStreamingType = GetByte(position);

            return stillImageStreamingType;
        }

        /// <summary>
        /// Sets the still image streaming type for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="stillImageStreamingType">The new still image streaming type.</param>
        public void SetStillImageStreamingTypeCamera(int connectedCameraIndex, byte stillImageStreamingType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetStillImageStreamingTypeCamera called.");
            }

            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_STILLIMAGESTREAMINGTYPE_GAP;
            SetByte(position, stillImageStreamingType);
            m_PlugCameras = null;
        }

        #endregion
        #region HighDefinitionStreaming

        /// <summary>
        /// Gets the high-definition streaming URL for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The high-definition streaming URL.</returns>
        public string GetHighDefinitionStreamingUrlCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetHighDefinitionStreamingUrlCamera called.");
            }

            // The high-definition URL is 128 bytes at 649. It ends at 776, the last byte of a
            // 777-byte camera block.
            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_HIGHDEFINITIONSTREAMINGURL_GAP;
            string highDefinitionStreamingUrl = GetString(position, VIDEO_CAMERA_HIGHDEFINITIONSTREAMINGURL_LENGTH);

            return highDefinitionStreamingUrl;
        }

        /// <summary>
        /// Sets the high-definition streaming URL for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="highDefinitionStreamingUrl">The new high-definition streaming URL.</param>
        public void SetHighDefinitionStreamingUrlCamera(int connectedCameraIndex, string highDefinitionStreamingUrl)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetHighDefinitionStreamingUrlCamera called.");
            }

            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_HIGHDEFINITIONSTREAMINGURL_GAP;
            SetString(position, highDefinitionStreamingUrl, VIDEO_CAMERA_HIGHDEFINITIONSTREAMINGURL_LENGTH);
            m_PlugCameras = null;
        }

        /// <summary>
        /// Gets the maximum length of a camera high-definition streaming URL.
        /// </summary>
        public static int HighDefinitionStreamingUrlCameraMaxLength
        {
            get
            {
                return VIDEO_CAMERA_HIGHDEFINITIONSTREAMINGURL_LENGTH;
            }
        }

        /// <summary>
        /// Gets the high-definition streaming type for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The high-definition streaming type.</returns>
        public byte GetHighDefinitionStreamingTypeCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetHighDefinitionStreamingTypeCamera called.");
            }

            // The high-definition type byte at 648 directly follows the low-definition URL (520 to
            // 647).
            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_HIGHDEFINITIONSTREAMINGTYPE_GAP;
            byte highDefinitionStreamingType = GetByte(position);

            return highDefinitionStreamingType;
        }

        /// <summary>
        /// Sets the high-definition streaming type for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="highDefinitionStreamingType">The new high-definition streaming type.</param>
        public void SetHighDefinitionStreamingTypeCamera(int connectedCameraIndex, byte highDefinitionStreamingType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetHighDefinitionStreamingTypeCamera called.");
            }

            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_HIGHDEFINITIONSTREAMINGTYPE_GAP;
            SetByte(position, highDefinitionStreamingType);
            m_PlugCameras = null;
        }

        #endregion
        #region LowDefinitionStreaming

        /// <summary>
        /// Gets the low-definition streaming URL for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The low-definition streaming URL.</returns>
        public string GetLowDefinitionStreamingUrlCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetLowDefinitionStreamingUrlCamera called.");
            }

            // The low-definition URL is 128 bytes at 520, right after its type byte at 519.
            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_LOWDEFINITIONSTREAMINGURL_GAP;
            string lowDefinitionStreamingUrl = GetString(position, VIDEO_CAMERA_LOWDEFINITIONSTREAMINGURL_LENGTH);

            return lowDefinitionStreamingUrl;
        }

        /// <summary>
        /// Sets the low-definition streaming URL for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="lowDefinitionStreamingUrl">The new low-definition streaming URL.</param>
        public void SetLowDefinitionStreamingUrlCamera(int connectedCameraIndex, string lowDefinitionStreamingUrl)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetLowDefinitionStreamingUrlCamera called.");
            }

            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_LOWDEFINITIONSTREAMINGURL_GAP;
            SetString(position, lowDefinitionStreamingUrl, VIDEO_CAMERA_LOWDEFINITIONSTREAMINGURL_LENGTH);
            m_PlugCameras = null;
        }

        /// <summary>
        /// Gets the maximum length of a camera low-definition streaming URL.
        /// </summary>
        public static int LowDefinitionStreamingUrlCameraMaxLength
        {
            get
            {
                return VIDEO_CAMERA_LOWDEFINITIONSTREAMINGURL_LENGTH;
            }
        }

        /// <summary>
        /// Gets the low-definition streaming type for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The low-definition streaming type.</returns>
        public byte GetLowDefinitionStreamingTypeCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetLowDefinitionStreamingTypeCamera called.");
            }

            // The low-definition type byte is at 519.
            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_LOWDEFINITIONSTREAMINGTYPE_GAP;
            byte lowDefinitionStreamingType = GetByte(position);

            return lowDefinitionStreamingType;
        }

        /// <summary>
        /// Sets the low-definition streaming type for specified camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="lowDefinitionStreamingType">The new low-definition streaming type.</param>
        public void SetLowDefinitionStreamingTypeCamera(int connectedCameraIndex, byte lowDefinitionStreamingType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetLowDefinitionStreamingTypeCamera called.");
            }

            int position = VIDEO_CAMERA_START + connectedCameraIndex * CameraLength + VIDEO_CAMERA_LOWDEFINITIONSTREAMINGTYPE_GAP;
            SetByte(position, lowDefinitionStreamingType);
            m_PlugCameras = null;
        }

        #endregion
        #region SerialNumber
        
        /// <summary>
        /// Gets the serial number for specified camera. Overridable by inheritants.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <returns>The serial number.</returns>
        public virtual string GetSerialNumberCamera(int connectedCameraIndex)
        {
            // This layout has no serial number field, so this returns an empty string. Subclasses
            // with such a field override this method and its setter.
            return String.Empty;
        }

        /// <summary>
        /// Sets the serial number for specified camera. Overridable by inheritants.
        /// </summary>
        /// <param name="connectedCameraIndex">The index of the camera in system.</param>
        /// <param name="serialNumber">The new serial number.</param>
        public virtual void SetSerialNumberCamera(int connectedCameraIndex, string serialNumber)
        {
        }
        #endregion

        #endregion

        #region System objects and search
        /// <summary>
        /// Gets the cameras.
        /// </summary>
        /// <returns></returns>
        public IList<PlugCamera> GetPlugCameras()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetPlugCameras called.");
            }

            // The list is built once and kept until a setter that clears it (the per-camera field
            // setters, SetPlugCamera, SetPlugCameras) sets it back to null. Until then the same list
            // instance is returned.
            if (m_PlugCameras == null)
            {
                // The stored count drives the loop, so a count larger than the area can hold makes
                // the reads run past the camera blocks.
                int camerasNumber = ConfiguratedCamerasNumber;
                m_PlugCameras = new List<PlugCamera>();
                // Cameras are read in storage order, and each one keeps its 0-based index as its
                // connected index.
                for (int i = 0; i < camerasNumber; i++)
                {
                    PlugCamera camera = GetPlugCamera(i);
                    m_PlugCameras.Add(camera);
                }

                // Check memory size
                if (camerasNumber != m_PlugCameras.Count || m_PlugCameras.Count > MaximumConfigurableCameras)
                {
                    string err = GetType().Name + " - Method GetPlugCameras - The actual devices count does not match the expected devices count.";
                    m_Logger.Error(err);

                    throw new MemoryAreaException("The actual devices count does not match the expected devices count");
                }
            }

            return m_PlugCameras;
        }

        /// <summary>
        /// Gets the camera at the specified position.
        /// </summary>
        /// <param name="connectedCameraIndex">Index of the camera.</param>
        public PlugCamera GetPlugCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetPlugCamera called.");
            }

            // Every field is read separately. The remote port read can throw if its stored value
            // is out of range, and no camera object is returned in that case.
            string name = GetNameCamera(connectedCameraIndex);
            string login = GetLoginCamera(connectedCameraIndex);
            string password = GetPasswordCamera(connectedCameraIndex);
            string manufacturer = GetManufacturerCamera(connectedCameraIndex);
            string reference = GetReferenceCamera(connectedCameraIndex);
            string uuid = GetUuidCamera(connectedCameraIndex);
            PlugNetworkAddress ipAddress = GetIpAddressCamera(connectedCameraIndex);
            int remotePort = GetRemotePortCamera(connectedCameraIndex);
            string stillImageUrl = GetStillImageUrlCamera(connectedCameraIndex);
            byte stillImageStreamingType = GetStillImageStreamingTypeCamera(connectedCameraIndex);
            string highDefinitionStreamingUrl = GetHighDefinitionStreamingUrlCamera(connectedCameraIndex);
            byte highDefinitionStreamingType = GetHighDefinitionStreamingTypeCamera(connectedCameraIndex);
            string lowDefinitionStreamingUrl = GetLowDefinitionStreamingUrlCamera(connectedCameraIndex);
            byte lowDefinitionStreamingType = GetLowDefinitionStreamingTypeCamera(connectedCameraIndex);
            string serialNumber = GetSerialNumberCamera(connectedCameraIndex);

            // The constructor arguments follow the field order of the block layout, with the
            // serial number last.
            return new PlugCamera(connectedCameraIndex, name, login, password, manufacturer, reference, uuid, ipAddress, remotePort, stillImageUrl, stillImageStreamingType, highDefinitionStreamingUrl, highDefinitionStreamingType, lowDefinitionStreamingUrl, lowDefinitionStreamingType, serialNumber);
        }

        /// <summary>
        /// Sets the programmed cameras.
        /// </summary>
        /// <param name="cameras">The cameras.</param>
        public void SetPlugCameras(IList<PlugCamera> cameras)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetPlugCameras called.");
            }

            // Check the parameter
            if (cameras == null)
            {
                string err = GetType().Name + " - Method SetPlugCameras - The parameter 'cameras' is null.";
                m_Logger.Error(err);
                throw new ArgumentNullException("cameras", "The parameter 'cameras' is null");
            }

            // Set cameras
            for (int i = 0; i < cameras.Count; i++)
            {
                // Each camera is written to the block matching its list position. Blocks beyond
                // the list count are left as they are, and the area length is not adjusted here.
                SetPlugCamera(i, cameras[i]);
            }

            // The count is written only after every camera has been set. If a setter throws
            // midway, the earlier blocks are already written but the old count remains. The cast
            // wraps counts above 255.
            ConfiguratedCamerasNumber = (byte)cameras.Count;

            // Re-force the system object
            m_PlugCameras = null;
        }

        /// <summary>
        /// Sets the camera at the specified position.
        /// </summary>
        /// <param name="orderedCameraIndex">Index of the camera in order.</param>
        /// <param name="camera">The camera.</param>
        public void SetPlugCamera(int orderedCameraIndex, PlugCamera camera)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetPlugCamera called.");
            }

            // Check the parameter
            if ((object)camera == null)
            {
                string err = GetType().Name + " - Method SetPlugCamera - The parameter 'camera' is null.";
                m_Logger.Error(err);
                throw new ArgumentNullException("camera", "The parameter 'camera' is null");
            }

            // Set camera settings
            SetNameCamera(orderedCameraIndex, camera.Name);
            // Fields are written one by one. A remote port outside 0 to 65535 stops the sequence
            // after the name, login, password, manufacturer, reference, UUID and address are
            // already written.
            SetLoginCamera(orderedCameraIndex, camera.Login);
            SetPasswordCamera(orderedCameraIndex, camera.Password);
            SetManufacturerCamera(orderedCameraIndex, camera.Manufacturer);
            SetReferenceCamera(orderedCameraIndex, camera.Reference);
            SetUuidCamera(orderedCameraIndex, camera.Uuid);
            SetIpAddressCamera(orderedCameraIndex, camera.IpAddress);
            // The port is range-checked inside this call, before its two bytes are written.
            SetRemotePortCamera(orderedCameraIndex, camera.RemotePort);
            SetStillImageUrlCamera(orderedCameraIndex, camera.StillImageUrl);
            SetStillImageStreamingTypeCamera(orderedCameraIndex, camera.StillImageStreamingType);
            SetHighDefinitionStreamingUrlCamera(orderedCameraIndex, camera.HighDefinitionStreamingUrl);
            SetHighDefinitionStreamingTypeCamera(orderedCameraIndex, camera.HighDefinitionStreamingType);
            SetLowDefinitionStreamingUrlCamera(orderedCameraIndex, camera.LowDefinitionStreamingUrl);
            SetLowDefinitionStreamingTypeCamera(orderedCameraIndex, camera.LowDefinitionStreamingType);
            // In this class this call writes nothing, because the serial number setter is an empty
            // hook for subclasses.
            SetSerialNumberCamera(orderedCameraIndex, camera.SerialNumber);

            // Re-force the system object
            m_PlugCameras = null;
        }
        #endregion
    }
}
