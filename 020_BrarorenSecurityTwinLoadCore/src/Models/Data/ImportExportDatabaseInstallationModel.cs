using System;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Core.Models.Data
{
    /// <summary>
    /// Simple model to handle and show installation information from database when importing and exporting data.
    /// </summary>
    public class ImportExportDatabaseInstallationModel : BrarorenViewModelBase
    {
        #region fields

        /// <summary>
        /// Holds installation
        /// </summary>
        private InstallationClientBo m_InstallationClientBo;

        #endregion //fields

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportExportDatabaseInstallationModel"/> class.
        /// </summary>
        /// <param name="installationClientBo">The installation client BO.</param>
        public ImportExportDatabaseInstallationModel(InstallationClientBo installationClientBo)
        {
            // The exception is logged before it is thrown, so a failed construction leaves a trace
            // even if a caller swallows the exception.
            if (installationClientBo == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'installationClientBo' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("installationClientBo", "The parameter 'installationClientBo' is null");
            }

            // Goes through the property so that the change notification is raised even during
            // construction.
            InstallationClientBo = installationClientBo;
        }
        #endregion //constructor

        #region properties

        /// <summary>
        /// Entity with all needed information to show Installation.
        /// </summary>
        public InstallationClientBo InstallationClientBo
        {
            get { return m_InstallationClientBo; }

            set
            {
                // The new value is compared by calling Equals on it, so assigning null throws here
                // instead of clearing the field.
                if (!value.Equals(m_InstallationClientBo))
                {
                    m_InstallationClientBo = value;
                    RaisePropertyChanged(() => InstallationClientBo);
                }
            }
        }

        /// <summary>
        /// returns a string with Installation.Name. If Installation.Name is empty, return an empty string.
        /// </summary>
        public string Name
        {
            get
            {
                string result = string.Empty;

                // A null or empty installation name both give an empty string, so bindings never
                // receive null.
                if (m_InstallationClientBo != null && !string.IsNullOrEmpty(m_InstallationClientBo.Installation.Name))
                {
                    result = m_InstallationClientBo.Installation.Name;
                }

                return result;
            }
        }

        /// <summary>
        /// returns a string with Localization of DateLastConnection.
        /// </summary>
        public string DateLastConnectionFormatted
        {
            get
            {
                // DateLastConnection is read before the flag below is tested, because that getter
                // is what sets m_IsDefaultDateLastConnection; reading the flag first would use the
                // value left by the previous call.
                string dateLastConnection = string.Format(CultureInfo.CurrentCulture, "{0:F}", DateLastConnection);

                // A missing date is shown as an empty string instead of DateTime.MinValue
                // formatted in the current culture.
                return m_IsDefaultDateLastConnection ? string.Empty : dateLastConnection;
            }
        }

        /// <summary>
        /// returns a date with DateLastConnection.
        /// </summary>
        public DateTime DateLastConnection
        {
            get
            {
                DateTime result;

                // Returns DateTime.MinValue when there is no installation or no stored date, and
                // records that case so the formatted text can be left blank.
                if (m_InstallationClientBo != null && m_InstallationClientBo.Installation.DateLastConnection.HasValue)
                {
                    m_IsDefaultDateLastConnection = false;
                    result = m_InstallationClientBo.Installation.DateLastConnection.Value;
                }
                else
                {
                    m_IsDefaultDateLastConnection = true;
                    result = DateTime.MinValue;
                }

                return result;
            }
        }        

        #region checkBox property

        /// <summary>
        /// Holds a bool state of checkBox
        /// </summary>
        private bool m_IsChecked;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value><c>true</c> if this instance is checked; otherwise, <c>false</c>.</value>
        public bool IsChecked
        {
            get { return m_IsChecked; }

            set
            {
                if (!value.Equals(m_IsChecked))
                {
                    m_IsChecked = value;
                    RaisePropertyChanged(() => IsChecked);
                    // The handler gets the old state as the negation of the new one, which holds
                    // only because a bool changes here only when it flips.
                    if (ValueChanged != null)
                        ValueChanged(this, !m_IsChecked, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the method invoked when the checked value of the checkbox changes.
        /// </summary>
        /// <value>
        /// The value changed.
        /// </value>
        public ValueChangedDelegate ValueChanged
        {
            get;
            set;
        }
        #endregion //checkBox property

        #endregion //properties

        #region fields

        /// <summary>
        /// Starts as true, so the formatted date counts as the default until DateLastConnection has
        /// been read at least once.
        /// </summary>
        private bool m_IsDefaultDateLastConnection = true;

        #endregion
    }
}
