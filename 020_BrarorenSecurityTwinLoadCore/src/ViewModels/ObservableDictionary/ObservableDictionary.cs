/*
 * Keeps its entries in a private Dictionary. After each write that goes through it, it raises one
 * Reset collection change and four property changes (Count, Item[], Keys, Values), so bindings
 * read everything again. Reads, lookups, copying and enumeration go straight to the inner
 * dictionary and raise nothing. The notifications fire synchronously after the inner change, so
 * handlers already see the new state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Braroren.Security.TwinLoad.Core.ViewModels.ObservableDictionary
{
    /// <summary>
    /// A dictionary the views can bind to: every change of its entries (add, replace, remove,
    /// clear) is announced to the bindings, so a combo box of group names follows a renamed group.
    /// Entries are enumerated in the order they were added.
    /// </summary>
    /// <typeparam name="TKey">Type of the keys.</typeparam>
    /// <typeparam name="TValue">Type of the values.</typeparam>
    public class ObservableDictionary<TKey, TValue> : IDictionary<TKey, TValue>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        /// <summary>
        /// This is the only store, and Keys and Values hand out its own live collections, so they
        /// show later changes without being copied.
        /// </summary>
        private readonly Dictionary<TKey, TValue> m_Dictionary = new Dictionary<TKey, TValue>();

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public TValue this[TKey key]
        {
            get { return m_Dictionary[key]; }
            set
            {
                // Adds or replaces the entry, and the notification follows even when the stored
                // value was already equal.
                m_Dictionary[key] = value;
                OnChanged();
            }
        }

        public ICollection<TKey> Keys
        {
            get { return m_Dictionary.Keys; }
        }

        public ICollection<TValue> Values
        {
            get { return m_Dictionary.Values; }
        }

        public int Count
        {
            get { return m_Dictionary.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(TKey key, TValue value)
        {
            // A duplicate or null key throws here, before OnChanged, so a failed add raises no
            // event.
            m_Dictionary.Add(key, value);
            OnChanged();
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public bool Remove(TKey key)
        {
            bool removed = m_Dictionary.Remove(key);
            // A missing key returns false and raises nothing.
            if (removed)
            {
                OnChanged();
            }

            return removed;
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            // Removes only when both key and value match; the && stops before removing a key whose
            // value differs.
            return Contains(item) && Remove(item.Key);
        }

        public void Clear()
        {
            m_Dictionary.Clear();
            // Notifies even when the dictionary was already empty.
            OnChanged();
        }

        public bool ContainsKey(TKey key)
        {
            return m_Dictionary.ContainsKey(key);
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            // The cast reaches the explicit pair Contains of Dictionary, which also compares the
            // value with the default equality comparer.
            return ((ICollection<KeyValuePair<TKey, TValue>>)m_Dictionary).Contains(item);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return m_Dictionary.TryGetValue(key, out value);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<TKey, TValue>>)m_Dictionary).CopyTo(array, arrayIndex);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return m_Dictionary.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Tells the bindings that the entries changed; they read the whole dictionary again.
        /// </summary>
        private void OnChanged()
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            NotifyCollectionChangedEventHandler collectionChanged = CollectionChanged;
            if (collectionChanged != null)
            {
                // Reset is sent because no changed items or indexes are tracked.
                collectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }

            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs("Count"));
                // Item[] is the property name that indexer bindings listen for.
                propertyChanged(this, new PropertyChangedEventArgs("Item[]"));
                propertyChanged(this, new PropertyChangedEventArgs("Keys"));
                propertyChanged(this, new PropertyChangedEventArgs("Values"));
            }
        }
    }
}
