using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Braroren.Security.TwinLoad.Behaviors
{
    /// <summary>
    /// Names the view an element prints: the element then answers ApplicationCommands.Print (for example the
    /// print button of a DashBoardHeader) by sending that view to a printer chosen in the print dialog.
    /// </summary>
    public static class SetViewToPrintBehavior
    {
        #region Properties

        public static readonly DependencyProperty PrintProperty = DependencyProperty.RegisterAttached("Print", typeof(UIElement), typeof(SetViewToPrintBehavior),
            new UIPropertyMetadata(null, OnPrintChanged));

        /// <summary>
        /// The command binding added to the elements; one instance serves them all.
        /// </summary>
        private static readonly CommandBinding m_PrintCommandBinding = new CommandBinding(ApplicationCommands.Print, OnPrintExecuted, OnPrintCanExecute);

        public static UIElement GetPrint(DependencyObject element)
        {
            return (UIElement)element.GetValue(PrintProperty);
        }

        public static void SetPrint(DependencyObject element, UIElement value)
        {
            element.SetValue(PrintProperty, value);
        }

        #endregion

        #region Private methods

        private static void OnPrintChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as UIElement;
            if (element == null)
            {
                return;
            }

            element.CommandBindings.Remove(m_PrintCommandBinding);
            if (e.NewValue != null)
            {
                element.CommandBindings.Add(m_PrintCommandBinding);
            }
        }

        private static void OnPrintCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = GetPrint((DependencyObject)sender) != null;
            e.Handled = true;
        }

        private static void OnPrintExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            UIElement view = GetPrint((DependencyObject)sender);
            e.Handled = true;

            var printDialog = new PrintDialog();
            if (view != null && printDialog.ShowDialog() == true)
            {
                var frameworkElement = view as FrameworkElement;
                printDialog.PrintVisual(view, frameworkElement != null ? frameworkElement.Name : string.Empty);
            }
        }

        #endregion
    }
}
