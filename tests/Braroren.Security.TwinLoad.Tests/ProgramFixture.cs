using System;
using System.IO;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>
    /// The program's joining for a test class: the container built from the program's App.config (the
    /// tests run with it as their configuration file), over a fresh copy of the Database.sdf the build made.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        static ProgramFixture()
        {
            // Logging as the program sets it up (029 Log4NetLogger): the services log at every call.
            log4net.Config.XmlConfigurator.Configure();
        }

        public ProgramFixture()
        {
            DataDirectory = Path.Combine(Path.GetTempPath(), "TwinLoadTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDirectory);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database.sdf"), Path.Combine(DataDirectory, "Database.sdf"));
            AppDomain.CurrentDomain.SetData("DataDirectory", DataDirectory);
            Container = new UnityContainer().LoadConfiguration();
        }

        public string DataDirectory { get; private set; }

        public IUnityContainer Container { get; private set; }

        public T Resolve<T>()
        {
            return Container.Resolve<T>();
        }

        public virtual void Dispose()
        {
            (Container as IDisposable)?.Dispose();
        }
    }
}
