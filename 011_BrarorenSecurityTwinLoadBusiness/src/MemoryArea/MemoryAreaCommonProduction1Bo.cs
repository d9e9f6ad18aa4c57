using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea
{
    /// <summary>
    /// Business class for the common production memory area for devices (transmittors & receivers).
    /// </summary>
    [TypeDevice(TypeDevice.TT),
    TypeDevice(TypeDevice.Detector),
    TypeDevice(TypeDevice.Command),
    TypeDevice(TypeDevice.Alarm)]
    [TypeDevice(TypeDevice.Relay),
    TypeDevice(TypeDevice.Plug),
    TypeDevice(TypeDevice.Inorec),
    TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(1)]
    [TypeMemoryArea(TypeMemoryArea.Production)]
    public class MemoryAreaCommonProduction1Bo : MemoryAreaCommonProductionBo
    {
        #region Private constants

        // Parameters to Get the data
        // Inova Telesurveillance Id
        protected const int PRODUCTION_INOVAID_START = 16;
        /// <summary>
        /// Three raw bytes at offsets 16 to 18; offsets 19 and 20 are not read by this layout.
        /// </summary>
        protected const int PRODUCTION_INOVAID_LENGTH = 3;

        // Manufacturing date
        protected const int PRODUCTION_MANUFACTURINGDATE_START = 21;
        /// <summary>
        /// Two packed fields of 6 bits each, starting at offset 21, are combined into one number
        /// with 2 converted digits per field.
        /// </summary>
        protected const int PRODUCTION_MANUFACTURINGDATE_STRUCTNUMBER = 2;
        protected const int PRODUCTION_MANUFACTURINGDATE_BITSTRUCTLENGTH = 6;
        protected const int PRODUCTION_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH = 2;

        // Ref code
        protected const int PRODUCTION_REFCODE_START = 23;
        /// <summary>
        /// Two bytes at offsets 23 and 24 are read as one number.
        /// </summary>
        protected const int PRODUCTION_REFCODE_LENGTH = 2;
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the inova tele-surveillance Id.
        /// </summary>
        /// <returns>The inova tele-surveillance Id.</returns> 
        /// <seealso cref="MemoryAreaCommonProductionBo.InovaId"/>
        public byte[] InovaId
        {
            // The same descriptor 1 layout is declared for both transmitter and receiver device
            // types, so these offsets have to hold for all of them.
            get
            {
                return base.GetBytes(
                    PRODUCTION_INOVAID_START,
                    PRODUCTION_INOVAID_LENGTH);
            }
        }

        /// <summary>
        /// Gets the manufacturing date.
        /// </summary>
        /// <returns>The manufacturing date.</returns> 
        /// <seealso cref="MemoryAreaCommonProductionBo.ManufacturingDate"/>
        public int ManufacturingDate
        {
            get
            {
                return base.GetNumberFromBits(
                            PRODUCTION_MANUFACTURINGDATE_START,
                            PRODUCTION_MANUFACTURINGDATE_STRUCTNUMBER,
                            PRODUCTION_MANUFACTURINGDATE_BITSTRUCTLENGTH,
                            PRODUCTION_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH);
            }
        }

        /// <summary>
        /// Gets the ref code.
        /// </summary>
        /// <returns>The ref code.</returns> 
        /// <seealso cref="MemoryAreaCommonProductionBo.RefCode"/>
        public int RefCode
        {
            get
            {
                return base.GetNumberFromBytes(
                            PRODUCTION_REFCODE_START,
                            PRODUCTION_REFCODE_LENGTH);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor of a memory area.
        /// </summary>
        /// <param name="content">The content of the memory area</param>
        public MemoryAreaCommonProduction1Bo(byte[] content)
            : base(content)
        {

        }

        /// <summary>
        /// Constructor of a memory area.
        /// </summary>
        /// <param name="memoryArea">The memory area</param>
        public MemoryAreaCommonProduction1Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {

        }

        /// <summary>
        /// Constructor of a memory area.
        /// </summary>
        /// <param name="parameters">The parameters of the method.</param>
        public MemoryAreaCommonProduction1Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {

        }

        #endregion
    }
}
