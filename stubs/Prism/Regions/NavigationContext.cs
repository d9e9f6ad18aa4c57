// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Regions): NavigationContext (the request: its
// navigation service, Uri and query parameters), UriQuery, NavigationResult and
// RegionNavigationEventArgs.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Regions
{
    public class NavigationContext
    {
        public NavigationContext(IRegionNavigationService navigationService, Uri uri)
        {
            NavigationService = navigationService;
            Uri = uri;

            string target = uri == null ? string.Empty : uri.OriginalString;
            int queryStart = target.IndexOf('?');
            ViewName = Uri.UnescapeDataString(queryStart < 0 ? target : target.Substring(0, queryStart));
            Parameters = new UriQuery(queryStart < 0 ? string.Empty : target.Substring(queryStart + 1));
        }

        public IRegionNavigationService NavigationService { get; private set; }

        public Uri Uri { get; private set; }

        /// <summary>
        /// The query of the Uri: "View?id=5&amp;b=2" gives Parameters["id"] == "5".
        /// </summary>
        public UriQuery Parameters { get; private set; }

        /// <summary>
        /// The Uri without its query: the name the view is registered under.
        /// </summary>
        internal string ViewName { get; private set; }
    }

    /// <summary>
    /// The name=value pairs of a query string, values unescaped.
    /// </summary>
    public class UriQuery
    {
        private readonly Dictionary<string, string> m_Entries = new Dictionary<string, string>();

        public UriQuery(string query)
        {
            foreach (string pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int separator = pair.IndexOf('=');
                string name = Uri.UnescapeDataString(separator < 0 ? pair : pair.Substring(0, separator));
                string value = separator < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(separator + 1));
                m_Entries[name] = value;
            }
        }

        /// <summary>
        /// The value of <paramref name="key"/>, or null where the query has none.
        /// </summary>
        public string this[string key]
        {
            get
            {
                string value;
                return m_Entries.TryGetValue(key, out value) ? value : null;
            }
        }
    }

    public class NavigationResult
    {
        public NavigationResult(NavigationContext context, bool? result)
        {
            Context = context;
            Result = result;
        }

        public NavigationResult(NavigationContext context, Exception error)
        {
            Context = context;
            Error = error;
            Result = false;
        }

        public NavigationContext Context { get; private set; }

        /// <summary>
        /// True once the view is shown; false where the navigation was refused or failed.
        /// </summary>
        public bool? Result { get; private set; }

        /// <summary>
        /// What made the navigation fail, if anything did.
        /// </summary>
        public Exception Error { get; private set; }
    }

    public class RegionNavigationEventArgs : EventArgs
    {
        public RegionNavigationEventArgs(NavigationContext navigationContext)
        {
            NavigationContext = navigationContext;
        }

        public NavigationContext NavigationContext { get; private set; }
    }
}
