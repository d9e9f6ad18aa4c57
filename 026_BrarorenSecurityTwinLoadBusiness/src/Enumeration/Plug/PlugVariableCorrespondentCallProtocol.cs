namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
	/// <summary>
	/// Names variable correspondent call protocols. Values 7 and 10 have no member.
	/// </summary>
	public enum PlugVariableCorrespondentCallProtocol
	{
		Vocal,
		VocalWithoutStar,
		SMS,
		FSK200,
		ContactID,
		ViewComIP,
		Vds2465,
		Vds2465IP = 8,
		/// <summary>
		/// Vds2465GPRS takes 9 from the explicit 8 before it, and VdsSecurIpGprs takes 12 after the
		/// explicit 11.
		/// </summary>
		Vds2465GPRS,
		VdsSecurIpAdsl = 11,
		VdsSecurIpGprs,
		/// <summary>
		/// Inactive is 255 even though it is declared mid-list. ALL resumes the sequence at 13, and
		/// the explicit values run on to 43.
		/// </summary>
		Inactive = 255,
		ALL = 13,
		Cesa200 = 14,
		Cesa200Rtc = 15,
		Cesa700200 = 16,
		Cesa700200E = 17,
		CesaRtc = 18,
		DTMF_TONES = 19,
		Fsk2400 = 20,
		GSM = 21,
		IDEAL1 = 22,
		IDEAL2 = 23,
		IDEAL4CLIP = 24,
		IDEAL_IP = 25,
		IETF = 26,
		IP160_3 = 27,
		IP160_6 = 28,
		Mms = 29,
		RTC = 30,
		RTC_TONES_PULSES = 31,
		SIP = 32,
		SIP_DTMF = 33,
		TELE_FACS = 34,
		TONES_PULSES = 35,
		UDP = 36,
		UnknowValue = 37,
		VDSSecureLinux = 38,
		VDSSecureOtpLinux = 39,
		VdS_SECURE_IP_WITH_GIVE_BACK_EVENT = 40,
		VdsMedSecMode = 41,
		VdsPlantSiteMode = 42,
		VdsSecure = 43
	}
}
