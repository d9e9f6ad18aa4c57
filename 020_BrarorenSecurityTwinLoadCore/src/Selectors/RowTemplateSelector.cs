using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Core.Selectors
{
    /// <summary>
    /// Picks a row template from the runtime type of the row's view model, and falls back to the
    /// base selector for other types.
    /// </summary>
    public class RowTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the TextBlock template.
        /// </summary>
        /// <value>
        /// The TextBlock template.
        /// </value>
        public DataTemplate TextBlockTemplate
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the out of bounds error template.
        /// </summary>
        /// <value>
        /// The out of bounds error template.
        /// </value>
        public DataTemplate OutOfBoundsErrorTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// When overridden in a derived class, returns a
        /// <see cref="T:System.Windows.DataTemplate"/> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to
        /// select the template.</param>
        /// <param name="container">The data-bound object.</param>
        /// <returns>
        /// Returns a <see cref="T:System.Windows.DataTemplate"/> or null. The default value is null.
        /// </returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // ReSharper disable RedundantAssignment
            DataTemplate retval = null;
            // ReSharper restore RedundantAssignment

            if (item is TextBlockViewModel)
            {
                // A property left unset in XAML gives null here, so the check below sends that
                // case on to the base selector.
                retval = TextBlockTemplate;
            }
            else if (item is OutOfBoundsErrorViewModel)
            {
                retval = OutOfBoundsErrorTemplate;
            }

            // ReSharper disable ConditionIsAlwaysTrueOrFalse
            if (retval != null)
                // ReSharper restore ConditionIsAlwaysTrueOrFalse
                return retval;

            // The base implementation decides for every type not matched above, and for any
            // matched type whose template was not set.
            return base.SelectTemplate(item, container);
        }
    }
}
