namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
	/// <summary>
	/// Names 36 alarm addresses with implicit values 0 to 35, so each number is set only by the
	/// member's position.
	/// </summary>
	public enum PlugVdsSecurIpAlarmAddress
	{
		OnOffSystem,
		ArmedPartial1,
		ArmedPartial2,
		/// <summary>
		/// OnOffGroupN has value N + 2, so OnOffGroup1 is 3 and OnOffGroup8 is 10.
		/// </summary>
		OnOffGroup1,
		OnOffGroup2,
		OnOffGroup3,
		OnOffGroup4,
		OnOffGroup5,
		OnOffGroup6,
		OnOffGroup7,
		OnOffGroup8,
		Dissuasion,
		Prealarm,
		/// <summary>
		/// IntrusionSimpleOrConfirmedGroupN has value N + 12, so Group1 is 13 and Group8 is 20.
		/// </summary>
		IntrusionSimpleOrConfirmedGroup1,
		IntrusionSimpleOrConfirmedGroup2,
		IntrusionSimpleOrConfirmedGroup3,
		IntrusionSimpleOrConfirmedGroup4,
		IntrusionSimpleOrConfirmedGroup5,
		IntrusionSimpleOrConfirmedGroup6,
		IntrusionSimpleOrConfirmedGroup7,
		IntrusionSimpleOrConfirmedGroup8,
		Alarm,
		AlarmSilent,
		OffConstraint,
		MedicalEmergency,
		FireAlarm,
		TechnicalAlarm,
		SelfProtectionRTC,
		SelfProtectionGSM,
		SelfProtectionADSL,
		SelfProtectionMechanical,
		SelfProtectionRadio,
		SelfProtectionAntimask,
		PowerCut,
		AnomalyBattery,
		AnomalyRadio
	}
}
