/*
 * Exposes the InorecInformations part of this view for printing through IPrintableView.
 * GetPrintableElements builds, on its first call, a map from that part to a function that reads
 * the view's DataContext. GetDataContext looks an element up in that map and runs its function, so
 * it returns null for every element until GetPrintableElements has run.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.Views
{
	/// <summary>
	/// Logique d'interaction pour InorecInformationsView.xaml
	/// </summary>
	public partial class InorecInformationsView : UserControl, IPrintableView
	{
		#region Fields

		private Dictionary<UIElement, System.Func<object>> m_Dictionary;

		#endregion

		#region Constructors

		public InorecInformationsView()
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
						{this.InorecInformations, () => this.DataContext},
					};
			}

			// A new list is returned each time, so changing it leaves the map's keys as they are.
			return new List<UIElement>(this.m_Dictionary.Keys);
		}

		/// <inheritdoc/>
		public object GetDataContext(UIElement element)
		{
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
