/*
 * Bundles a loaded event log's last login date, load flag, validity and items, and on construction
 * tags the items with day groups.
 */
#region ENREGION

using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Helpers.DateTime;

#endregion

namespace Braroren.Security.TwinLoad.Core.ViewModels.EventLog
{
	public class EventLogSynthesisViewModel : BrarorenViewModelBase
	{
		#region Properties

		public DateTime DateLastLogin { get; private set; }
		public Boolean Loaded { get; private set; }
		public ValidityEventLog Validity { get; private set; }
		public IList<EventLogSynthesisItem> Items { get; private set; }

		#endregion

		#region Constructor(s) and destructor

		public EventLogSynthesisViewModel(DateTime dateLastLogin, bool loaded, ValidityEventLog validity,
		                                  IList<EventLogSynthesisItem> items)
		{
			DateLastLogin = dateLastLogin;
			Loaded = loaded;
			Validity = validity;
			Items = items;
			// An Empty or Unprocessable log comes with no items at all.
			if (Items != null)
				DefaultSortItems();
		}
		/// <summary>
		/// Items are not reordered: each item takes the GroupIndex of the previous item when both
		/// fall on the same day, and otherwise its own position. For days A, A, B the indices are
		/// 0, 0, 2, and a null Date is compared as DateTime.MinValue.
		/// </summary>
		private void DefaultSortItems()
		{
			int i = 0;
			foreach(EventLogSynthesisItem eventLogItem in Items)
			{
				if (i > 0)
				{
					if (DateTimeHelper.IsTheSameDay(eventLogItem.Date.GetValueOrDefault(), Items[i-1].Date.GetValueOrDefault()))
					{
						eventLogItem.GroupIndex = Items[i - 1].GroupIndex;
					}
					else
					{
						eventLogItem.GroupIndex = i;
					}
				}
				else
				{
					eventLogItem.GroupIndex = i;
				}
				i++;
			}
		}
		#endregion
	}
}
