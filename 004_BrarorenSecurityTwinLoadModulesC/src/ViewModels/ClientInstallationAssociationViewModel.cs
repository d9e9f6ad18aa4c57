using System;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.Clients.ViewModels
{
    /// <summary>
    /// ViewModel to manage an item of associated clients
    /// (see ClientInstallationAssociationView)
    /// </summary>
    public class ClientInstallationAssociationViewModel : BrarorenViewModelBase
    {
        #region Fields
        
        /// <summary>
        /// Placeholder shown as the client name when no client or client infos are attached, so the
        /// row never displays an empty name.
        /// </summary>
        protected const string EMPTY_CLIENT_DEFAULT_NAME = "-";

        private InstallationBo m_InstallationBo;
        private ClientItemViewModel m_ClientItem;
        #endregion

        #region Properties

        /// <summary>
        /// Get the associated client's name
        /// </summary>
        public string ClientName
        {
            get
            {
                string clientName = EMPTY_CLIENT_DEFAULT_NAME;
                if (m_ClientItem != null && m_ClientItem.ClientInfos != null)
                {
                    // Last name comes first, then first name; the filter matches against this same
                    // combined string.
                    clientName = m_ClientItem.ClientInfos.LastName + " " + m_ClientItem.ClientInfos.FirstName;
                }
                return clientName;
            }
        }

        /// <summary>
        /// Get the associated installation's name
        /// </summary>
        public string InstallationName
        {
            get
            {
                // An installation with a null or empty name yields an empty string, so filtering
                // can always call ToLower on the result.
                string installationName = string.Empty;
                if (m_InstallationBo != null &&
                    !string.IsNullOrEmpty(m_InstallationBo.Name))
                {
                    installationName = m_InstallationBo.Name;
                }
                return installationName;
            }
        }

        /// <summary>
        /// Get the associated client's number (unique)
        /// </summary>
        public string ClientNumber
        {
            get
            {
                string clientNumber = string.Empty;
                if (m_ClientItem != null && 
                    m_ClientItem.ClientInfos != null &&
                    !string.IsNullOrEmpty(m_ClientItem.ClientInfos.ContactNumber))
                {
                    clientNumber = m_ClientItem.ClientInfos.ContactNumber;
                }
                return clientNumber;
            }
        }

        public InstallationBo Installation
        {
            get
            {
                return m_InstallationBo;
            }
            set
            {
                if (m_InstallationBo == value)
                {
                    return;
                }
                m_InstallationBo = value;
                RaisePropertyChanged(() => this.Installation);
            }
        }

        public ClientItemViewModel ClientItem
        {
            get
            {
                return m_ClientItem;
            }
            set
            {
                if (m_ClientItem == value)
                {
                    return;
                }
                m_ClientItem = value;
                RaisePropertyChanged(() => this.ClientItem);
            }
        }

        /// <summary>
        /// Gets the last connection date formatted according to current culture format.
        /// </summary>
        public string DateLastConnectionFormatted
        {
            get
            {
                // Reading DateLastConnection here is what sets m_IsDefaultDateLastConnection, so
                // the flag check must stay after this call.
                string lastConnection = string.Format(CultureInfo.CurrentCulture, "{0:F}", DateLastConnection);
                // With no date the value is DateTime.MinValue; it is hidden as an empty string so
                // the row never shows that date or matches a filter on it.
                if (m_IsDefaultDateLastConnection)
                {
                    return string.Empty;
                }
                return lastConnection;
            }
        }

        /// <summary>
        /// Retrieve the last connection date of the associated installation.
        /// The expected returned value is DateTime.MinValue if not date has been found.
        /// </summary>
        public DateTime DateLastConnection
        {
            get
            {
                DateTime lastConnection;
                if (m_InstallationBo != null && m_InstallationBo.DateLastConnection.HasValue)
                {
                    // Side effect of the getter: the flag tracks whether the last read found a
                    // real date, and DateLastConnectionFormatted relies on it being refreshed on
                    // every read.
                    m_IsDefaultDateLastConnection = false;
                    lastConnection = m_InstallationBo.DateLastConnection.Value;
                }
                else
                {
                    m_IsDefaultDateLastConnection = true;
                    lastConnection = DateTime.MinValue;
                }
                return lastConnection;
            }
        }

        /// <summary>
        /// Starts true so no date is assumed until DateLastConnection has been read once.
        /// </summary>
        bool m_IsDefaultDateLastConnection = true;

        #endregion

        #region Ctor

        public ClientInstallationAssociationViewModel(ClientItemViewModel clientItem, InstallationBo installationBo)
        {
            this.ClientItem = clientItem;
            this.Installation = installationBo;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Method invocated when application's culture is updated.
        /// Allows the display of both client associated's name and last connection value
        /// coherent with new culture.
        /// </summary>
        /// <param name="newCulture">Culture.</param>
        public void UpdateCulture(CultureInfo newCulture)
        {
            // The client refreshes its own culture-dependent data before the name binding is
            // raised, so the view reads the updated values.
            if (ClientItem != null)
            {
                ClientItem.UpdateCulture(newCulture);
                // Refresh the binding to dynamically update the client name
                RaisePropertyChanged(() => this.ClientName);
            }
            // Refresh the binding to dynamically update the last connection date
            RaisePropertyChanged(() => this.DateLastConnectionFormatted);
        }

        /// <summary>
        /// Methode checking if the current object (ClientInstallationAssociationViewModel) (or one of its property) contains the filter.
        /// </summary>
        /// <param name="filter">Text filter.</param>
        /// <returns>True if any reference contains the filter, otherwise False.</returns>
        public bool MatchingResearchFilter(string filter)
        {
            // A null or empty filter matches every item.
            bool matched = true;
            if (!string.IsNullOrEmpty(filter))
            {
                // ToLower uses the current culture for both the filter and each field, so case is
                // ignored the same way on both sides.
                string filterLow = filter.ToLower();
                // Each property used here returns a non-null string, so the chained ToLower calls
                // cannot fail on a missing client or installation.
                matched =
                    ClientName.ToLower().Contains(filterLow) ||
                    InstallationName.ToLower().Contains(filterLow) ||
                    ClientNumber.ToLower().Contains(filterLow) ||
                    DateLastConnectionFormatted.ToLower().Contains(filterLow);
            }
            return matched;
        }

        #endregion
    }
}
