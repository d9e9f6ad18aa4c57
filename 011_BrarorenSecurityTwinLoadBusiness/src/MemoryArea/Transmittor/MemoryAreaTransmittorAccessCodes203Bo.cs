using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
    /// <summary>
    /// Business class for the access code memory area of a transmittor device.
    /// </summary>
    [TypeDevice(TypeDevice.TT)]
    [Descriptor(515)]
    [TypeMemoryArea(TypeMemoryArea.AccessCodes)]
    public class MemoryAreaTransmittorAccessCodes203Bo : MemoryAreaTransmittorAccessCodesBo
    {
        #region Private constants

        // Default access code values
        protected const string ACCESSCODES_MASTERACCESSCODE_DEFAULT = "000000";

        // Parameters to Get the data for the master access code
        protected const int ACCESSCODES_MASTERACCESSCODE_START_0x203 = 16;
        /// <summary>
        /// One byte per digit: master sits at offsets 16 to 21, installer at 22 to 27, monitoring
        /// operator at 28 to 33 and video at 34 to 39.
        /// </summary>
        protected const int ACCESSCODES_MASTERACCESSCODE_LENGTH_0x203 = 6;

        // Default access code values
        protected const string ACCESSCODES_INSTALLERACCESSCODE_DEFAULT = "111111";

        // Parameters to Get the data for the  installer access code
        protected const int ACCESSCODES_INSTALLERACCESSCODE_START_0x203 = ACCESSCODES_MASTERACCESSCODE_START_0x203 + ACCESSCODES_MASTERACCESSCODE_LENGTH_0x203;
        /// <summary>
        /// Each start offset is chained from the previous start plus its length, so a change in one
        /// length moves every code after it.
        /// </summary>
        protected const int ACCESSCODES_INSTALLERACCESSCODE_LENGTH_0x203 = 6;

        // Default access code values
        protected const string ACCESSCODES_MONITORINGOPERATORACCESSCODE_DEFAULT = "222222";

        // Parameters to Get the data for the monitoring operator access code
        protected const int ACCESSCODES_MONITORINGOPERATORACCESSCODE_START_0x203 = ACCESSCODES_INSTALLERACCESSCODE_START_0x203 + ACCESSCODES_INSTALLERACCESSCODE_LENGTH_0x203;
        protected const int ACCESSCODES_MONITORINGOPERATORACCESSCODE_LENGTH_0x203 = 6;

        // Default access code values
        protected const string ACCESSCODES_VIDEOACCESSCODE_DEFAULT = "444444";

        // Parameters to Get the data
        protected const int ACCESSCODES_VIDEOACCESSCODE_START_0x203 = ACCESSCODES_MONITORINGOPERATORACCESSCODE_START_0x203 + ACCESSCODES_MONITORINGOPERATORACCESSCODE_LENGTH_0x203;
        protected const int ACCESSCODES_VIDEOACCESSCODE_LENGTH_0x203 = 6;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor of a memory area.
        /// </summary>
        /// <param name="content">The content of the memory area</param>
        public MemoryAreaTransmittorAccessCodes203Bo(byte[] content)
            : base(content)
        {

        }

        /// <summary>
        /// Constructor of a memory area.
        /// </summary>
        /// <param name="memoryArea">The memory area</param>
        public MemoryAreaTransmittorAccessCodes203Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {

        }

        /// <summary>
        /// Constructor of a memory area.
        /// </summary>
        /// <param name="parameters">The parameters of the method.</param>
        public MemoryAreaTransmittorAccessCodes203Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {

        }

        #endregion

        /// <summary>
        /// Gets the access code defined by its type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The access code</returns>
        public virtual string GetAccessCode(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetAccessCode called.");
            }

            switch (type)
            {
                case AccessCodeTypes.Master:
                    {
                        // The 4611 subclass overrides this method with packed digits at different
                        // offsets, so these offsets only apply to descriptor 515.
                        return GetString(ACCESSCODES_MASTERACCESSCODE_START_0x203, ACCESSCODES_MASTERACCESSCODE_LENGTH_0x203);
                    }
                case AccessCodeTypes.Installer:
                    {
                        return GetString(ACCESSCODES_INSTALLERACCESSCODE_START_0x203, ACCESSCODES_INSTALLERACCESSCODE_LENGTH_0x203);
                    }
                case AccessCodeTypes.MonitoringOperator:
                    {
                        return GetString(ACCESSCODES_MONITORINGOPERATORACCESSCODE_START_0x203, ACCESSCODES_MONITORINGOPERATORACCESSCODE_LENGTH_0x203);
                    }
                case AccessCodeTypes.Video:
                    {
                        return GetString(ACCESSCODES_VIDEOACCESSCODE_START_0x203, ACCESSCODES_VIDEOACCESSCODE_LENGTH_0x203);
                    }
                default:
                    // An unknown code type returns null, so callers must handle a missing code.
                    return null;
            }
        }

        /// <summary>
        /// The defaults are static and the same for every descriptor; the 4611 subclass inherits
        /// them. Unknown types return null.
        /// </summary>
        public static string GetAccessCodeDefault(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaTransmittorAccessCodes203Bo - GetAccessCodeDefault called.");
            }

            switch (type)
            {
                case AccessCodeTypes.Master:
                    {
                        return ACCESSCODES_MASTERACCESSCODE_DEFAULT;
                    }
                case AccessCodeTypes.Installer:
                    {
                        return ACCESSCODES_INSTALLERACCESSCODE_DEFAULT;
                    }
                case AccessCodeTypes.MonitoringOperator:
                    {
                        return ACCESSCODES_MONITORINGOPERATORACCESSCODE_DEFAULT;
                    }
                case AccessCodeTypes.Video:
                    {
                        return ACCESSCODES_VIDEOACCESSCODE_DEFAULT;
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Sets an access code.
        /// </summary>
        /// <param name="type">The type of the access code.</param>
        /// <param name="value">The access code.</param>
        public virtual void SetAccessCode(AccessCodeTypes type, string value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - SetAccessCode called.");
            }

            // An unknown code type falls through with no write and no error.
            switch (type)
            {
                case AccessCodeTypes.Master:
                    {
                        // The value is written with a fixed length of 6 bytes; longer or shorter
                        // values depend on how SetString pads or truncates them.
                        SetString(ACCESSCODES_MASTERACCESSCODE_START_0x203, value, ACCESSCODES_MASTERACCESSCODE_LENGTH_0x203);
                    }
                    break;
                case AccessCodeTypes.Installer:
                    {
                        SetString(ACCESSCODES_INSTALLERACCESSCODE_START_0x203, value, ACCESSCODES_INSTALLERACCESSCODE_LENGTH_0x203);
                    }
                    break;
                case AccessCodeTypes.MonitoringOperator:
                    {
                        SetString(ACCESSCODES_MONITORINGOPERATORACCESSCODE_START_0x203, value, ACCESSCODES_MONITORINGOPERATORACCESSCODE_LENGTH_0x203);
                    }
                    break;
                case AccessCodeTypes.Video:
                    {
                        SetString(ACCESSCODES_VIDEOACCESSCODE_START_0x203, value, ACCESSCODES_VIDEOACCESSCODE_LENGTH_0x203);
                    }
                    break;
            }
        }
    }
}
