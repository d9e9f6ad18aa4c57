/*
 * Reads four lock flags from a plug factory-options area, on top of everything inherited from
 * MemoryAreaPlugFactoryOptionsPlug2002Bo. Each flag is a read-only property that calls GetBit with
 * a byte address and a bit index. Three of the flags share byte 16 and one sits in byte 17.
 * Nothing is written back, and the constructors hand their input straight to the base class.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System.Collections.Generic;
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
    [TypeMemoryArea(TypeMemoryArea.FactoryOptionsPlug)]
    [Descriptor(0x3002)]
    [TypeDevice(TypeDevice.Plug)]
    public class MemoryAreaPlugFactoryOptionsPlug3002Bo : MemoryAreaPlugFactoryOptionsPlug2002Bo
    {
        #region const attributes

        /// <summary>
        /// Bit indices inside byte 16, the COMMON1 group. The byte address is a literal in each
        /// getter, so moving the group means editing those getters as well.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_BACKUPCYCLECALLFONCTION_BIT = 0;
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_BACKUPCYCLICCALLPERIOD_BIT = 1;
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_VDSIPGPRSPORT_BIT = 2;
        /// <summary>
        /// Bit 7 of byte 17, the COMMON2 group, unlike the three bits above.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_ADDRESSADDITION_BIT = 7;

        #endregion
        #region public properties

        public bool BackupCyclicCallPeriodLock
        {
            get { return this.GetBit(16, MemoryAreaPlugFactoryOptionsPlug3002Bo.FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_BACKUPCYCLICCALLPERIOD_BIT); }
        }
        public bool BackupCyclicCallConditionLock
        {
            // Reads bit 0 of byte 16, the BACKUPCYCLECALLFONCTION bit.
            get { return this.GetBit(16, MemoryAreaPlugFactoryOptionsPlug3002Bo.FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_BACKUPCYCLECALLFONCTION_BIT); }
        }
        public bool VDSAddressAdditionLock
        {
            get { return this.GetBit(17, MemoryAreaPlugFactoryOptionsPlug3002Bo.FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_ADDRESSADDITION_BIT); }
        }
        public bool VDSIPGPRSPortLock
        {
            get { return this.GetBit(16, MemoryAreaPlugFactoryOptionsPlug3002Bo.FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_VDSIPGPRSPORT_BIT); }
        }

        #endregion
        #region constructors

        public MemoryAreaPlugFactoryOptionsPlug3002Bo(byte[] content) : base(content) { }
        public MemoryAreaPlugFactoryOptionsPlug3002Bo(MemoryAreaBo memoryArea) : base(memoryArea) { }
        /// <summary>
        /// Resolves the memory area from the dictionary with GetParameterMemoryArea, then chains to
        /// the MemoryAreaBo constructor above.
        /// </summary>
        public MemoryAreaPlugFactoryOptionsPlug3002Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
