using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.InstallationSummary
{
    /// <summary>
    /// The view model of the summary of an Input Card.
    /// </summary>
    public class InputCardSummaryViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// The name.
        /// </summary>
        private string m_Name;

        /// <summary>
        /// The commercial designation.
        /// </summary>
        private string m_CommercialDesignation;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return m_Name; }
            set
            {
                if (value != m_Name)
                {
                    m_Name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        /// <summary>
        /// Gets or sets the commercial designation.
        /// </summary>
        /// <value>The commercial designation.</value>
        public string CommercialDesignation
        {
            get { return m_CommercialDesignation; }
            set
            {
                if (value != m_CommercialDesignation)
                {
                    m_CommercialDesignation = value;
                    RaisePropertyChanged(() => CommercialDesignation);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputCardSummaryViewModel"/> class.
        /// </summary>
        public InputCardSummaryViewModel()
        {
        }

        /// <summary>
        /// Initialize the model.
        /// </summary>
        internal void Initialize()
        {
            // The same fixed localized texts are used for every input card; nothing is read from
            // the device itself.
            Name = LocalizationStrings.InputCard;
            CommercialDesignation = LocalizationStrings.DefaultExtensionCardDesignation;
        }
    }
}
