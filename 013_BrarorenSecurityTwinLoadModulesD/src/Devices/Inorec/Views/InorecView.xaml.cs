/*
 * Lists the elements of the Inorec device view that can be printed, and gives each one the data it
 * should be printed with. Both methods share a lazily built map from element to delegate.
 * GetPrintableElements must run first, because GetDataContext returns null while the map is
 * unbuilt. Each delegate reads DataContext at call time, so it follows whatever view model is
 * bound then.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.ViewModels;

#pragma warning disable 1591
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.Views
{
    /// <summary>
    /// Logique d'interaction pour InorecView.xaml
    /// </summary>
    public partial class InorecView : UserControl, IPrintableView
    {
	    #region Fields

		/// <summary>
		/// Built on the first GetPrintableElements call; each entry's delegate yields that
		/// element's print data context.
		/// </summary>
		private Dictionary<UIElement, Func<object>> m_Dictionary;

	    #endregion

		public InorecView()
        {
            this.InitializeComponent();
        }

		/// <summary>
		/// Binds the view model directly, so the delegates below see an InorecViewModel.
		/// </summary>
		public InorecView(InorecViewModel dataContext) : this()
		{
			this.DataContext = dataContext;
		}

		/// <inheritdoc/>
		public List<UIElement> GetPrintableElements()
		{
			if (this.m_Dictionary == null)
			{
				// When DataContext is an InorecViewModel, the information and status views get its
				// sub-models. The main general view gets InorecMainGeneral only when Loading is
				// Loaded or NotLoaded; any other Loading value gives null. A DataContext of
				// another type gives null for these three, and the remaining elements always get
				// the whole DataContext.
				this.m_Dictionary = new Dictionary<UIElement, System.Func<object>>
					{
						{this.DeviceNotLoaded, () => this.DataContext},
						{this.DeviceUnknown, () => this.DataContext},
						{this.InorecInformationsView, () => this.DataContext is InorecViewModel ? ((InorecViewModel)this.DataContext).InorecInformations : null},
						{this.InorecStatusView, () => this.DataContext is InorecViewModel ? ((InorecViewModel)this.DataContext).InorecStatus : null},
						{this.OldRangeDisclaimer, () => this.DataContext},
						{this.InorecMainGeneralView, () => this.DataContext is InorecViewModel && (((InorecViewModel)this.DataContext).Loading == Infrastructure.Enums.LoadingDevice.Loaded ||((InorecViewModel)this.DataContext).Loading == Infrastructure.Enums.LoadingDevice.NotLoaded) ? ((InorecViewModel)this.DataContext).InorecMainGeneral : null},
					};
			}

			// Returns a copy of the keys, so callers cannot alter the map.
			return new List<UIElement>(this.m_Dictionary.Keys);
		}

		/// <inheritdoc/>
		public object GetDataContext(UIElement element)
		{
			// Before the map is built, or for an element not in it, the result is null.
			if (this.m_Dictionary != null && this.m_Dictionary.ContainsKey(element))
			{
				Func<object> context = this.m_Dictionary[element];
				if (context != null)
				{
					return context();
				}
			}
			return null;
		}
	}
}
#pragma warning restore 1591
