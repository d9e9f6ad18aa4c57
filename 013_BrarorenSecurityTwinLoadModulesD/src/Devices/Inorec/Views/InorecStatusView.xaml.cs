/*
 * Pairs this status view's one printable element with a delegate that supplies its print data. The
 * map is built on the first GetPrintableElements call, so GetDataContext returns null for every
 * element until that call has run. The delegate reads DataContext when it is called, so it follows
 * later rebinding.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.Views
{
	/// <summary>
	/// Logique d'interaction pour InorecStatusView.xaml
	/// </summary>
	public partial class InorecStatusView : UserControl, IPrintableView
	{
		#region Fields

		/// <summary>
		/// Maps each printable element to a delegate giving its data context; null until first
		/// listed.
		/// </summary>
		private Dictionary<UIElement, System.Func<object>> m_Dictionary;

		#endregion

		#region Constructors

		public InorecStatusView()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Methodes

		/// <inheritdoc/>
		public List<UIElement> GetPrintableElements()
		{
			if (this.m_Dictionary == null)
			{
				this.m_Dictionary = new Dictionary<UIElement, System.Func<object>>
					{
						{this.InorecStatus, () => this.DataContext},
					};
			}

			// A fresh list, so caller edits never change the map's keys.
			return new List<UIElement>(this.m_Dictionary.Keys);
		}

		/// <inheritdoc/>
		public object GetDataContext(UIElement element)
		{
			// Unknown elements, or a lookup before listing, fall through to null.
			if (this.m_Dictionary != null && this.m_Dictionary.ContainsKey(element))
			{
				System.Func<object> context = this.m_Dictionary[element];
				if (context != null)
				{
					return context();
				}
			}
			return null;
		}

		#endregion
	}
}
