using System.Windows;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad
{
    /// <summary>
    /// The program: once the application resources are loaded, the bootstrapper builds the container,
    /// shows the shell and loads the modules.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new UnityDomoveaBootstrapper().Run();
        }
    }
}
