using System.Linq.Expressions;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Common
{
    /// <summary>
    /// View model used to display an out of bounds error.
    /// </summary>
	public class OutOfBoundsErrorViewModel : BaseConfigurationParameterViewModel
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public OutOfBoundsErrorViewModel(string title, string description)
            :base(title, description)
        {
            // The flag lets the view template show this parameter as an out of bounds error
            // instead of a value.
            IsOutOfBoundsError = true;
        }
        #endregion
    }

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
