using System.Linq.Expressions;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Common
{
    /// <summary>
    /// TextBlock view model used to display a configuration parameter.
    /// </summary>
    public class TextBlockViewModel : BaseConfigurationParameterViewModel
    {
        #region Fields

        /// <summary>
        /// The displayed value.
        /// </summary>
        private string m_Value;

        #endregion

        #region Binded Properties

        /// <summary>
        /// Gets or sets the Value property.
        /// </summary>
        public string Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                // Notification is raised only on a real change, so repeated identical assignments
                // stay silent.
                if (m_Value != value)
                {
                    m_Value = value;
                    RaisePropertyChanged(() => Value);
                }
            }
        }

        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public TextBlockViewModel(string title, string description, string value)
            : base(title, description)
        {
            // Value must not be null: ToString is called on it and would throw before the base
            // state is usable.
            Value = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
