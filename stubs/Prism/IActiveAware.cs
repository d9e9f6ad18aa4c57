// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.IActiveAware): told by a region when its view
// becomes active or inactive.
using System;

namespace Microsoft.Practices.Prism
{
    public interface IActiveAware
    {
        /// <summary>
        /// Whether the view (or the view model of the view) is the active one of its region.
        /// </summary>
        bool IsActive { get; set; }

        event EventHandler IsActiveChanged;
    }
}
