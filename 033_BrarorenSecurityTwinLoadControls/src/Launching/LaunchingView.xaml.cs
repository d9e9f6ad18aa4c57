using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace Braroren.Security.TwinLoad.Controls.Launching
{
    /// <summary>
    /// View shown while a launching view model (ALaunchingViewModel of Core) runs its work. Once loaded, it
    /// runs the view model's InitLaunchingCommand, which marks it busy, then its LaunchingCommand, which
    /// starts the work thread; the view model closes the dialog when the work ends.
    /// </summary>
    public partial class LaunchingView : UserControl
    {
        #region Properties

        public static readonly DependencyProperty InitLaunchingCommandProperty = DependencyProperty.Register("InitLaunchingCommand", typeof(ICommand), typeof(LaunchingView),
            new PropertyMetadata(null));

        public static readonly DependencyProperty LaunchingCommandProperty = DependencyProperty.Register("LaunchingCommand", typeof(ICommand), typeof(LaunchingView),
            new PropertyMetadata(null));

        /// <summary>
        /// Gets the view model's InitLaunchingCommand.
        /// </summary>
        public ICommand InitLaunchingCommand
        {
            get { return (ICommand)GetValue(InitLaunchingCommandProperty); }
        }

        /// <summary>
        /// Gets the view model's LaunchingCommand.
        /// </summary>
        public ICommand LaunchingCommand
        {
            get { return (ICommand)GetValue(LaunchingCommandProperty); }
        }

        #endregion

        public LaunchingView()
        {
            InitializeComponent();

            // The view model type belongs to Core, so its commands are reached by name through bindings.
            SetBinding(InitLaunchingCommandProperty, new Binding("InitLaunchingCommand"));
            SetBinding(LaunchingCommandProperty, new Binding("LaunchingCommand"));

            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The launch runs once, even if the dialog loads the view again.
            Loaded -= OnLoaded;

            Execute(InitLaunchingCommand);

            // The work starts after the busy message has been drawn.
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => Execute(LaunchingCommand)));
        }

        private static void Execute(ICommand command)
        {
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }
    }
}
