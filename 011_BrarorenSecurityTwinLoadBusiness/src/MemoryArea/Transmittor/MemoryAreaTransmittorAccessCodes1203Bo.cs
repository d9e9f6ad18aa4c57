/*
 * Reads and writes the four access codes of a TT device's access-code memory area whose descriptor
 * is 4611 (0x1203). DeviceUtils.GetVersionedMemoryArea finds this class through its TypeDevice,
 * Descriptor and TypeMemoryArea attributes and builds it through the dictionary constructor, which
 * chains to the memory-area constructor. The 203 parent keeps each code as a 6-byte string, but
 * this layout packs each code into 3 bytes of bits. GetAccessCode and SetAccessCode are therefore
 * overridden to pick the code's start offset and pass it to the base bit helpers. Both pick
 * offsets alike, so edit their switches together.
 */
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
    /// <summary>
    /// Business class for the access code memory area of a transmittor device.
    /// </summary>
    [TypeDevice(TypeDevice.TT)]
    [Descriptor(4611)]
    [TypeMemoryArea(TypeMemoryArea.AccessCodes)]
    public class MemoryAreaTransmittorAccessCodes1203Bo : MemoryAreaTransmittorAccessCodes203Bo
    {
        #region Private constants

        /// <summary>
        /// Bytes each packed code occupies: 6 structures of 4 bits make 24 bits, exactly 3 bytes.
        /// </summary>
        protected const int ACCESSCODES_ACCESSCODE_LENGTH_0x1203 = 3;

        /// <summary>
        /// Each code is read as 6 structures of 4 bits, each converted to 1 character, so 3 bytes
        /// give a 6-character code.
        /// </summary>
        protected const int ACCESSCODES_ACCESSCODE_STRUCTNUMBER_0x1203 = 6;
        protected const int ACCESSCODES_ACCESSCODE_BITSTRUCTLENGTH_0x1203 = 4;
        protected const int ACCESSCODES_ACCESSCODE_CONVERTEDTRUCTLENGTH_0x1203 = 1;

        /// <summary>
        /// Start offsets step by 3 from 16 (16, 19, 22, 25), so the four codes sit side by side
        /// with no gap; changing the length above means moving all of these.
        /// </summary>
        protected const int ACCESSCODES_MASTERACCESSCODE_START_0x1203 = 16;

        protected const int ACCESSCODES_INSTALLERACCESSCODE_START_0x1203 = 19;

        protected const int ACCESSCODES_MONITORINGOPERATORACCESSCODE_START_0x1203 = 22;
        
        protected const int ACCESSCODES_VIDEOACCESSCODE_START_0x1203 = 25;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor of a memory area.
        /// </summary>
        /// <param name="content">The content of the memory area</param>
        public MemoryAreaTransmittorAccessCodes1203Bo(byte[] content)
            : base(content)
        {

        }

        /// <summary>
        /// Constructor of a memory area.
        /// </summary>
        /// <param name="memoryArea">The memory area</param>
        public MemoryAreaTransmittorAccessCodes1203Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {

        }

        /// <summary>
        /// Constructor of a memory area.
        /// </summary>
        /// <param name="parameters">The parameters of the method.</param>
        public MemoryAreaTransmittorAccessCodes1203Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {

        }

        #endregion

        /// <summary>
        /// Gets the access code defined by its type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The access code</returns>
        public override string GetAccessCode(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetAccessCode called.");
            }

            int beginId;

            // Only the start offset depends on the type; the length and bit layout are shared by
            // all four codes.
            switch (type)
            {
                case AccessCodeTypes.Master:
                    {
                        beginId = ACCESSCODES_MASTERACCESSCODE_START_0x1203;
                    }
                    break;
                case AccessCodeTypes.Installer:
                    {
                        beginId = ACCESSCODES_INSTALLERACCESSCODE_START_0x1203;
                    }
                    break;
                case AccessCodeTypes.MonitoringOperator:
                    {
                        beginId = ACCESSCODES_MONITORINGOPERATORACCESSCODE_START_0x1203;
                    }
                    break;
                case AccessCodeTypes.Video:
                    {
                        beginId = ACCESSCODES_VIDEOACCESSCODE_START_0x1203;
                    }
                    break;
                // Any other type falls back to the installer code's offset, whereas the parent's
                // GetAccessCode returns null here.
                default:
                    {
                        beginId = ACCESSCODES_INSTALLERACCESSCODE_START_0x1203;
                    }
                    break;
            }

            // Worked case: Video starts at byte 25 and spans bytes 25 to 27, read as six 4-bit
            // values of one character each.
            return GetStringFromBits(
                beginId,
                ACCESSCODES_ACCESSCODE_STRUCTNUMBER_0x1203, 
                ACCESSCODES_ACCESSCODE_BITSTRUCTLENGTH_0x1203,
                ACCESSCODES_ACCESSCODE_CONVERTEDTRUCTLENGTH_0x1203,
                true);
        }

        /// <summary>
        /// Sets an access code.
        /// </summary>
        /// <param name="type">The type of the access code.</param>
        /// <param name="value">The access code.</param>
        public override void SetAccessCode(AccessCodeTypes type, string value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - SetAccessCode called.");
            }

            int beginId;

            switch (type)
            {
                case AccessCodeTypes.Master:
                    {
                        beginId = ACCESSCODES_MASTERACCESSCODE_START_0x1203;
                    }
                    break;
                case AccessCodeTypes.Installer:
                    {
                        beginId = ACCESSCODES_INSTALLERACCESSCODE_START_0x1203;
                    }
                    break;
                case AccessCodeTypes.MonitoringOperator:
                    {
                        beginId = ACCESSCODES_MONITORINGOPERATORACCESSCODE_START_0x1203;
                    }
                    break;
                case AccessCodeTypes.Video:
                    {
                        beginId = ACCESSCODES_VIDEOACCESSCODE_START_0x1203;
                    }
                    break;
                // As in GetAccessCode, an unknown type writes over the installer code, whereas the
                // parent's SetAccessCode leaves the content untouched.
                default:
                    {
                        beginId = ACCESSCODES_INSTALLERACCESSCODE_START_0x1203;
                    }
                    break;
            }

            // The write takes the byte length of 3 rather than the structure count of 6, and in a
            // different argument order from the read, so keep this order when editing.
            SetBitsFromString(
                beginId,
                ACCESSCODES_ACCESSCODE_BITSTRUCTLENGTH_0x1203, 
                ACCESSCODES_ACCESSCODE_CONVERTEDTRUCTLENGTH_0x1203, 
                value, 
                ACCESSCODES_ACCESSCODE_LENGTH_0x1203, 
                true);
        }
    }
}
