/*
 * Exposes a plug device's memory areas (user parameters, video parameters, factory options and
 * production data) as typed properties and helper methods. AssertMemoryBlocksAreCorrectAndUpdated
 * checks the inherited MemoryBlocks dictionary and passes each of the four areas through
 * DeviceUtils.GetVersionedMemoryArea. It casts each result to its concrete type and stores it both
 * back in the dictionary and in a typed property. Until that has run, properties that read these
 * areas return fallback values and their setters do nothing. Setters write to an area only when
 * the new value differs from the stored one. Most parameters carry a ParameterLockingAttribute
 * naming a lock key and the FactoryOptionsPlug area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug
{
	[TypeDeviceAttribute(TypeDevice.Plug)]
	[DescriptorAttribute(3)]
	public partial class PlugDevice003Bo : PlugDeviceBo, IPlugDeviceBo, IPluggableDevice003Bo
	{
		#region Accessors / Mutators

		/// <summary>
		/// Lazily derives the address from the production area: while the stored address is null,
		/// empty or "000000", each read tries to replace it with BitConverter.ToString of
		/// PlugProduction.InovaId. For bytes { 0x12, 0xAB, 0x03 } that gives "12-AB-03". The getter
		/// therefore writes base state as a side effect.
		/// </summary>
		public override string AddressInova 
		{
			get
			{
				/*
				 * Valeurs approuvées pour ces cas:
				 * 1) Lorsque l'id est correctement définie
				 * 000000 : lors de la desindexation
				 * 2) Lorsque l'id n'est pas définie
				 * null : arrivée dans la classe via la désérialisation ou les tests unitaire.
				 */
				if (string.IsNullOrEmpty(base.AddressInova) || base.AddressInova == "000000")
					if (PlugProduction != null) // récupération de l'id en fin de constructeur
						base.AddressInova = BitConverter.ToString(PlugProduction.InovaId);
				// Once a non-empty value other than "000000" is stored, the production area is no
				// longer consulted. Later changes to InovaId are therefore not reflected here. If
				// PlugProduction is still null, the raw null, empty or "000000" value is returned
				// as is.
				return base.AddressInova;
			}
		}

		/// <summary>
		/// Lists the four non-optional memory areas this device version requires.
		/// AssertMemoryBlocksAreCorrectAndUpdated compares the number of non-optional keys in
		/// MemoryBlocks against this list's Count.
		/// </summary>
		public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas
		{
			get
			{
				// A new list is built on every read, so callers may modify the returned list
				// without affecting later reads or the count check.
				return new List<TypeMemoryArea>()
				{
					TypeMemoryArea.UserParametersPlug,
					TypeMemoryArea.ProductionPlug,
					TypeMemoryArea.FactoryOptionsPlug,
					TypeMemoryArea.UserParametersVideo,
				};
			}
		}

		/// <summary>
		/// Reads the reference code from the production area, or 0 when that area has not been
		/// assigned yet.
		/// </summary>
		public override int CodedReference
		{
			get
			{
				return PlugProduction != null ? PlugProduction.RefCode : default(int);
			}
		}

		/// <summary>
		/// Same pattern as CodedReference: the production area's value, or 0 before assignment.
		/// </summary>
		protected override int ManufacturingDate
		{
			get
			{
				return PlugProduction != null ? PlugProduction.ManufacturingDate : default(int);
			}
		}

		/// <summary>
		/// Read-only; falls back to version 0.0 rather than null when the user parameters area is
		/// missing, so callers can compare versions without a null check.
		/// </summary>
		public System.Version PlugFirmwareSoftwareVersion
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.PlugFirmwareSoftwareVersion : new System.Version(0, 0);
			}
		}

		/// <summary>
		/// Read-only view of the user parameters area; the enum default is returned when the area
		/// is absent.
		/// </summary>
		public AlarmSystemFunctionState PlugCameraHighDefinition
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.PlugCameraHighDefinition : default(AlarmSystemFunctionState);
			}
		}
		#endregion
		#region Properties

		/// <summary>
		/// Each parameter property below follows one pattern. The getter returns the user
		/// parameters area's value, or a fallback when the area is null. The setter writes only
		/// when the area exists and the value differs, so an unchanged value never reaches the
		/// area's setter. Where a ParameterLockingAttribute is present, it names a lock key in
		/// FactoryOptionsPlug.
		/// </summary>
		[ParameterLockingAttribute("TensionAnomaliesTransmissionLock", TypeMemoryArea.FactoryOptionsPlug)]
		public AlarmSystemFunctionState TensionAnomaliesTransmission
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.TensionAnomaliesTransmission : default(AlarmSystemFunctionState);
			}
			set
			{
				// The inequality check means repeated assignment of the same enum value is a no-op
				// on the memory area.
				if (PlugUserParameters != null && PlugUserParameters.TensionAnomaliesTransmission != value)
					PlugUserParameters.TensionAnomaliesTransmission = value;
			}
		}

		[ParameterLockingAttribute("IPMediaTypeLock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugIPMediaType IPMediaType
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.IPMediaType : default(PlugIPMediaType);
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.IPMediaType != value)
					PlugUserParameters.IPMediaType = value;
			}
		}

		[ParameterLockingAttribute("VocalMediaTypeLock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugVocalMediaType VocalMediaType
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.VocalMediaType : default(PlugVocalMediaType);
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.VocalMediaType != value)
					PlugUserParameters.VocalMediaType = value;
			}
		}

		[ParameterLockingAttribute("OnOffTransmissionLock", TypeMemoryArea.FactoryOptionsPlug)]
		public AlarmSystemFunctionState OnOffTransmission
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.OnOffTransmission : default(AlarmSystemFunctionState);
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.OnOffTransmission != value)
					PlugUserParameters.OnOffTransmission = value;
			}
		}

		[ParameterLockingAttribute("OperationModeLock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugOperationMode OperationMode
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.OperationMode : default(PlugOperationMode);
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.OperationMode != value)
					PlugUserParameters.OperationMode = value;
			}
		}

		[ParameterLockingAttribute("RemoteMonitoringCallLock", TypeMemoryArea.FactoryOptionsPlug)]
		public AlarmSystemFunctionState RemoteMonitoringCall
		{
			get
			{
				// Unlike most enum-valued parameters here, the fallback is explicitly Active
				// rather than the enum's default value.
				return PlugUserParameters != null ? PlugUserParameters.RemoteMonitoringCall : AlarmSystemFunctionState.Active;
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.RemoteMonitoringCall != value)
					PlugUserParameters.RemoteMonitoringCall = value;
			}
		}

		[ParameterLockingAttribute("CallCycleLock", TypeMemoryArea.FactoryOptionsPlug)]
		public AlarmSystemFunctionState CallCycle
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.CallCycle : default(AlarmSystemFunctionState);
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.CallCycle != value)
					PlugUserParameters.CallCycle = value;
			}
		}
		/// <summary>
		/// The allowed range is exposed through FirstCallCycleHourMin and FirstCallCycleHourMax.
		/// This setter itself applies no range check before writing.
		/// </summary>
		[ParameterLockingAttribute("FirstCallCycleHourLock", TypeMemoryArea.FactoryOptionsPlug)]
		public byte FirstCallCycleHour
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.FirstCallCycleHour : default(byte);
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.FirstCallCycleHour != value)
					PlugUserParameters.FirstCallCycleHour = value;
			}
		}
		
		/// <summary>
		/// Carries the same lock key as FirstCallCycleHour, so both time fields are tied to one
		/// FactoryOptionsPlug entry.
		/// </summary>
		[ParameterLockingAttribute("FirstCallCycleHourLock", TypeMemoryArea.FactoryOptionsPlug)]
		public byte FirstCallCycleMinute
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.FirstCallCycleMinute : default(byte);
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.FirstCallCycleMinute != value)
					PlugUserParameters.FirstCallCycleMinute = value;
			}
		}

		[ParameterLockingAttribute("CallCyclePeriodeLock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCallCyclePeriode CallCyclePeriode
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.CallCyclePeriode : default(PlugCallCyclePeriode);
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.CallCyclePeriode != value)
					PlugUserParameters.CallCyclePeriode = value;
			}
		}

		/// <summary>
		/// Shares the CallCyclePeriodeLock key with CallCyclePeriode. The fallback is 1 rather than
		/// 0. Limits are available from CallCyclePeriodicityMin and CallCyclePeriodicityMax.
		/// </summary>
		[ParameterLockingAttribute("CallCyclePeriodeLock", TypeMemoryArea.FactoryOptionsPlug)]
		public byte CallCyclePeriodicity
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.CallCyclePeriodicity : (byte)1;
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.CallCyclePeriodicity != value)
					PlugUserParameters.CallCyclePeriodicity = value;
			}
		}

		[ParameterLockingAttribute("MediaSupervisionADSLLock", TypeMemoryArea.FactoryOptionsPlug)]
		public AlarmSystemFunctionState MediaSupervisionADSL
		{
			get
			{
				// The three MediaSupervision properties (ADSL, GSM, RTC) each have their own lock
				// key. All three fall back to Active when the area is missing.
				return PlugUserParameters != null ? PlugUserParameters.MediaSupervisionADSL : AlarmSystemFunctionState.Active;
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.MediaSupervisionADSL != value)
					PlugUserParameters.MediaSupervisionADSL = value;
			}
		}

		[ParameterLockingAttribute("MediaSupervisionGSMLock", TypeMemoryArea.FactoryOptionsPlug)]
		public AlarmSystemFunctionState MediaSupervisionGSM
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.MediaSupervisionGSM : AlarmSystemFunctionState.Active;
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.MediaSupervisionGSM != value)
					PlugUserParameters.MediaSupervisionGSM = value;
			}
		}

		[ParameterLockingAttribute("MediaSupervisionRTCLock", TypeMemoryArea.FactoryOptionsPlug)]
		public AlarmSystemFunctionState MediaSupervisionRTC
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.MediaSupervisionRTC : AlarmSystemFunctionState.Active;
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.MediaSupervisionRTC != value)
					PlugUserParameters.MediaSupervisionRTC = value;
			}
		}

		[ParameterLockingAttribute("RTCDiallingCodeForPABXExitLock", TypeMemoryArea.FactoryOptionsPlug)]
		public string RTCDiallingCodeForPABXExit
		{
			// String parameters compare with != (ordinal value equality), so a null stored value
			// and an empty new value count as different and trigger a write. The maximum length is
			// given by RTCDiallingCodeForPABXExitMaxLength.
			get { return PlugUserParameters != null ? PlugUserParameters.RTCDiallingCodeForPABXExit : string.Empty; }
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.RTCDiallingCodeForPABXExit != value)
					PlugUserParameters.RTCDiallingCodeForPABXExit = value;
			}
		}

		public AlarmSystemVocalLanguage PlugVocalLanguage
		{
			// Has no locking attribute and falls back to Unknown. The nested ifs in the setter
			// behave like the combined condition used elsewhere: no write when the area is missing
			// or the value is equal.
			get { return PlugUserParameters != null ? PlugUserParameters.PlugVocalLanguage : AlarmSystemVocalLanguage.Unknown; }
			set
			{
				if (PlugUserParameters != null)
					if (!PlugUserParameters.PlugVocalLanguage.Equals(value))
						PlugUserParameters.PlugVocalLanguage = value;
			}
		}

		[ParameterLockingAttribute("RingbellsNumberBeforeRTCPickupLock", TypeMemoryArea.FactoryOptionsPlug)]
		public byte RingbellsNumberBeforeRTCPickup
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.RingbellsNumberBeforeRTCPickup : default(byte);
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.RingbellsNumberBeforeRTCPickup != value)
					PlugUserParameters.RingbellsNumberBeforeRTCPickup = value;
			}
		}

		[ParameterLockingAttribute("RingbellsNumberDoubleCallLock", TypeMemoryArea.FactoryOptionsPlug)]
		public byte RingbellsNumberDoubleCall
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.RingbellsNumberDoubleCall : default(byte);
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.RingbellsNumberDoubleCall != value)
					PlugUserParameters.RingbellsNumberDoubleCall = value;
			}
		}
		
		#region CorrespondentCallCycle
		
		[ParameterLockingAttribute("CorrespondentCallCycle1Lock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCallCycle CorrespondentCallCycle1
		{
			// Reference-typed parameter: the fallback is null. The setter compares by calling
			// Equals on the currently stored instance, so equality follows PlugCallCycle's own
			// Equals.
			get { return PlugUserParameters != null ? PlugUserParameters.CorrespondentCallCycle1 : null; }
			set
			{
				if (PlugUserParameters != null && !PlugUserParameters.CorrespondentCallCycle1.Equals(value))
					PlugUserParameters.CorrespondentCallCycle1 = value;
			}
		}

		[ParameterLockingAttribute("CorrespondentCallCycle2Lock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCallCycle CorrespondentCallCycle2
		{
			get { return PlugUserParameters != null ? PlugUserParameters.CorrespondentCallCycle2 : null; }
			set
			{
				if (PlugUserParameters != null && !PlugUserParameters.CorrespondentCallCycle2.Equals(value))
					PlugUserParameters.CorrespondentCallCycle2 = value;
			}
		}

		[ParameterLockingAttribute("CorrespondentCallCycle3Lock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCallCycle CorrespondentCallCycle3
		{
			get { return PlugUserParameters != null ? PlugUserParameters.CorrespondentCallCycle3 : null; }
			set
			{
				if (PlugUserParameters != null && !PlugUserParameters.CorrespondentCallCycle3.Equals(value))
					PlugUserParameters.CorrespondentCallCycle3 = value;
			}
		} 
		#endregion
		
		#region Correspondents
		[ParameterLockingAttribute("Correspondent1Lock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCorrespondent Correspondent1
		{
			// The eight correspondent properties only differ by the NumberCorrespondent value they
			// pass. Reads and writes go through GetCorrespondent and SetCorrespondent rather than
			// a property of the area.
			get { return GetCorrespondent(NumberCorrespondent.Correspondent1); }
			set { SetCorrespondent(NumberCorrespondent.Correspondent1, value); }
		}

		[ParameterLockingAttribute("Correspondent2Lock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCorrespondent Correspondent2
		{
			get { return GetCorrespondent(NumberCorrespondent.Correspondent2); }
			set { SetCorrespondent(NumberCorrespondent.Correspondent2, value); }
		}

		[ParameterLockingAttribute("Correspondent3Lock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCorrespondent Correspondent3
		{
			get { return GetCorrespondent(NumberCorrespondent.Correspondent3); }
			set { SetCorrespondent(NumberCorrespondent.Correspondent3, value); }
		}

		[ParameterLockingAttribute("Correspondent4Lock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCorrespondent Correspondent4
		{
			get { return GetCorrespondent(NumberCorrespondent.Correspondent4); }
			set { SetCorrespondent(NumberCorrespondent.Correspondent4, value); }
		}

		[ParameterLockingAttribute("Correspondent5Lock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCorrespondent Correspondent5
		{
			get { return GetCorrespondent(NumberCorrespondent.Correspondent5); }
			set { SetCorrespondent(NumberCorrespondent.Correspondent5, value); }
		}

		[ParameterLockingAttribute("Correspondent6Lock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCorrespondent Correspondent6
		{
			get { return GetCorrespondent(NumberCorrespondent.Correspondent6); }
			set { SetCorrespondent(NumberCorrespondent.Correspondent6, value); }
		}

		[ParameterLockingAttribute("Correspondent7Lock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCorrespondent Correspondent7
		{
			get { return GetCorrespondent(NumberCorrespondent.Correspondent7); }
			set { SetCorrespondent(NumberCorrespondent.Correspondent7, value); }
		}

		[ParameterLockingAttribute("Correspondent8Lock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCorrespondent Correspondent8
		{
			get { return GetCorrespondent(NumberCorrespondent.Correspondent8); }
			set { SetCorrespondent(NumberCorrespondent.Correspondent8, value); }
		}
		#endregion

		[ParameterLockingAttribute("CorrespondentSystemLock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCorrespondentSystem CorrespondentSystem
		{
			// Accesses the area through GetCorrespondentSystem and SetCorrespondentSystem methods
			// instead of a property.
			get { return PlugUserParameters != null ? PlugUserParameters.GetCorrespondentSystem() : null; }
			set
			{
				// The static object.Equals returns true when both sides are null and false when
				// only one is null; otherwise it defers to the instance Equals. A null stored
				// value and a null new value therefore cause no write.
				if (PlugUserParameters != null && !Equals(PlugUserParameters.GetCorrespondentSystem(), value))
					PlugUserParameters.SetCorrespondentSystem(value);
			}
		}

		[ParameterLockingAttribute("GSMAntennaTypeLock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugGSMAntennaType GSMAntennaType
		{
			// Falls back to Internal rather than the enum default when the area is missing.
			get { return PlugUserParameters != null ? PlugUserParameters.GSMAntennaType : PlugGSMAntennaType.Internal; }
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.GSMAntennaType != value)
					PlugUserParameters.GSMAntennaType = value;
			}
		}

		[ParameterLockingAttribute("RingbellsNumberBeforeGSMPickupLock", TypeMemoryArea.FactoryOptionsPlug)]
		public byte RingbellsNumberBeforeGSMPickup
		{
			// Fallback is 3 rings. The range is exposed by RingbellsNumberBeforeGSMPickupMin and
			// RingbellsNumberBeforeGSMPickupMax; the setter itself does not enforce it.
			get { return PlugUserParameters != null ? PlugUserParameters.RingbellsNumberBeforeGSMPickup : (byte)3; }
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.RingbellsNumberBeforeGSMPickup != value)
					PlugUserParameters.RingbellsNumberBeforeGSMPickup = value;
			}
		}

		[ParameterLockingAttribute("GSMPINCodeLock", TypeMemoryArea.FactoryOptionsPlug)]
		public string GSMPINCode
		{
			// Maximum length is given by GSMPINCodeMaxLength; the value is passed to the area
			// unchanged.
			get { return PlugUserParameters != null ? PlugUserParameters.GSMPINCode : string.Empty; }
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.GSMPINCode != value)
					PlugUserParameters.GSMPINCode = value;
			}
		}

		/// <summary>
		/// Uses the same GSMPINCodeLock key as GSMPINCode, so PIN and PUK share one lock entry. The
		/// maximum length comes from GSMPUKCodeMaxLength.
		/// </summary>
		[ParameterLockingAttribute("GSMPINCodeLock", TypeMemoryArea.FactoryOptionsPlug)]
		public string GSMPUKCode
		{
			get { return PlugUserParameters != null ? PlugUserParameters.GSMPUKCode : string.Empty; }
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.GSMPUKCode != value)
					PlugUserParameters.GSMPUKCode = value;
			}
		}

		/// <summary>
		/// The access point name, login and password share the GPRSParametersLock key. Each has its
		/// own maximum length method further down.
		/// </summary>
		[ParameterLockingAttribute("GPRSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
		public string GPRSParameterAccessPointName
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.GPRSParameterAccessPointName : string.Empty;
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.GPRSParameterAccessPointName != value)
					PlugUserParameters.GPRSParameterAccessPointName = value;
			}
		}

		[ParameterLockingAttribute("GPRSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
		public string GPRSParameterLogin
		{
			get { return PlugUserParameters != null ? PlugUserParameters.GPRSParameterLogin : string.Empty; }
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.GPRSParameterLogin != value)
					PlugUserParameters.GPRSParameterLogin = value;
			}
		}

		[ParameterLockingAttribute("GPRSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
		public string GPRSParameterPassword
		{
			get { return PlugUserParameters != null ? PlugUserParameters.GPRSParameterPassword : string.Empty; }
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.GPRSParameterPassword != value)
					PlugUserParameters.GPRSParameterPassword = value;
			}
		}

		/// <summary>
		/// Access point name, login, password and gateway share MMSParametersLock, while the URL
		/// and port below each carry their own lock key.
		/// </summary>
		[ParameterLockingAttribute("MMSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
		public string MMSParameterAccessPointName
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.MMSParameterAccessPointName : string.Empty;
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.MMSParameterAccessPointName != value)
					PlugUserParameters.MMSParameterAccessPointName = value;
			}
		}

		[ParameterLockingAttribute("MMSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
		public string MMSParameterLogin
		{
			get { return PlugUserParameters != null ? PlugUserParameters.MMSParameterLogin : string.Empty; }
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.MMSParameterLogin != value)
					PlugUserParameters.MMSParameterLogin = value;
			}
		}

		[ParameterLockingAttribute("MMSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
		public string MMSParameterPassword
		{
			get { return PlugUserParameters != null ? PlugUserParameters.MMSParameterPassword : string.Empty; }
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.MMSParameterPassword != value)
					PlugUserParameters.MMSParameterPassword = value;
			}
		}

		[ParameterLockingAttribute("MMSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
		public string MMSParameterGateway
		{
			get { return PlugUserParameters != null ? PlugUserParameters.MMSParameterGateway : string.Empty; }
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.MMSParameterGateway != value)
					PlugUserParameters.MMSParameterGateway = value;
			}
		}

		[ParameterLockingAttribute("MMSParameterUrlLock", TypeMemoryArea.FactoryOptionsPlug)]
		public string MMSParameterUrl
		{
			get { return PlugUserParameters != null ? PlugUserParameters.MMSParameterUrl : string.Empty; }
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.MMSParameterUrl != value)
					PlugUserParameters.MMSParameterUrl = value;
			}
		}

		[ParameterLockingAttribute("MMSParameterPortLock", TypeMemoryArea.FactoryOptionsPlug)]
		public ushort MMSParameterPort
		{
			// When the area is missing, this constant is returned instead of 0.
			get { return PlugUserParameters != null ? PlugUserParameters.MMSParameterPort : (ushort)61731; }
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.MMSParameterPort != value)
					PlugUserParameters.MMSParameterPort = value;
			}
		}

		/// <summary>
		/// The on/off state has its own lock key. The call type, number and text below all share
		/// CreditMonitoringLock.
		/// </summary>
		[ParameterLockingAttribute("CreditMonitoringStateLock", TypeMemoryArea.FactoryOptionsPlug)]
		public AlarmSystemFunctionState CreditMonitoringState
		{
			get { return PlugUserParameters != null ? PlugUserParameters.CreditMonitoringState : default(AlarmSystemFunctionState); }
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.CreditMonitoringState != value)
					PlugUserParameters.CreditMonitoringState = value;
			}
		}

		[ParameterLockingAttribute("CreditMonitoringLock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugCreditMonitoringCallProtocol CreditMonitoringCallType
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.CreditMonitoringCallType : default(PlugCreditMonitoringCallProtocol);
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.CreditMonitoringCallType != value)
					PlugUserParameters.CreditMonitoringCallType = value;
			}
		}

		[ParameterLockingAttribute("CreditMonitoringLock", TypeMemoryArea.FactoryOptionsPlug)]
		public string CreditMonitoringNumber
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.CreditMonitoringNumber : string.Empty;
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.CreditMonitoringNumber != value)
					PlugUserParameters.CreditMonitoringNumber = value;
			}
		}

		[ParameterLockingAttribute("CreditMonitoringLock", TypeMemoryArea.FactoryOptionsPlug)]
		public string CreditMonitoringText
		{
			get
			{
				return PlugUserParameters != null ? PlugUserParameters.CreditMonitoringText : string.Empty;
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.CreditMonitoringText != value)
					PlugUserParameters.CreditMonitoringText = value;
			}
		}

		[ParameterLockingAttribute("SIMValidityStateLock", TypeMemoryArea.FactoryOptionsPlug)]
		public AlarmSystemFunctionState SIMValidityState
		{
			get
			{
				return PlugUserParameters != null
					? PlugUserParameters.SIMValidityState
					: default(AlarmSystemFunctionState);
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.SIMValidityState != value)
					PlugUserParameters.SIMValidityState = value;
			}
		}

		/// <summary>
		/// Uses static Equals like CorrespondentSystem, so two nulls compare equal and no write
		/// happens.
		/// </summary>
		[ParameterLockingAttribute("SIMValidityDateLock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugSimValidityDate SIMValidityDate
		{
			get { return PlugUserParameters != null ? PlugUserParameters.SIMValidityDate : null; }
			set
			{
				if (PlugUserParameters != null && !Equals(PlugUserParameters.SIMValidityDate, value))
					PlugUserParameters.SIMValidityDate = value;
			}
		}
		/// <summary>
		/// Falls back to Active when the area is missing.
		/// </summary>
		[ParameterLockingAttribute("DHCPServiceStateLock", TypeMemoryArea.FactoryOptionsPlug)]
		public AlarmSystemFunctionState DHCPServiceState
		{
			get
			{
				return PlugUserParameters != null
					? PlugUserParameters.DHCPServiceState
					: AlarmSystemFunctionState.Active;
			}
			set
			{
				if (PlugUserParameters != null && PlugUserParameters.DHCPServiceState != value)
					PlugUserParameters.DHCPServiceState = value;
			}
		}
		/// <summary>
		/// The static address, subnet mask, gateway and the two DNS addresses all use
		/// PlugNetworkAddress. Each fallback is null, and each setter compares through the stored
		/// instance's Equals.
		/// </summary>
		[ParameterLockingAttribute("StaticIPAddressLock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugNetworkAddress StaticIPAddress
		{
			get { return PlugUserParameters != null ? PlugUserParameters.StaticIPAddress : null; }
			set
			{
				if (PlugUserParameters != null && !(PlugUserParameters.StaticIPAddress.Equals(value)))
					PlugUserParameters.StaticIPAddress = value;
			}
		}

		[ParameterLockingAttribute("StaticSubnetMaskLock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugNetworkAddress StaticSubnetMask
		{
			get { return PlugUserParameters != null ? PlugUserParameters.StaticSubnetMask : null; }
			set
			{
				if (PlugUserParameters != null && !(PlugUserParameters.StaticSubnetMask.Equals(value)))
					PlugUserParameters.StaticSubnetMask = value;
			}
		}

		[ParameterLockingAttribute("StaticGatewayAddressLock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugNetworkAddress StaticGatewayAddress
		{
			get { return PlugUserParameters != null ? PlugUserParameters.StaticGatewayAddress : null; }
			set
			{
				if (PlugUserParameters != null && !(PlugUserParameters.StaticGatewayAddress.Equals(value)))
					PlugUserParameters.StaticGatewayAddress = value;
			}
		}

		[ParameterLockingAttribute("PrimaryDNSAddressLock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugNetworkAddress PrimaryDNSAddress
		{
			get { return PlugUserParameters != null ? PlugUserParameters.PrimaryDNSAddress : null; }
			set
			{
				if (PlugUserParameters != null && !(PlugUserParameters.PrimaryDNSAddress.Equals(value)))
					PlugUserParameters.PrimaryDNSAddress = value;
			}
		}

		[ParameterLockingAttribute("SecondaryDNSAddressLock", TypeMemoryArea.FactoryOptionsPlug)]
		public PlugNetworkAddress SecondaryDNSAddress
		{
			get { return PlugUserParameters != null ? PlugUserParameters.SecondaryDNSAddress : null; }
			set
			{
				if (PlugUserParameters != null && !(PlugUserParameters.SecondaryDNSAddress.Equals(value)))
					PlugUserParameters.SecondaryDNSAddress = value;
			}
		}

		/// <summary>
		/// From here to the end of the region no property carries a ParameterLockingAttribute.
		/// Unlike CorrespondentSystem, this one maps directly to an area property.
		/// </summary>
		public PlugCorrespondentSystem CorrespondentService
		{
			get { return PlugUserParameters != null ? PlugUserParameters.CorrespondentService : null; }
			set
			{
				if (PlugUserParameters != null && !PlugUserParameters.CorrespondentService.Equals(value))
					PlugUserParameters.CorrespondentService = value;
			}
		}

		/// <summary>
		/// The download access properties use the nested-if form; the behaviour is the same as the
		/// combined guard: no write when the area is null or the value is equal.
		/// </summary>
		public PlugDownloadAccessType DownloadAccessInstaller
		{
			get { return PlugUserParameters != null ? PlugUserParameters.DownloadAccessInstaller : default(PlugDownloadAccessType); }
			set
			{
				if (PlugUserParameters != null)
					if (!PlugUserParameters.DownloadAccessInstaller.Equals(value))
						PlugUserParameters.DownloadAccessInstaller = value;
			}
		}

		public PlugDownloadAccessType DownloadAccessMonitoringOperator
		{
			get { return PlugUserParameters != null ? PlugUserParameters.DownloadAccessMonitoringOperator : default(PlugDownloadAccessType); }
			set
			{
				if (PlugUserParameters != null)
					if (!PlugUserParameters.DownloadAccessMonitoringOperator.Equals(value))
						PlugUserParameters.DownloadAccessMonitoringOperator = value;
			}
		}

		public AlarmSystemFunctionState DownloadAccessClient
		{
			get { return PlugUserParameters != null ? PlugUserParameters.DownloadAccessClient : default(AlarmSystemFunctionState); }
			set
			{
				if (PlugUserParameters != null)
					if (!PlugUserParameters.DownloadAccessClient.Equals(value))
						PlugUserParameters.DownloadAccessClient = value;
			}
		}

		public AlarmSystemFunctionState AlarmMovieSaving
		{
			get { return PlugUserParameters != null ? PlugUserParameters.AlarmMovieSaving : default(AlarmSystemFunctionState); }
			set
			{
				if (PlugUserParameters != null)
					if (!PlugUserParameters.AlarmMovieSaving.Equals(value))
						PlugUserParameters.AlarmMovieSaving = value;
			}
		}

		public AlarmSystemFunctionState AlarmRouting
		{
			get { return PlugUserParameters != null ? PlugUserParameters.AlarmRouting : default(AlarmSystemFunctionState); }
			set
			{
				if (PlugUserParameters != null)
					if (!PlugUserParameters.AlarmRouting.Equals(value))
						PlugUserParameters.AlarmRouting = value;
			}
		}

		public AlarmSystemFunctionState AutomaticTimeAdjustement
		{
			get { return PlugUserParameters != null ? PlugUserParameters.AutomaticTimeAdjustement : default(AlarmSystemFunctionState); }
			set
			{
				if (PlugUserParameters != null)
					if (!PlugUserParameters.AutomaticTimeAdjustement.Equals(value))
						PlugUserParameters.AutomaticTimeAdjustement = value;
			}
		}

		public AlarmSystemFunctionState AutomaticConnexionToMonitor
		{
			get { return PlugUserParameters != null ? PlugUserParameters.AutomaticConnexionToMonitor : default(AlarmSystemFunctionState); }
			set
			{
				if (PlugUserParameters != null)
					if (!PlugUserParameters.AutomaticConnexionToMonitor.Equals(value))
						PlugUserParameters.AutomaticConnexionToMonitor = value;
			}
		}

		public PlugNetworkAddress AddressMonitor
		{
			get { return PlugUserParameters != null ? PlugUserParameters.AddressMonitor : null; }
			set
			{
				if (PlugUserParameters != null && !PlugUserParameters.AddressMonitor.Equals(value))
					PlugUserParameters.AddressMonitor = value;
			}
		}

		/// <summary>
		/// The port falls back to 0 when the area is missing. No range check is applied here.
		/// </summary>
		public ushort IpPortMonitor
		{
			get { return PlugUserParameters != null ? PlugUserParameters.IpPortMonitor : default(ushort); }
			set
			{
				if (PlugUserParameters != null)
					if (!PlugUserParameters.IpPortMonitor.Equals(value))
						PlugUserParameters.IpPortMonitor = value;
			}
		}

		/// <summary>
		/// A second monitor port held separately from IpPortMonitor, with the same fallback and
		/// guard.
		/// </summary>
		public ushort ViewcomIpPortMonitor
		{
			get { return PlugUserParameters != null ? PlugUserParameters.ViewcomIpPortMonitor : default(ushort); }
			set
			{
				if (PlugUserParameters != null)
					if (!PlugUserParameters.ViewcomIpPortMonitor.Equals(value))
						PlugUserParameters.ViewcomIpPortMonitor = value;
			}
		}

		/// <summary>
		/// The properties from here on read the separate video parameters area
		/// (PlugUserParametersVideo). It is assigned in its own step of
		/// AssertMemoryBlocksAreCorrectAndUpdated.
		/// </summary>
		public AlarmSystemVideoMode VideoMode
		{
			get { return PlugUserParametersVideo != null ? PlugUserParametersVideo.VideoMode : default(AlarmSystemVideoMode); }
			set
			{
				if (PlugUserParametersVideo != null)
					if (!PlugUserParametersVideo.VideoMode.Equals(value))
						PlugUserParametersVideo.VideoMode = value;
			}
		}
		public PlugNetworkAddress GatewayIpAddress
		{
			get { return PlugUserParametersVideo != null ? PlugUserParametersVideo.GatewayIpAddress : null; }
			set
			{
				if (PlugUserParametersVideo != null && !PlugUserParametersVideo.GatewayIpAddress.Equals(value))
					PlugUserParametersVideo.GatewayIpAddress = value;
			}
		}

		/// <summary>
		/// Read-only camera counters from the video area. Each falls back to 0 when that area is
		/// missing.
		/// </summary>
		public byte MaximumConfigurableCameras
		{
			get { return PlugUserParametersVideo != null ? PlugUserParametersVideo.MaximumConfigurableCameras : default(byte); }
		}

		public byte ConfiguratedCamerasNumber
		{
			get { return PlugUserParametersVideo != null ? PlugUserParametersVideo.ConfiguratedCamerasNumber : default(byte); }
		}

		public byte CamerasDiscoveryMethod
		{
			get { return PlugUserParametersVideo != null ? PlugUserParametersVideo.CamerasDiscoveryMethod : default(byte); }
		}

		/// <summary>
		/// The UPnP profile, port and URL live in the video area. Their setters use the same
		/// differ-then-write guard.
		/// </summary>
		public UpnpIgdProfile UpnpIgdProfile
		{
			get { return PlugUserParametersVideo != null ? PlugUserParametersVideo.UpnpIgdProfile : default(UpnpIgdProfile); }
			set
			{
				if (PlugUserParametersVideo != null)
					if (!PlugUserParametersVideo.UpnpIgdProfile.Equals(value))
						PlugUserParametersVideo.UpnpIgdProfile = value;
			}
		}

		public int UpnpPort
		{
			get { return PlugUserParametersVideo != null ? PlugUserParametersVideo.UpnpPort : default(int); }
			set
			{
				if (PlugUserParametersVideo != null)
					if (!PlugUserParametersVideo.UpnpPort.Equals(value))
						PlugUserParametersVideo.UpnpPort = value;
			}
		}

		/// <summary>
		/// Falls back to an empty string. The setter compares with the stored string's Equals; the
		/// maximum length is given by UpnpUrlMaxLength.
		/// </summary>
		public string UpnpUrl
		{
			get { return PlugUserParametersVideo != null ? PlugUserParametersVideo.UpnpUrl : String.Empty; }
			set
			{
				if (PlugUserParametersVideo != null && !PlugUserParametersVideo.UpnpUrl.Equals(value))
					PlugUserParametersVideo.UpnpUrl = value;
			}
		}

		/// <summary>
		/// Camera association for armed system 1; the value type is PlugCameraOnAssociation. Its
		/// fallback is null.
		/// </summary>
		public PlugCameraOnAssociation ArmedSystem1
		{
			get { return PlugUserParametersVideo != null ? PlugUserParametersVideo.ArmedSystem1 : null; }
			set
			{
				if (PlugUserParametersVideo != null && !PlugUserParametersVideo.ArmedSystem1.Equals(value))
					PlugUserParametersVideo.ArmedSystem1 = value;
			}
		}

		public PlugCameraOnAssociation ArmedSystem2
		{
			get { return PlugUserParametersVideo != null ? PlugUserParametersVideo.ArmedSystem2 : null; }
			set
			{
				if (PlugUserParametersVideo != null && !PlugUserParametersVideo.ArmedSystem2.Equals(value))
					PlugUserParametersVideo.ArmedSystem2 = value;
			}
		}

		/// <summary>
		/// The stopped-system associations use PlugCameraOffAssociation rather than the
		/// on-association type used by the armed ones.
		/// </summary>
		public PlugCameraOffAssociation StoppedSystem1
		{
			get { return PlugUserParametersVideo != null ? PlugUserParametersVideo.StoppedSystem1 : null; }
			set
			{
				if (PlugUserParametersVideo != null && !PlugUserParametersVideo.StoppedSystem1.Equals(value))
					PlugUserParametersVideo.StoppedSystem1 = value;
			}
		}

		public PlugCameraOffAssociation StoppedSystem2
		{
			get { return PlugUserParametersVideo != null ? PlugUserParametersVideo.StoppedSystem2 : null; }
			set
			{
				if (PlugUserParametersVideo != null && !PlugUserParametersVideo.StoppedSystem2.Equals(value))
					PlugUserParametersVideo.StoppedSystem2 = value;
			}
		}

		#endregion

		#region Variables

		/// <summary>
		/// Assigned only by AssertMemoryBlocksAreCorrectAndUpdated. It holds the same instance that
		/// is stored under UserParametersPlug in MemoryBlocks. Null until then, which is what every
		/// user-parameter fallback checks.
		/// </summary>
		protected MemoryAreaPlugUserParameters003Bo PlugUserParameters { get; set; }

		/// <summary>
		/// Holds the instance stored under UserParametersVideo; the video-related properties and
		/// methods test it for null.
		/// </summary>
		protected MemoryAreaPlugUserParametersVideo005Bo PlugUserParametersVideo { get; set; }

		/// <summary>
		/// Holds the instance stored under FactoryOptionsPlug; this type does not read it
		/// elsewhere.
		/// </summary>
		protected MemoryAreaPlugFactoryOptionsPlug002Bo PlugFactoryOptions { get; set; }

		/// <summary>
		/// Holds the instance stored under ProductionPlug. AddressInova, CodedReference and
		/// ManufacturingDate read from it.
		/// </summary>
		protected MemoryAreaCommonProduction1Bo PlugProduction { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Passes all values to the base constructor; the typed memory area properties stay null
		/// here.
		/// </summary>
		public PlugDevice003Bo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
			: base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded) { }

		/// <summary>
		/// Builds a device from a parameter dictionary. Ids are Guid.Empty and the address is
		/// "000000", which AddressInova treats as undefined and later replaces from the production
		/// area. The index, login date, memory areas and loaded flag come from the static
		/// GetParameter helpers.
		/// </summary>
		public PlugDevice003Bo(IDictionary<string, Object> parameters)
			: this(Guid.Empty, Guid.Empty, GetParameterDeviceIndex(parameters), "000000", GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterLoaded(parameters)) { }

		/// <summary>
		/// Copy-style constructor delegating entirely to the base type.
		/// </summary>
		public PlugDevice003Bo(PlugDeviceBo device) : base(device) { }

		#endregion

		#region PlugDeviceBo implementation

		/// <summary>
		/// The non-short-circuit &amp; on two bools gives true only when both are true: (true,
		/// true) returns true, while (true, false) returns false.
		/// </summary>
		public bool IsIPMediaTypesDisplayable(bool isGsmGprs, bool isAdsl)
		{
			return isGsmGprs & isAdsl;
		}

		/// <summary>
		/// Same rule as IsIPMediaTypesDisplayable, applied to GSM/GPRS and RTC.
		/// </summary>
		public bool IsVocalMediaTypesDisplayable(bool isGsmGprs, bool isRtc)
		{
			return isGsmGprs & isRtc;
		}

		/// <summary>
		/// This and the following limit methods return static constants of the memory area class.
		/// They answer even before any memory area is assigned.
		/// </summary>
		public byte FirstCallCycleHourMin()
		{
			return MemoryAreaPlugUserParameters003Bo.FirstCallCycleHourMin;
		}

		public byte FirstCallCycleHourMax()
		{
			return MemoryAreaPlugUserParameters003Bo.FirstCallCycleHourMax;
		}

		public byte FirstCallCycleMinuteMin()
		{
			return MemoryAreaPlugUserParameters003Bo.FirstCallCycleMinuteMin;
		}

		public byte FirstCallCycleMinuteMax()
		{
			return MemoryAreaPlugUserParameters003Bo.FirstCallCycleMinuteMax;
		}

		public byte CallCyclePeriodicityMin()
		{
			return MemoryAreaPlugUserParameters003Bo.CallCyclePeriodicityMin;
		}

		public byte CallCyclePeriodicityMax()
		{
			return MemoryAreaPlugUserParameters003Bo.CallCyclePeriodicityMax;
		}

		/// <summary>
		/// Upper bound for RTCDiallingCodeForPABXExit; the property setter does not check it.
		/// </summary>
		public int RTCDiallingCodeForPABXExitMaxLength()
		{
			return MemoryAreaPlugUserParameters003Bo.RTCDiallingCodeForPABXExitMaxLength;
		}

		/// <summary>
		/// A method carrying a lock attribute for FSKCodeLock. Returns the area's code for the
		/// given type, or 0 when the area is missing.
		/// </summary>
		[ParameterLockingAttribute("FSKCodeLock", TypeMemoryArea.FactoryOptionsPlug)]
		public byte GetFSKCode(PlugFSKCode fskCodeType)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetFSKCode called.");
			return PlugUserParameters != null ? PlugUserParameters.GetFSKCode(fskCodeType) : default(byte);
		}

		/// <summary>
		/// Reads the current code first and writes only when it differs. Nothing happens when the
		/// user parameters area is null.
		/// </summary>
		public void SetFSKCode(PlugFSKCode fskCodeType, byte code)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetFSKCode called.");
			if (PlugUserParameters != null && PlugUserParameters.GetFSKCode(fskCodeType) != code)
				PlugUserParameters.SetFSKCode(fskCodeType, code);
		}

		/// <summary>
		/// Bounds for FSK codes; SetFSKCode does not apply them itself.
		/// </summary>
		public byte FSKCodeMin()
		{
			return MemoryAreaPlugUserParameters003Bo.FSKCodeMin;
		}

		public byte FSKCodeMax()
		{
			return MemoryAreaPlugUserParameters003Bo.FSKCodeMax;
		}

		/// <summary>
		/// Private helper behind the Correspondent1 to Correspondent8 getters. Returns null before
		/// the user parameters area is assigned.
		/// </summary>
		PlugCorrespondent GetCorrespondent(NumberCorrespondent correspondentIndex)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetCorrespondent called.");
			return PlugUserParameters != null ? PlugUserParameters.GetCorrespondent(correspondentIndex) : null;
		}

		/// <summary>
		/// Uses static Equals, so replacing a null correspondent with null does not write. Any
		/// other change is stored through the area's SetCorrespondent.
		/// </summary>
		public void SetCorrespondent(NumberCorrespondent correspondentIndex, PlugCorrespondent plugCorrespondent)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetCorrespondent called.");
			if (PlugUserParameters != null && !Equals(PlugUserParameters.GetCorrespondent(correspondentIndex), plugCorrespondent))
				PlugUserParameters.SetCorrespondent(correspondentIndex, plugCorrespondent);
		}

		/// <summary>
		/// The correspondent identifier has a default maximum length plus dedicated lengths for
		/// FSK2000, Viewcom IP and VdsSecure IP. All are constants of the user parameters class.
		/// </summary>
		public int CorrespondentsIdDefaultMaxLength()
		{
			return MemoryAreaPlugUserParameters003Bo.CorrespondentsIdDefaultMaxLength;
		}

		public int CorrespondentsIdFSK2000CodeLength()
		{
			return MemoryAreaPlugUserParameters003Bo.CorrespondentsIdFSK2000CodeLength;
		}

		public int CorrespondentsIdViewcomIPLength()
		{
			return MemoryAreaPlugUserParameters003Bo.CorrespondentsIdViewcomIPLength;
		}

		public int CorrespondentsIdVdsSecureIpLength()
		{
			return MemoryAreaPlugUserParameters003Bo.CorrespondentsIdVdsSecureIpLength;
		}

		public int CorrespondentsNumberMaxLength()
		{
			return MemoryAreaPlugUserParameters003Bo.CorrespondentsNumberMaxLength;
		}

		/// <summary>
		/// Range limits for RingbellsNumberBeforeGSMPickup, whose fallback value of 3 is returned
		/// when the area is missing.
		/// </summary>
		public byte RingbellsNumberBeforeGSMPickupMin()
		{
			return MemoryAreaPlugUserParameters003Bo.RingbellsNumberBeforeGSMPickupMin;
		}

		public byte RingbellsNumberBeforeGSMPickupMax()
		{
			return MemoryAreaPlugUserParameters003Bo.RingbellsNumberBeforeGSMPickupMax;
		}

		/// <summary>
		/// Length limits for the GSM PIN and PUK strings.
		/// </summary>
		public int GSMPINCodeMaxLength()
		{
			return MemoryAreaPlugUserParameters003Bo.GSMPINCodeMaxLength;
		}

		public int GSMPUKCodeMaxLength()
		{
			return MemoryAreaPlugUserParameters003Bo.GSMPUKCodeMaxLength;
		}

		/// <summary>
		/// Length limits for the three GPRS strings.
		/// </summary>
		public int GPRSParameterAccessPointNameMax()
		{
			return MemoryAreaPlugUserParameters003Bo.GPRSParameterAccessPointNameMax;
		}

		public int GPRSParameterLoginMax()
		{
			return MemoryAreaPlugUserParameters003Bo.GPRSParameterLoginMax;
		}

		public int GPRSParameterPasswordMax()
		{
			return MemoryAreaPlugUserParameters003Bo.GPRSParameterPasswordMax;
		}

		public int MMSParameterAccessPointNameMax()
		{
			return MemoryAreaPlugUserParameters003Bo.MMSParameterAccessPointNameMax;
		}

		public int MMSParameterLoginMax()
		{
			return MemoryAreaPlugUserParameters003Bo.MMSParameterLoginMax;
		}

		public int MMSParameterPasswordMax()
		{
			return MemoryAreaPlugUserParameters003Bo.MMSParameterPasswordMax;
		}

		public int MMSParameterGatewayMax()
		{
			return MemoryAreaPlugUserParameters003Bo.MMSParameterGatewayMax;
		}

		public int MMSParameterUrlMax()
		{
			return MemoryAreaPlugUserParameters003Bo.MMSParameterUrlMax;
		}

		/// <summary>
		/// Length limits for the credit monitoring number and text.
		/// </summary>
		public int CreditMonitoringNumberMaxLength()
		{
			return MemoryAreaPlugUserParameters003Bo.CreditMonitoringNumberMaxLength;
		}

		public int CreditMonitoringTextMaxLength()
		{
			return MemoryAreaPlugUserParameters003Bo.CreditMonitoringTextMaxLength;
		}

		/// <summary>
		/// Forwards the new camera count to the video area and does nothing when that area is
		/// missing; the count is passed on without checks.
		/// </summary>
		public void AccomodateMemoryAreaLengthForCameras(int newCamerasNumber)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - AccomodateMemoryAreaLengthForCameras called.");
			if (PlugUserParametersVideo != null)
				PlugUserParametersVideo.AccomodateMemoryAreaLengthForCameras(newCamerasNumber);
		}

		/// <summary>
		/// The &amp;&amp; short-circuit returns false without touching the video area when it is
		/// null.
		/// </summary>
		public bool IsVideoModePlugAndPlay(AlarmSystemVideoMode videoMode)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - IsVideoModePlugAndPlay called.");
			return PlugUserParametersVideo != null && PlugUserParametersVideo.IsVideoModePlugAndPlay(videoMode);
		}

		/// <summary>
		/// Overload without a mode argument; it returns false when the video area is missing.
		/// </summary>
		public bool IsVideoModePlugAndPlay()
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - IsVideoModePlugAndPlay called.");
			return PlugUserParametersVideo != null && PlugUserParametersVideo.IsVideoModePlugAndPlay();
		}

		/// <summary>
		/// Limit for UpnpUrl, taken from the video area class rather than the user parameters
		/// class.
		/// </summary>
		public int UpnpUrlMaxLength()
		{
			return MemoryAreaPlugUserParametersVideo005Bo.UpnpUrlMaxLength;
		}
		
		/// <summary>
		/// Returns a pair of camera numbers for the detector. Falls back to (0, 0) when the video
		/// area is missing.
		/// </summary>
		public Tuple<byte, byte> GetDetectorAssociatedCameras(int connectedDetectorIndex)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetDetectorAssociatedCameras called.");
			return PlugUserParametersVideo != null ? PlugUserParametersVideo.GetDetectorAssociatedCameras(connectedDetectorIndex) : new Tuple<byte, byte>(default(byte), default(byte));
		}

		/// <summary>
		/// Writes only when the requested pair differs from the stored one; nothing happens when
		/// the video area is null.
		/// </summary>
		public void SetDetectorAssociatedCameras(int connectedDetectorIndex, int firstCameraNumber, int secondCameraNumber)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetDetectorAssociatedCameras called.");
			if (PlugUserParametersVideo != null)
			{
				var currentAssociation = PlugUserParametersVideo.GetDetectorAssociatedCameras(connectedDetectorIndex);
				// The byte tuple items are widened to int for comparison. Stored (2, 5) with
				// arguments (2, 5) does not write, while (2, 6) does. An argument above 255 can
				// never match a byte and always leads to a write.
				if (currentAssociation.Item1 != firstCameraNumber || currentAssociation.Item2 != secondCameraNumber)
					PlugUserParametersVideo.SetDetectorAssociatedCameras(connectedDetectorIndex, firstCameraNumber, secondCameraNumber);
			}
		}

		/// <summary>
		/// Falls back to a new empty list rather than null when the video area is missing.
		/// </summary>
		public IList<byte> GetCameraAssociatedDetectors(int connectedCameraIndex)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetCameraAssociatedDetectors called.");
			return PlugUserParametersVideo != null ? PlugUserParametersVideo.GetCameraAssociatedDetectors(connectedCameraIndex) : new List<byte>();
		}

		/// <summary>
		/// Falls back to an empty string when the video area is missing.
		/// </summary>
		public String GetNameCamera(int connectedCameraIndex)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetNameCamera called.");
			return PlugUserParametersVideo != null ? PlugUserParametersVideo.GetNameCamera(connectedCameraIndex) : String.Empty;
		}

		/// <summary>
		/// Compares by calling Equals on the currently stored name and writes only when it differs.
		/// </summary>
		public void SetNameCamera(int connectedCameraIndex, String name)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetNameCamera called.");
			if (PlugUserParametersVideo != null && !PlugUserParametersVideo.GetNameCamera(connectedCameraIndex).Equals(name))
				PlugUserParametersVideo.SetNameCamera(connectedCameraIndex, name);
		}

		/// <summary>
		/// Length limits for camera name, login and password, taken from the video area class.
		/// </summary>
		public int NameCameraMaxLength()
		{
			return MemoryAreaPlugUserParametersVideo005Bo.NameCameraMaxLength;
		}

		public int LoginCameraMaxLength()
		{
			return MemoryAreaPlugUserParametersVideo005Bo.LoginCameraMaxLength;
		}

		public int PasswordCameraMaxLength()
		{
			return MemoryAreaPlugUserParametersVideo005Bo.PasswordCameraMaxLength;
		}

		/// <summary>
		/// Range and fixed values for camera remote ports, exposed from the video area class. No
		/// method here applies them.
		/// </summary>
		public int RemotePortCameraMinValue()
		{
			return MemoryAreaPlugUserParametersVideo005Bo.RemotePortCameraMinValue;
		}

		public int RemotePortCameraMaxValue()
		{
			return MemoryAreaPlugUserParametersVideo005Bo.RemotePortCameraMaxValue;
		}

		public int RemotePortBaseValue()
		{
			return MemoryAreaPlugUserParametersVideo005Bo.RemotePortBaseValue;
		}

		public int RemotePortPlugAndPlayValue()
		{
			return MemoryAreaPlugUserParametersVideo005Bo.RemotePortPlugAndPlayValue;
		}

		/// <summary>
		/// Unlike GetCameraAssociatedDetectors, the fallback here is null rather than an empty
		/// list.
		/// </summary>
		public IList<PlugCamera> GetPlugCameras()
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetPlugCameras called.");
			return PlugUserParametersVideo != null ? PlugUserParametersVideo.GetPlugCameras() : null;
		}

		/// <summary>
		/// Returns null when the video area is missing.
		/// </summary>
		public PlugCamera GetPlugCamera(int connectedCameraIndex)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetPlugCamera called.");
			return PlugUserParametersVideo != null ? PlugUserParametersVideo.GetPlugCamera(connectedCameraIndex) : null;
		}

		/// <summary>
		/// SequenceEqual compares element by element in order using each camera's Equals. The same
		/// cameras in a different order therefore count as a change and are written.
		/// </summary>
		public void SetPlugCameras(IList<PlugCamera> cameras)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetPlugCameras called.");
			if (PlugUserParametersVideo != null && !PlugUserParametersVideo.GetPlugCameras().SequenceEqual(cameras))
				PlugUserParametersVideo.SetPlugCameras(cameras);
		}

		/// <summary>
		/// Looks up the stored camera at the same index and writes only when it differs; nothing
		/// happens when the video area is null.
		/// </summary>
		public void SetPlugCamera(int orderedCameraIndex, PlugCamera camera)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetPlugCamera called.");
			if (PlugUserParametersVideo != null && !PlugUserParametersVideo.GetPlugCamera(orderedCameraIndex).Equals(camera))
				PlugUserParametersVideo.SetPlugCamera(orderedCameraIndex, camera);
		}

		/// <summary>
		/// Validates MemoryBlocks and binds the four typed properties. It throws DeviceException
		/// when the count check fails or a required area is missing.
		/// </summary>
		protected override void AssertMemoryBlocksAreCorrectAndUpdated()
		{
			// The base checks run first, so a failure there stops this method before any typed
			// property is assigned.
			base.AssertMemoryBlocksAreCorrectAndUpdated();
			if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - AssertMemoryBlocksAreCorrectAndUpdated called.");

			MemoryAreaBo memoryArea;
			// Every area below is versioned with the Plug device type.
			var type = TypeDevice.Plug;

			// Only non-optional keys are counted, so optional areas may be present without
			// failing. Four non-optional keys still pass if one of them is the wrong type; the
			// TryGetValue lookups below then throw.
			if (MemoryBlocks.Keys.Count(x => !x.IsOptional()) != DeviceDefaultMemoryAreas.Count)
			{
				var error = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The property 'MemoryBlocks' does not match the expected size.";
				m_Logger.Error(error);
				throw new DeviceException("The property 'MemoryBlocks' does not match the expected size.");
			}

			var typeMemoryArea = TypeMemoryArea.UserParametersPlug;
			// The chained assignment stores the versioned area both back into the dictionary and
			// in the typed property, so both refer to the same object. The cast throws
			// InvalidCastException if the returned area is not the expected version.
			if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
				MemoryBlocks[typeMemoryArea] = PlugUserParameters = (MemoryAreaPlugUserParameters003Bo)DeviceUtils.GetVersionedMemoryArea(type, memoryArea, typeMemoryArea, memoryArea.Loaded);
			else
			{
				var error = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'UserParametersPlug' memory area does not exist.";
				m_Logger.Error(error);
				throw new DeviceException("The expected 'UserParametersPlug' memory area does not exist.");
			}

			// Areas are bound one after another. If a later lookup throws, the properties assigned
			// before it keep their new areas.
			typeMemoryArea = TypeMemoryArea.UserParametersVideo;
			if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
				MemoryBlocks[typeMemoryArea] = PlugUserParametersVideo = (MemoryAreaPlugUserParametersVideo005Bo)DeviceUtils.GetVersionedMemoryArea(type, memoryArea, typeMemoryArea, memoryArea.Loaded);
			else
			{
				var error = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'UserParametersVideo' memory area does not exist.";
				m_Logger.Error(error);
				throw new DeviceException("The expected 'UserParametersVideo' memory area does not exist.");
			}

			// FactoryOptionsPlug is bound here even though no getter in this type reads
			// PlugFactoryOptions.
			typeMemoryArea = TypeMemoryArea.FactoryOptionsPlug;
			if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
				MemoryBlocks[typeMemoryArea] = PlugFactoryOptions = (MemoryAreaPlugFactoryOptionsPlug002Bo)DeviceUtils.GetVersionedMemoryArea(type, memoryArea, typeMemoryArea, memoryArea.Loaded);
			else
			{
				var error = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'FactoryOptionsPlug' memory area does not exist.";
				m_Logger.Error(error);
				throw new DeviceException("The expected 'FactoryOptionsPlug' memory area does not exist.");
			}

			// Binding the production area last means AddressInova can only resolve an undefined
			// address once this step has succeeded.
			typeMemoryArea = TypeMemoryArea.ProductionPlug;
			if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
				MemoryBlocks[typeMemoryArea] = PlugProduction = (MemoryAreaCommonProduction1Bo)DeviceUtils.GetVersionedMemoryArea(type, memoryArea, typeMemoryArea, memoryArea.Loaded);
			else
			{
				var error = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'ProductionPlug' memory area does not exist.";
				m_Logger.Error(error);
				throw new DeviceException("The expected 'ProductionPlug' memory area does not exist.");
			}
		}

		/// <summary>
		/// Delegates the choice of protocols to the user parameters area for the given media flags.
		/// When that area is missing, it returns a one-element list holding UnknowValue.
		/// </summary>
		public IList<PlugVariableCorrespondentCallProtocol> PlugVariableCorrespondentCallProtocols(bool isRtc, bool isGsmGprs, bool isAdsl)
		{
			return PlugUserParameters != null
				? PlugUserParameters.GetPlugVariableCorrespondentCallProtocols(isRtc, isGsmGprs, isAdsl)
				: new List<PlugVariableCorrespondentCallProtocol> { PlugVariableCorrespondentCallProtocol.UnknowValue };
		}

		/// <summary>
		/// Falls back to an empty list, unlike the correspondent variant, which returns a list with
		/// UnknowValue.
		/// </summary>
		public IList<PlugCreditMonitoringCallProtocol> PlugVariableCreditMonitoringCallProtocol()
		{
			return PlugUserParameters != null
				? PlugUserParameters.GetPlugVariableCreditMonitoringCallProtocol()
				: new List<PlugCreditMonitoringCallProtocol>();
		}

		/// <summary>
		/// Lets callers name a parameter with a lambda such as d =&gt; d.GSMPINCode. The expression
		/// is turned into its MemberInfo and handed to the GetParameterVisibility overload that
		/// takes a MemberInfo.
		/// </summary>
		public ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<PlugDevice003Bo, TValue>> selector)
		{
			return GetParameterVisibility(selector.GetMemberInfo());
		}
		#endregion
	}
}
