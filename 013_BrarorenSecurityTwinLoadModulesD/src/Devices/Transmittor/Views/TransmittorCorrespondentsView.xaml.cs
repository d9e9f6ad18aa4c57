/*
 * Lists six XAML-named sections of the correspondents page for printing and hands back the same
 * DataContext for each of them. GetPrintableElements builds the element-to-delegate map on its
 * first call. GetDataContext only looks elements up in that map, so it yields null before that
 * first call and for any element not in the map.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.Views
{
	/// <summary>
	/// TransmittorCorrespondentsView
	/// </summary>
    public partial class TransmittorCorrespondentsView : UserControl, Core.Views.IPrintableView
	{
		private Dictionary<UIElement, Func<object>> m_Dictionary;

		public TransmittorCorrespondentsView()
		{
			this.InitializeComponent();
		}

		#region Méthodes 'IPrintableView'

		/// <see cref="Braroren.Security.TwinLoad.Core.Views.IPrintableView.GetPrintableElements"/>
		public List<UIElement> GetPrintableElements()
		{
			if (m_Dictionary == null)
			{
				// Each delegate reads DataContext when it is invoked, not when the map is built,
				// so a later change of DataContext shows up when printing.
				m_Dictionary =
					new Dictionary<UIElement, Func<object>>
						{
							{ MessageIsPlugCorrespondentsAlarmRoutingWarningTextDisplayed, () => DataContext },
							{ CyclesParametersView, () => DataContext },
							{ CallCycle1View, () => DataContext },
							{ CallCycle2View, () => DataContext },
							{ CallCycle3View, () => DataContext },
							{ SystemCorrespondentConnectedModeView, () => DataContext }
						};
			}

			return new List<UIElement>(m_Dictionary.Keys);
		}

		/// <see cref="Braroren.Security.TwinLoad.Core.Views.IPrintableView.GetDataContext"/>
		public object GetDataContext(UIElement element)
		{
			if (m_Dictionary != null && m_Dictionary.ContainsKey(element))
			{
				Func<object> action = m_Dictionary[element];

				if (action != null)
				{
					return action.Invoke();
				}
			}

			return null;
		}

		#endregion Méthodes 'IPrintableView'
	}
}
