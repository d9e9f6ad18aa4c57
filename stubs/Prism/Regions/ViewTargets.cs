// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Regions): how the regions reach what takes part in
// navigation and activation: the view itself, then its DataContext where it has one. The DataContext
// is read by reflection, so plain objects and WPF elements are handled alike and nothing here needs
// the WPF assemblies.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.Prism.Regions
{
    internal static class ViewTargets
    {
        /// <summary>
        /// The view, then its DataContext (when set and not the view itself).
        /// </summary>
        public static IEnumerable<object> Of(object view)
        {
            yield return view;
            object dataContext = DataContextOf(view);
            if (dataContext != null && !ReferenceEquals(dataContext, view))
            {
                yield return dataContext;
            }
        }

        private static object DataContextOf(object view)
        {
            for (Type type = view.GetType(); type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty("DataContext", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    return property.GetValue(view, null);
                }
            }
            return null;
        }
    }
}
