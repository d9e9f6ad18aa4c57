using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
	/// <summary>
	/// Define alarm system factory options 11.02 memory area business object.
	/// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(0x1102)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaAlarmSystemFactoryOptions1102Bo : MemoryAreaAlarmSystemFactoryOptions102Bo
    {
    	#region Define constants
		/// <summary>
		/// Alarm system parameters 7 locks system rearmament bit.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_SYSTEMREARMAMENT_BIT = 3;

		/// <summary>
		/// Alarm system transcap version.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_TRANSCAPVERSION_START = 0x38;
        /// <summary>
        /// Alarm system transcap version length.
        /// </summary>
        protected const int FACTOOP_ALARMSYSTEM_TRANSCAPVERSION_LENGTH = 2;
        #endregion
        #region Public Property
		#region Parameters locks 7
		/// <summary>
		/// Return true if the system rear mament has been changed
		/// </summary>
		public bool SystemRearmamentLock
		{
			// Bit 3 of lock byte 7 at 0x34. This class adds it to the bits 4 to 7 already read by
			// the base class. Bits 0 to 2 are not read at this level.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_SYSTEMREARMAMENT_BIT); }
		}
		#endregion
		#region Transcap communication interface software version
        /// <summary>
        /// Return Transcap communication interface software version
        /// </summary>
        public override int TranscapSoftwareVersion
        {
            get 
            {
                try
                {
                    // Reads the two bytes at 0x38 and 0x39 as one number.
                    return this.GetNumberFromBytes(FACTOOP_ALARMSYSTEM_TRANSCAPVERSION_START, FACTOOP_ALARMSYSTEM_TRANSCAPVERSION_LENGTH);
                }
                catch (MemoryAreaException)
                {
                    // A memory area that does not reach offset 0x39 raises MemoryAreaException.
                    // Here that error is logged and 0 is returned, the same value 1.02 reports.
                    // This means a block that is too short never makes the property throw.
                    m_Logger.Error(this.GetType().Name + " - TranscapSoftwareVersion throws an exception because the alarm system's hardware memory is too short for its firmware version");
                    return 0;
                }
            }
        }
		#endregion
		#endregion
		#region Constructors
		/// <summary>
		/// Memory area alarm system 11.02 bo constructor		
		/// </summary>
		/// <param name="content">Content of memory area</param>
		public MemoryAreaAlarmSystemFactoryOptions1102Bo(byte[] content)
			: base(content)
		{
		}

		/// <summary>
		/// Memory area alarm system 11.02 bo constructor		
		/// </summary>
		/// <param name="memoryArea">Memory area business object</param>
		public MemoryAreaAlarmSystemFactoryOptions1102Bo(MemoryAreaBo memoryArea)
			: base(memoryArea)
		{
		}
		#endregion
		#region Public methods
		/// <summary>
		/// Constructor by Pooling
		/// </summary>
		/// <param name="parameters">Pooling parameters</param>
		public MemoryAreaAlarmSystemFactoryOptions1102Bo(IDictionary<string, object> parameters)
			: this(MemoryAreaBo.GetParameterMemoryArea(parameters))
		{

		}
		#endregion
    }
}
