// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Regions.Behaviors.ClearChildViewsRegionBehavior):
// once its region is taken out of the region manager, the views of the region lose the region manager
// attached to them, so they no longer reach it.
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Microsoft.Practices.Prism.Regions.Behaviors
{
    public class ClearChildViewsRegionBehavior : IRegionBehavior
    {
        public IRegion Region { get; set; }

        public void Attach()
        {
            Region.PropertyChanged += OnRegionPropertyChanged;
        }

        private void OnRegionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "RegionManager" || Region.RegionManager != null)
            {
                return;
            }
            foreach (DependencyObject view in Region.Views.OfType<DependencyObject>())
            {
                view.ClearValue(RegionManager.RegionManagerProperty);
            }
        }
    }
}
