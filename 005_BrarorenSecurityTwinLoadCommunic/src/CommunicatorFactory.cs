/*
 * Creates communicators and exposes static queries over a single shared DongleService.
 * GetUsbDongles and GetDevices pull raw media and device records from that service and convert
 * each one into the public UsbDongle or Device type. GetDongleVersion and
 * UpgradeDongleFirmwareVersion pass a dongle index to the service and turn a DongleException into
 * a CommunicatorException. Each integer dongle index is narrowed to a byte before it reaches the
 * service. Info-level logging traces each call and, in the converters, the raw field values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Communication.Generic.Communicator.Dongle;
using Braroren.Security.TwinLoad.Communication.Generic.Communicator.WebService;
using log4net;
using Braroren.Security.TwinLoad.Communication.Concrete.Dongle;
using Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Enum;
using Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Struct;
using System.Globalization;
using System.Text;

namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    public static class CommunicatorFactory
    {
        /// <summary>
        /// One logger serves all methods; the Info messages are built only when Info is enabled, so
        /// the string concatenation costs nothing otherwise.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Communication.Generic.Communicator");
        private static DongleService m_DongleService = null;
        /// <summary>
        /// Creates the DongleService on first access and returns that same instance afterwards, so
        /// every dongle query in this class goes through one service object.
        /// </summary>
        private static DongleService DongleService
        {
            get
            {
                if (m_DongleService == null)
                {
                    m_DongleService = new DongleService();
                }

                return m_DongleService;
            }
        }

        /// <summary>
        /// Maps the requested type to a new communicator; any value other than Dongle or WebService
        /// falls to the empty default branch, and the method then returns null, so callers must
        /// check the result.
        /// </summary>
        public static ICommunicator CreateCommunicator(CommunicatorType type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("CommunicatorFactory - Create a ICommunicator.");
            }

            ICommunicator communicator = null;

            switch (type)
            {
                case CommunicatorType.Dongle:
                    communicator = new DongleCommunicator();
                    break;

                case CommunicatorType.WebService:
                    communicator = new WebServiceCommunicator();
                    break;

                default:
                    break;
            }

            return communicator;
        }

        /// <summary>
        /// Returns null, not an empty list, when the service reports no media; otherwise the list
        /// holds one converted UsbDongle per MediaInfo, in the service's order.
        /// </summary>
        public static IList<UsbDongle> GetUsbDongles()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("CommunicatorFactory - Get Usb Dongles.");
            }

            IList<UsbDongle> usbDongles = null;
            IList<MediaInfo> outs = DongleService.GetMediaCom();
            if (outs != null && outs.Count > 0)
            {
                usbDongles = new List<UsbDongle>();
                outs.ToList().ForEach(mi => usbDongles.Add(ConvertMediaComToUsbDongle(mi)));
            }

            return usbDongles;
        }

        public static IList<Device> GetDevices(int idUsbDongle)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("CommunicatorFactory - Get Device on the Usb Dongle " + idUsbDongle.ToString(CultureInfo.InvariantCulture) + ".");
            }

            IList<Device> devices = null;
            // Convert.ToByte throws OverflowException for an index outside 0 to 255, for example
            // 256, before the service is called; this call sits outside any try block.
            IList<DeviceInfo> outs = DongleService.GetDevicesInfo(Convert.ToByte(idUsbDongle));
            // As in GetUsbDongles, a null or empty result leaves devices null.
            if (outs != null && outs.Count > 0)
            {
                devices = new List<Device>();
                outs.ToList().ForEach(mi => devices.Add(ConvertDeviceInfoToDevice(mi)));
            }

            return devices;
        }

        #region Private Member

        /// <summary>
        /// Internal, so other code in the assembly can reuse the conversion; IndexUsb becomes the
        /// dongle Id, and the media value chooses the type, with any value other than local or
        /// radio giving Undefined.
        /// </summary>
        internal static UsbDongle ConvertMediaComToUsbDongle(MediaInfo mediaInfo)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("CommunicatorFactory - ConvertMediaComToUsbDongle called.");
                m_Logger.Info(
                    "UsbDongle [ {IndexUsb : " + mediaInfo.IndexUsb.ToString(CultureInfo.InvariantCulture) + "} , "
                    + "{Media : " + mediaInfo.Media.ToString() + "} , "
                    + "{Name : " + mediaInfo.Name.ToString() + "} , "
                    + "{AddressInova : " + BitConverter.ToString(mediaInfo.AddressInova) + "}  ]."
                    );
            }

            // The AddressInova array is passed by reference, so the UsbDongle shares it with the
            // MediaInfo.
            // The name is NUL-padded ASCII; the media values (0x00, 0x01, 0xFF) differ from those of
            // UsbDongleType, so they are mapped, not cast.
            return new UsbDongle(mediaInfo.IndexUsb,
                                 Encoding.ASCII.GetString(mediaInfo.Name).TrimEnd('\0'),
                                 mediaInfo.Media == EnumMedia.MediaLocal ? UsbDongleType.Local : (mediaInfo.Media == EnumMedia.MediaRadio ? UsbDongleType.Radio : UsbDongleType.Undefined),
                                 mediaInfo.AddressInova);
        }

        private static Device ConvertDeviceInfoToDevice(DeviceInfo deviceInfo)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("CommunicatorFactory - ConvertDeviceInfoToDevice called.");
                m_Logger.Info(
                    "Device [ {IndexInova : " + deviceInfo.IndexInova.ToString(CultureInfo.InvariantCulture) + "} , "
                    + "{SerialNumber : " + deviceInfo.SerialNumber.ToString(CultureInfo.InvariantCulture) + "} , "
                    + "{AddressInova : " + BitConverter.ToString(deviceInfo.AddressInova) + "}  ]."
                    );
            }

            // IndexInova becomes the Device Id, and the address array is stored as is, so it is
            // shared with the DeviceInfo.
            return new Device(deviceInfo.IndexInova, deviceInfo.AddressInova, deviceInfo.SerialNumber);
        }

        public static Version GetDongleVersion(int idUsbDongle)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("CommunicatorFactory - GetDongleVersion.");
            }

            Version version = null;
            try
            {
                // The service call sits inside the try, so a DongleException, and only that, is
                // logged and rethrown as CommunicatorException with the original as the inner
                // exception.
                ReponseVersionLogiciel? result = DongleService.GetVersion(Convert.ToByte(idUsbDongle));

                // No response, or fewer than three Applicatif bytes, leaves version null.
                if (result != null && result?.Applicatif != null && result?.Applicatif.Length >= 3)
                {
                    byte b1 = result.Value.Applicatif[0];
                    byte b2 = result.Value.Applicatif[1];
                    byte b3 = result.Value.Applicatif[2];
                    // Each byte is written as two uppercase hex digits, and Version then reads the
                    // pieces as decimal numbers, so bytes 0x01, 0x02, 0x10 give "01.02.10" and
                    // Version 1.2.10.
                    version = new Version(String.Format("{0}.{1}.{2}", b1.ToString("X2"), b2.ToString("X2"), b3.ToString("X2")));
                }
            }
            catch (DongleException dex)
            {
                string message = "CommunicatorFactory - Method GetDongleVersion - A dongle exception happened.";
                m_Logger.Error(message);
                throw new CommunicatorException(message, dex);
            }
            return version;
        }

        public static bool UpgradeDongleFirmwareVersion(int idUsbDongle)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("CommunicatorFactory - UpgradeDongleFirmwareVersion.");
            }

            bool isSucceed = false;
            try
            {
                // Returns the service's own success flag; a DongleException is wrapped the same
                // way as in GetDongleVersion.
                isSucceed = DongleService.UpgradeDongleFirmwareVersion(Convert.ToByte(idUsbDongle));
            }
            catch (DongleException dex)
            {
                string message = "CommunicatorFactory - Method UpgradeDongleFirmwareVersion - A dongle exception happened.";
                m_Logger.Error(message);
                throw new CommunicatorException(message, dex);
            }
            return isSucceed;
        }

        #endregion
    }
}
