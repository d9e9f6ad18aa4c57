// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Regions.IRegionNavigationJournal,
// RegionNavigationJournal): the Uris a region was navigated to, to go back through them.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionNavigationJournal
    {
        bool CanGoBack { get; }

        /// <summary>
        /// Navigates the region to the Uri shown before the current one.
        /// </summary>
        void GoBack();

        /// <summary>
        /// Forgets every entry, the current one included.
        /// </summary>
        void Clear();
    }

    public class RegionNavigationJournal : IRegionNavigationJournal
    {
        private readonly Stack<Uri> m_BackStack = new Stack<Uri>();
        private Uri m_Current;

        /// <summary>
        /// The entry GoBack is navigating to, recorded by popping rather than pushing.
        /// </summary>
        private Uri m_GoingBackTo;

        public IRegionNavigationService NavigationTarget { get; set; }

        public bool CanGoBack
        {
            get { return m_BackStack.Count > 0; }
        }

        public void GoBack()
        {
            if (!CanGoBack)
            {
                return;
            }
            Uri entry = m_BackStack.Peek();
            m_GoingBackTo = entry;
            NavigationTarget.RequestNavigate(entry, result =>
            {
                if (ReferenceEquals(m_GoingBackTo, entry))
                {
                    m_GoingBackTo = null;
                }
            });
        }

        public void Clear()
        {
            m_BackStack.Clear();
            m_Current = null;
        }

        /// <summary>
        /// Called by the navigation service once a navigation to <paramref name="uri"/> succeeded.
        /// </summary>
        internal void RecordNavigation(Uri uri)
        {
            if (m_GoingBackTo != null && ReferenceEquals(uri, m_GoingBackTo))
            {
                m_GoingBackTo = null;
                if (m_BackStack.Count > 0 && ReferenceEquals(m_BackStack.Peek(), uri))
                {
                    m_BackStack.Pop();
                }
            }
            else if (m_Current != null)
            {
                m_BackStack.Push(m_Current);
            }
            m_Current = uri;
        }
    }
}
