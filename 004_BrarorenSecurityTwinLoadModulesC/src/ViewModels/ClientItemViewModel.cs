/*
 * Wraps one ClientBo for display as a list item. Its Name falls back to a localized civility plus
 * last and first name built from the client data when no explicit name is set. The setters raise
 * change notifications only on a real change. UpdateCulture re-raises Name so bound views re-read
 * the default after a language switch.
 */
using System.Globalization;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.Clients.ViewModels
{
    public class ClientItemViewModel : BrarorenViewModelBase
    {
        #region Private properties

        // Client name of this ViewModel
        private string m_Name;

        // Contains client informations
        private ClientBo m_ClientInfos;

        #endregion
        #region Public properties

        /// <summary>
        /// Client name property
        /// </summary>
        public string Name
        {
            get
            {
                // An explicitly set name wins, while null or empty falls back to the generated
                // name, so assigning an empty string brings back the default text.
                if (string.IsNullOrEmpty(m_Name))
                {
                    return GetDefaultName();
                }
                return m_Name;
            }
            set
            {
                // The comparison is against the stored field, not the getter result, so storing
                // text equal to the current default still records it and notifies.
                if (value != m_Name)
                {
                    m_Name = value;

                    RaisePropertyChanged(() => Name);
                }
            }
        }

        /// <summary>
        /// Contains client's installations names list
        /// </summary>
        public System.Collections.Generic.IList<InstallationBo> InstallationNames { get; set; }

        /// <summary>
        /// Client information property
        /// </summary>
        public ClientBo ClientInfos
        {
            get
            {

                return m_ClientInfos;
            }
            set
            {

                if (m_ClientInfos == value)
                {
                    return;
                }
                m_ClientInfos = value;
                RaisePropertyChanged(() => ClientInfos);
            }
        }

        #endregion

        #region Constructors

        public ClientItemViewModel(ClientBo clientInfos)
        {
            ClientInfos = clientInfos;
        }

        #endregion

        #region Public methods

        /*****************************************************************/
        /// <summary>
        /// The culture has been updated and the view must be updated
        /// </summary>
        /// <param name="newCulture">The new culture.</param>
        /*****************************************************************/
        public void UpdateCulture(CultureInfo newCulture)
        {
            // Raising Name makes bindings call the getter again, which rebuilds the default name
            // from ClientResources under the current culture; an explicit m_Name comes back
            // unchanged.
            RaisePropertyChanged(() => Name);
        }
        #endregion

        #region private methods
        private string GetDefaultName()
        {
            // Without client data the result stays empty, so Name then yields an empty string
            // rather than null.
            string result = string.Empty;
            if (ClientInfos != null)
            {
                // Any civility other than Mr gets the madam text. For example, Mr with LastName
                // "L" and FirstName "F" gives the mister text followed by " L F", last name first.
                string civility = ClientInfos.Civility == Business.Services.ServicesContract.Enumeration.ContactCivility.Mr ? ClientResources.CivilityMister : ClientResources.CivilityMadam;
                result = civility + " " + ClientInfos.LastName + " " + ClientInfos.FirstName;
            }
            return result;
        }
        #endregion
    }
}
