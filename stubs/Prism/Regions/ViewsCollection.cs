// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Regions.IViewsCollection): the views, or the
// active views, of a region, observable by the control hosting the region.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Keeps a region's views in an observable list, changed only through the internal Add and
    /// Remove, and re-raises each change of that list as its own CollectionChanged, with itself as
    /// sender.
    /// </summary>
    public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
    {
        bool Contains(object value);
    }

    /// <summary>
    /// Read-only to its users; changed by its region.
    /// </summary>
    internal class ViewsCollection : IViewsCollection
    {
        private readonly ObservableCollection<object> m_Items = new ObservableCollection<object>();

        public ViewsCollection()
        {
            m_Items.CollectionChanged += (sender, e) =>
            {
                NotifyCollectionChangedEventHandler handler = CollectionChanged;
                if (handler != null)
                {
                    handler(this, e);
                }
            };
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public bool Contains(object value)
        {
            return m_Items.Contains(value);
        }

        public IEnumerator<object> GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal void Add(object view)
        {
            m_Items.Add(view);
        }

        internal void Remove(object view)
        {
            m_Items.Remove(view);
        }
    }
}
