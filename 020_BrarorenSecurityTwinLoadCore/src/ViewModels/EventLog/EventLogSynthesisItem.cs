/*
 * Holds one event-log row for display: its date, device, event and description, with the date also
 * kept as culture-formatted text. The constructor sets the properties and then formats the date.
 * UpdateLocalization lets a resolved service refresh the labels before the date is formatted
 * again.
 */
using System;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common;
using Braroren.Security.TwinLoad.Core.Services.EventLog;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Helpers.DateTime;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Core.ViewModels.EventLog
{
	public class EventLogSynthesisItem : BrarorenViewModelBase
	{
		#region Private fields

		private readonly IEventLogInformationService m_EventLogInformationService;
		private string m_Description;
		private string m_Event;
		private string m_Device;
		private string m_FormattedDate;
		private DateTime? m_Date;

		#endregion

		#region Properties

		public DateTime? Date
		{
			get { return m_Date; }
			set
			{
				// Nullable Equals handles a null value, so clearing the date notifies only if a
				// date was set.
				if (!value.Equals(m_Date))
				{
					m_Date = value;
					RaisePropertyChanged(() => Date);
				}
			}
		}

		public String FormattedDate
		{
			get { return m_FormattedDate; }
			// Any text assigned here is replaced by the text FormatDate derives from Date. The
			// second pass through this setter finds the same text and stops, so the recursion ends
			// after one step.
			set
			{
				if (value != m_FormattedDate)
				{
					m_FormattedDate = value;
					FormatDate();
					RaisePropertyChanged(() => FormattedDate);
				}
			}
		}

		public int GroupIndex { get; set; }

		public int Index { get; set; }

		public String Device
		{
			get { return m_Device; }
			set
			{
				if (value != m_Device)
				{
					m_Device = value;
					RaisePropertyChanged(() => Device);
				}
			}
		}

		public String Event
		{
			get { return m_Event; }
			set
			{
				if (value == m_Event)
					return;

				m_Event = value;
				RaisePropertyChanged(() => Event);
			}
		}

		public String Description
		{
			get { return m_Description; }
			set
			{
				if (value != m_Description)
				{
					m_Description = value;
					RaisePropertyChanged(() => Description);
				}
			}
		}
		public IMemoryAreaEventLog MemoryArea { get; set; }
		public EventLogItem LogEvent { get; set; }
		#endregion

		#region Constructor(s) and destructor

		public EventLogSynthesisItem(DateTime? date, int index, string device, string eventLabel, string description, IMemoryAreaEventLog memoryArea, EventLogItem logEvent)
		{
			Date = date;
			Index = index;
			Device = device;
			Event = eventLabel;
			Description = description;
			FormatDate();
			MemoryArea = memoryArea;
			LogEvent = logEvent;
			// Resolved after the first FormatDate, which does not use the service.
			m_EventLogInformationService = Container.Resolve<IEventLogInformationService>();
		}

		#endregion
		/// <summary>
		/// To update value from event log view model from localization
		/// including date format
		/// </summary>
		public void UpdateLocalization(bool modeDebug = false)
		{
			if (m_EventLogInformationService != null)
			{
				m_EventLogInformationService.UpdateLabels(this, modeDebug);
			}
			// Formats again with the current culture, which may have changed since the last call.
			FormatDate();
			// Date itself is unchanged, so its setter would not notify; raising the notification
			// explicitly makes the view refresh.
			RaisePropertyChanged(() => Date);//Mandatory for update the view : issue replaces events
		}

		/// <summary>
		/// Format date
		/// </summary>
		private void FormatDate()
		{
			// The F specifier gives the culture's full date and time pattern, and a null Date
			// yields the invalid-date resource text instead.
			FormattedDate = (Date.HasValue) ? String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F}", Date) : EventLogResources.DescriptionInvalidDate;
		}
	}
}
