/*
 * Builds the lists of call protocols a plug can offer for correspondents, based on which
 * transmission media are present, plus a fixed list for credit monitoring.
 * GetPlugVariableCorrespondentCallProtocols always starts with Inactive and then appends protocols
 * for each medium flag, so with no flags set the list holds Inactive alone.
 */
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
	public partial class MemoryAreaPlugUserParameters003Bo
	{
		public virtual IList<PlugVariableCorrespondentCallProtocol> GetPlugVariableCorrespondentCallProtocols(bool isRTC, bool isGsmGprs, bool isAdsl)
		{
			IList<PlugVariableCorrespondentCallProtocol> callProtocol = new List<PlugVariableCorrespondentCallProtocol>();
			callProtocol.Add(PlugVariableCorrespondentCallProtocol.Inactive);

			if (isAdsl || isGsmGprs)
			{
				callProtocol.Add(PlugVariableCorrespondentCallProtocol.ViewComIP);
			}

			if (isGsmGprs)
			{
				callProtocol.Add(PlugVariableCorrespondentCallProtocol.Mms);
			}
			if (isRTC)
			{
				callProtocol.Add(PlugVariableCorrespondentCallProtocol.Fsk2400);
				callProtocol.Add(PlugVariableCorrespondentCallProtocol.FSK200);
			}
			// This combined check appends SMS and ContactID once, even when GSM/GPRS and RTC are
			// both set. With only isRTC true the result is Inactive, Fsk2400, FSK200, SMS,
			// ContactID.
			if (isGsmGprs || isRTC)
			{
				callProtocol.Add(PlugVariableCorrespondentCallProtocol.SMS);
				callProtocol.Add(PlugVariableCorrespondentCallProtocol.ContactID);
			}
			return callProtocol;
		}

		internal virtual IList<PlugCreditMonitoringCallProtocol> GetPlugVariableCreditMonitoringCallProtocol()
		{
			return new List<PlugCreditMonitoringCallProtocol>
			{
				PlugCreditMonitoringCallProtocol.Viewcom,
				PlugCreditMonitoringCallProtocol.Mms,
				PlugCreditMonitoringCallProtocol.SMS
			};
		}
	}
}
