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
}
