namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Inorec
{
	/// <summary>
	/// Channel a relay follows. Values are explicit and contiguous from 0 to 58, so new channels
	/// must take 59 onward rather than be inserted.
	/// </summary>
	public enum InorecRelayConfigurationCanal
	{
		NoCanal = 0,
		Warning = 1,
		Dissuasion = 2,
		Prealarm = 3,
		IntrusionAllGroups = 4,
		IntrusionGroup1 = 5,
		IntrusionGroup2 = 6,
		IntrusionGroup3 = 7,
		IntrusionGroup4 = 8,
		IntrusionGroup5 = 9,
		IntrusionGroup6 = 10,
		IntrusionGroup7 = 11,
		IntrusionGroup8 = 12,
		PanicAlarm = 13,
		PanicAlarmSilent = 14,
		MedicalEmergency = 15,
		FireAlarmAllZones = 16,
		SelfProtectionPhone = 17,
		ActiveProtectionWarning = 18,
		LightOnOff = 19,
		LightToggleSwitch = 20,
		LightTimer = 21,
		Relay1OnOff = 22,
		Relay1ToggleSwitch = 23,
		Relay1Timer = 24,
		Relay2OnOff = 25,
		Relay2ToggleSwitch = 26,
		Relay2Timer = 27,
		Relay3OnOff = 28,
		Relay3ToggleSwitch = 29,
		Relay3Timer = 30,
		Relay4OnOff = 31,
		Relay4ToggleSwitch = 32,
		Relay4Timer = 33,
		ArmedOnOff = 34,
		ArmedPartial1OnOff = 35,
		ArmedPartial2OnOff = 36,
		ArmedZone1OnOff = 37,
		ArmedZone2OnOff = 38,
		ArmedZone3OnOff = 39,
		ArmedZone4OnOff = 40,
		ArmedZone5OnOff = 41,
		ArmedZone6OnOff = 42,
		ArmedZone7OnOff = 43,
		ArmedZone8OnOff = 44,
		ArmedAllZonesOnOff = 45,
		AlarmsAll = 46,
		TechnicalAlarm = 47,
		ProtectionToPersons = 48,
		SelfMonitoring = 49,
		AnomalyPowerSupply = 50,
		SelfProtection = 51,
		IntrusionAllZones = 52,
		IntrusionConfirmedAllZones = 53,
		/// <summary>
		/// The impulsional entries sit at 54–58, apart from their relay's OnOff, ToggleSwitch and
		/// Timer trio, so a relay's entries cannot be found by arithmetic.
		/// </summary>
		Relay1Impulsional = 54,
		Relay2Impulsional = 55,
		Relay3Impulsional = 56,
		Relay4Impulsional = 57,
		LightImpulsional = 58
	}
}
