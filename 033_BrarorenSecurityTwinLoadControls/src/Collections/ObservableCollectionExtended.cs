using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Braroren.Security.TwinLoad.Controls.Collections
{
    /// <summary>
    /// Observable collection that can take many items at once and tells its views only once.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public class ObservableCollectionExtended<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Adds the items at the end of the collection, then raises a single Reset change, so a bound list is
        /// rebuilt once rather than once per item.
        /// </summary>
        /// <param name="items">The items to add.</param>
        public void AddRange(IEnumerable<T> items)
        {
            CheckReentrancy();

            foreach (T item in items)
            {
                Items.Add(item);
            }

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
