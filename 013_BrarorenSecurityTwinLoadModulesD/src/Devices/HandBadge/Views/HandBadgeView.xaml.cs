/*
 * WPF user control that displays a HandBadgeViewModel and offers two of its child views for
 * printing. It maps each printable element to a function that fetches that element's data from the
 * current DataContext, and GetDataContext returns null until GetPrintableElements has been called.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;

using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.HandBadge.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.HandBadge.Views
{
	/// <summary>
	/// Interaction logic for HandBadgeView.xaml
	/// </summary>
	public partial class HandBadgeView : UserControl, IPrintableView
	{
		/// <summary>
		/// Stays null until the first GetPrintableElements call, so earlier GetDataContext calls
		/// return null for any element.
		/// </summary>
		private Dictionary<UIElement, Func<object>> m_Dictionary = null;

		public HandBadgeView()
		{
			InitializeComponent();
		}

		public HandBadgeView(HandBadgeViewModel viewModel) : this()
		{
			this.DataContext = viewModel;
		}

		public List<UIElement> GetPrintableElements()
		{
			if (m_Dictionary == null)
			{
				// The lambdas read DataContext when invoked rather than when built, so a later
				// view model swap is still reflected, and a non-HandBadgeViewModel context yields
				// null.
				m_Dictionary = new Dictionary<UIElement, Func<object>>
				{
					{ HandBadgeInformationsView, () => { if (!(DataContext is HandBadgeViewModel)) return null; return ((HandBadgeViewModel)DataContext).HandBadgeInformations; } },
					{ HandBadgeStatusView, () => { if (!(DataContext is HandBadgeViewModel)) return null; return ((HandBadgeViewModel)DataContext).HandBadgeStatus; } }
				};
			}

			// A new list is returned each call, so callers cannot add or remove keys in the map.
			return new List<UIElement>(m_Dictionary.Keys);
		}

		public object GetDataContext(UIElement element)
		{
			if (m_Dictionary != null && m_Dictionary.ContainsKey(element))
			{
				Func<object> func = m_Dictionary[element];
				if (func != null)
					return func();
			}

			return null;
		}
	}
}
