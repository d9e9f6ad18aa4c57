/*
 * Extends the plug user-parameter memory area with one more setting, a sector transmission delay
 * held in a single byte at a fixed offset. The value is read and written through the base class's
 * bounded-byte helpers, with a range of 0 to 60. The attributes tag the class with the plug device
 * type, descriptor 4099 and the user-parameters area. Each constructor only forwards to the base;
 * the dictionary form first extracts a memory area from the parameters.
 */
using System.Collections.Generic;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
    [TypeDevice(TypeDevice.Plug)]
    [Descriptor(4099)]
    [TypeMemoryArea(TypeMemoryArea.UserParametersPlug)]
    public class MemoryAreaPlugUserParameters1003Bo : MemoryAreaPlugUserParameters003Bo
    {
        /// <summary>
        /// Offset 818 in the content; the 2003 subclass maps its own fields from 819 upward, so
        /// moving this byte would overlap them.
        /// </summary>
        protected const int USERPARAMS_SECTORTRANSMISSIONDELAY_ADDR = 818;
        protected const int USERPARAMS_SECTORTRANSMISSIONDELAY_MAXVALUE = 60;
        protected const int USERPARAMS_SECTORTRANSMISSIONDELAY_MINVALUE = 0;

        #region Parameters.
        /// <summary>
        /// Obtient/défini la temporisation envoi alarme sectorielle.
        /// </summary>
        public byte SectorTransmissionDelay
        {
            // The bounds are passed maximum first, then minimum, in both getter and setter; what
            // happens to an out-of-range byte is decided by the helper.
            get { return GetByteAsBoundedValue(USERPARAMS_SECTORTRANSMISSIONDELAY_ADDR, USERPARAMS_SECTORTRANSMISSIONDELAY_MAXVALUE, USERPARAMS_SECTORTRANSMISSIONDELAY_MINVALUE); }
            set { SetByteAsBoundedValue(USERPARAMS_SECTORTRANSMISSIONDELAY_ADDR, USERPARAMS_SECTORTRANSMISSIONDELAY_MAXVALUE, USERPARAMS_SECTORTRANSMISSIONDELAY_MINVALUE, value); }
        }
        /// <summary>
        /// These static bounds let callers show or check the 0 to 60 range without an instance; the
        /// int constants convert to byte implicitly because they are constants that fit.
        /// </summary>
        public static byte SectorTransmissionDelayMin { get { return USERPARAMS_SECTORTRANSMISSIONDELAY_MINVALUE; } }
        public static byte SectorTransmissionDelayMax { get { return USERPARAMS_SECTORTRANSMISSIONDELAY_MAXVALUE; } }
        #endregion

        #region Constructors.
        public MemoryAreaPlugUserParameters1003Bo(byte[] content)
            : base(content)
        {
        }
        public MemoryAreaPlugUserParameters1003Bo(MemoryAreaBo memoryArea) :
            base(memoryArea)
        {
        }
        /// <summary>
        /// The dictionary is first turned into a memory area, and then the memory-area constructor
        /// is used.
        /// </summary>
        public MemoryAreaPlugUserParameters1003Bo(IDictionary<string, object> parameters) :
            this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }
        #endregion
    }
}
