/*
 * Extends the 0x1103 area with a per-version output delay cap of 180, an active-zone signalling
 * flag at byte 122, bit 0, and two extended anti-tamper settings stored as whole bytes at offsets
 * 47 and 46. Per-group output delays sit in consecutive bytes that start at offset 38 and are
 * indexed by the group's enum value. The overridden get and set both use the same 0 to 180 bounds.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
	[TypeMemoryArea(TypeMemoryArea.UserParameters)]
	[TypeDevice(TypeDevice.AlarmSystem)]
	[Descriptor(0x2103)]
	public class MemoryAreaAlarmSystemUserParameters2103Bo : MemoryAreaAlarmSystemUserParameters1103Bo
	{
		#region Constants

		/// <summary>
		/// This one constant feeds OutputDelayMax and both group accessors, so the cap that is
		/// reported and the cap that is enforced always match.
		/// </summary>
		protected const int USERPARAMS_OUTPUTDELAY_MAXVALUE_0x2103 = 180;

		protected const int USERPARAMS_ACTIVEZONESSIGNALIZATION_ADDR = 122;
		protected const int USERPARAMS_ACTIVEZONESSIGNALIZATION_BIT = 0;

		#endregion

		#region Properties

		/// <summary>
		/// Overridden so callers that ask for the maximum get 180 for this descriptor instead of
		/// the base class value.
		/// </summary>
		public override byte OutputDelayMax
		{
			get { return USERPARAMS_OUTPUTDELAY_MAXVALUE_0x2103; }
		}

		public AlarmSystemActiveZonesSignalizationType ActiveZonesSignalization
		{
			// A set bit means AllZones and a clear bit means OnlyEditedZones; the setter clears
			// the bit for any value other than AllZones.
			get { return GetBit(USERPARAMS_ACTIVEZONESSIGNALIZATION_ADDR, USERPARAMS_ACTIVEZONESSIGNALIZATION_BIT) ? AlarmSystemActiveZonesSignalizationType.AllZones : AlarmSystemActiveZonesSignalizationType.OnlyEditedZones; }
			set { SetBit(USERPARAMS_ACTIVEZONESSIGNALIZATION_ADDR, USERPARAMS_ACTIVEZONESSIGNALIZATION_BIT, value == AlarmSystemActiveZonesSignalizationType.AllZones); }
		}

		public AlarmSystemAntiTamperDetectionSystemExtended RadioAntiTamperSystemExtended
		{
			// The raw byte at offset 47 is read as the enum, and the setter writes the enum's
			// numeric value back as one byte.
			get { return GetByteAsEnum<AlarmSystemAntiTamperDetectionSystemExtended>(47); }
			set { SetByte(47, (byte)value); }
		}

		public AlarmSystemAntiTamperDetectionSystemExtended AntiMaskSystemExtended
		{
			get { return GetByteAsEnum<AlarmSystemAntiTamperDetectionSystemExtended>(46); }
			set { SetByte(46, (byte)value); }
		}

		#endregion

		#region Methods public
		#region Constructors

		public MemoryAreaAlarmSystemUserParameters2103Bo(Byte[] content)
				: base(content)
		{
		}

		public MemoryAreaAlarmSystemUserParameters2103Bo(MemoryAreaBo memoryArea)
			: base(memoryArea)
		{
		}

		public MemoryAreaAlarmSystemUserParameters2103Bo(IDictionary<String, Object> parameters)
			: this(MemoryAreaBo.GetParameterMemoryArea(parameters))
		{
		}

		#endregion
		#endregion

		#region Methods Heritage
		override public byte GetOutputDelayGroup(NumberGroup group)
		{
			// The offset is 38 plus the group's enum value; for example, a group with value 2
			// reads byte 40, bounded between 0 and 180.
			return GetByteAsBoundedValue(38 + (int)group, USERPARAMS_OUTPUTDELAY_MAXVALUE_0x2103, 0);
		}

		override public void SetOutputDelayGroup(NumberGroup group, byte outputDelay)
		{
			// Writes to the same offset the getter reads, using the same 0 to 180 bounds, so a
			// value that is written reads back under the same limits.
			SetByteAsBoundedValue(38 + (int)group, USERPARAMS_OUTPUTDELAY_MAXVALUE_0x2103, 0, outputDelay);
		}
		#endregion
	}
}
