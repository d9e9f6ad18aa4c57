using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.Services.Data;
using Braroren.Security.TwinLoad.Core.Services.Exception;
using Braroren.Security.TwinLoad.Helpers.Encryption;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.Services.SettingsService;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>[L] The program started by its bootstrapper: container, modules, database, settings, password
    /// check, language and status bar, through the shell and the services it resolves.</summary>
    public class StartTests : IClassFixture<ProgramFixture>
    {
        /// <summary>The module each module assembly holds.</summary>
        private static readonly Dictionary<string, string> MODULES = new Dictionary<string, string>
        {
            { "Braroren.Security.TwinLoad.Modules.AfterSalesService", "AfterSalesServiceModule" },
            { "Braroren.Security.TwinLoad.Modules.Cameras", "CamerasModule" },
            { "Braroren.Security.TwinLoad.Modules.Clients", "ClientsModule" },
            { "Braroren.Security.TwinLoad.Modules.ConfigurationInstallation", "ConfigurationInstallationModule" },
            { "Braroren.Security.TwinLoad.Modules.ConfigurationManager", "ConfigurationManagerModule" },
            { "Braroren.Security.TwinLoad.Modules.DeviceViewFinder", "DeviceViewFinderModule" },
            { "Braroren.Security.TwinLoad.Modules.DongleFirmware", "DongleFirmwareModule" },
            { "Braroren.Security.TwinLoad.Modules.EventLog", "EventLogModule" },
            { "Braroren.Security.TwinLoad.Modules.Installations", "InstallationsModule" },
            { "Braroren.Security.TwinLoad.Modules.MyProfile", "MyProfileModule" },
            { "Braroren.Security.TwinLoad.Modules.SystemCommand", "SystemCommandModule" }
        };

        private readonly ProgramFixture m_Program;

        public StartTests(ProgramFixture program)
        {
            m_Program = program;
        }

        /// <summary>The services (interfaces named *Service, and Prism's) an assembly asks for: Resolve / TryResolve /
        /// GetInstance calls in its code and the longest public constructor of each of its classes.</summary>
        private static IEnumerable<Tuple<Type, string>> ServicesAskedFor(Assembly assembly)
        {
            Func<Type, bool> service = t => t.IsInterface && (t.Name.EndsWith("Service") || t.Namespace.StartsWith("Microsoft.Practices"));
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            foreach (Type type in types)
            {
                ConstructorInfo longest = type.IsAbstract ? null : type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
                foreach (ParameterInfo parameter in longest == null ? new ParameterInfo[0] : longest.GetParameters())
                {
                    if (service(parameter.ParameterType))
                        yield return Tuple.Create(parameter.ParameterType, ((DependencyAttribute)Attribute.GetCustomAttribute(parameter, typeof(DependencyAttribute)))?.Name);
                }
                var methods = type.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Cast<MethodBase>()
                    .Concat(type.GetConstructors(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                foreach (MethodBase method in methods)
                {
                    byte[] il = method.GetMethodBody()?.GetILAsByteArray() ?? new byte[0];
                    // call / callvirt of a generic method instance (MethodSpec token).
                    for (int i = 0; i + 4 < il.Length; i++)
                    {
                        if ((il[i] != 0x28 && il[i] != 0x6F) || il[i + 4] != 0x2B) continue;
                        MethodInfo called;
                        try { called = type.Module.ResolveMethod(BitConverter.ToInt32(il, i + 1), null, null) as MethodInfo; }
                        catch (ArgumentException) { continue; }
                        if (called != null && new[] { "Resolve", "TryResolve", "GetInstance" }.Contains(called.Name) && service(called.GetGenericArguments()[0]))
                            yield return Tuple.Create(called.GetGenericArguments()[0], (string)null);
                    }
                }
            }
        }

        [Fact]
        public void ContainerResolvesEveryServiceTheShellRibbonsAndModulesAskFor()
        {
            ShellViewModel shell = m_Program.Shell;
            Assert.NotNull(shell.RibbonManager.InstallationsMenuViewModel);
            Assert.NotNull(shell.RibbonManager.ClientsMenuViewModel);
            Assert.NotNull(shell.StatusBarManager);

            IEnumerable<Assembly> assemblies = new[] { typeof(ShellViewModel).Assembly, typeof(Core.ViewModels.Common.BrarorenViewModelBase).Assembly }
                .Concat(m_Program.Resolve<IModuleCatalog>().Modules.Select(m => m.ModuleType.Assembly));
            var unresolved = new List<string>();
            foreach (var asked in assemblies.SelectMany(ServicesAskedFor).Distinct())
            {
                try { Assert.NotNull(m_Program.Container.Resolve(asked.Item1, asked.Item2)); }
                catch (Exception e) { unresolved.Add(asked.Item1.Name + " " + asked.Item2 + ": " + e.GetBaseException().Message); }
            }
            Assert.Empty(unresolved);
        }

        [Fact]
        public void CatalogFindsTheModuleOfEachAssemblyInTheModulesFolderAndNoneBesideTheProgram()
        {
            string[] built = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Modules"), "*.dll").Select(Path.GetFileNameWithoutExtension).ToArray();

            Assert.Contains("Braroren.Security.TwinLoad.Modules.Installations", built);
            Assert.Equal(MODULES.Where(m => built.Contains(m.Key)).Select(m => m.Value).OrderBy(n => n),
                m_Program.Resolve<IModuleCatalog>().Modules.Select(m => m.ModuleName).OrderBy(n => n));
            Assert.DoesNotContain(built, name => File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".dll")));
        }

        [Fact]
        public void StartOnANewDatabaseRecordsItsVersionOnceAndAMissingDatabaseIsReported()
        {
            var update = m_Program.Resolve<IDatabaseUpdateService>();
            IDictionary<string, string> settings = update.GetDatabaseConfigurationSettings();
            // The program's database lies beside it; here it is the fixture's copy.
            settings["DataSource"] = Path.Combine(m_Program.DataDirectory, "Database.sdf");

            update.UpdateDatabaseVersion(settings);
            update.UpdateDatabaseVersion(settings);

            ParameterSoftBo parameters = Assert.Single(m_Program.Resolve<IParameterSoftService>().FindAll());
            Assert.Equal("1.0.0.0", parameters.BaseVersion);
            Assert.Equal("13.13.0.0", parameters.CatalogVersion);
            settings["DataSource"] = Path.Combine(m_Program.DataDirectory, "Missing.sdf");
            Assert.Throws<DatabaseUpdateServiceException>(() => update.UpdateDatabaseVersion(settings));
        }

        [Fact]
        public void SettingsWrittenAreReadBackByANewServiceAndFromTheFileAtTheNextRun()
        {
            var written = new SettingsService();
            written.SetValue("ClientsSortingColumn", "Name");
            written.SetValue("UseSavedConfigurationOnExit", true);
            written.Save();

            var read = new SettingsService();
            read.Reload();
            Assert.Equal("Name", read.GetValue("ClientsSortingColumn", "DateLastConnectionFormatted"));
            Assert.True(read.GetValue("UseSavedConfigurationOnExit", false));

            var nextRun = new CustomSettingsProvider();
            nextRun.Initialize(null, null);
            var properties = new SettingsPropertyCollection();
            foreach (string name in new[] { "ClientsSortingColumn", "UseSavedConfigurationOnExit" })
                properties.Add(new SettingsProperty(name) { PropertyType = typeof(string), SerializeAs = SettingsSerializeAs.String, Provider = nextRun, DefaultValue = "" });
            SettingsPropertyValueCollection stored = nextRun.GetPropertyValues(new SettingsContext(), properties);
            Assert.Equal("Name", stored["ClientsSortingColumn"].PropertyValue);
            Assert.Equal("True", stored["UseSavedConfigurationOnExit"].PropertyValue);
        }

        [Fact]
        public void PasswordCheckAcceptsTheInstallersPasswordAndRefusesAnother()
        {
            var installers = m_Program.Resolve<IInstallerService>();
            installers.Add(new InstallerBo("Alarms & Co", "Martin", "Paul", "0102030405", "paul@example.org", "1 rue Haute", null, "B-1", ContactCivility.Mr,
                null, null, null, "75001", "Paris", "France", "C-1", new EncryptionHelper().Encrypt("s3cret"), DateTime.Now));
            // As the installations ribbon checks the first installer's password before an export.
            string stored = installers.FindAll().First().Password;

            var right = new PasswordCheckViewModel(stored) { Password = "s3cret" };
            right.ValidationCommand.Execute();
            var wrong = new PasswordCheckViewModel(stored) { Password = "S3cret" };
            wrong.ValidationCommand.Execute();

            Assert.False(right.Error);
            Assert.True(wrong.Error);
        }

        [Fact]
        public void LanguageChosenInTheRibbonIsAppliedAndKeptInTheSettings()
        {
            CultureInfo before = Thread.CurrentThread.CurrentUICulture, beforeFormat = Thread.CurrentThread.CurrentCulture;
            var ribbon = m_Program.Shell.RibbonManager;
            CultureInfo german = ribbon.AvailableCultures.Single(c => c.Name == "de-DE");
            try
            {
                ribbon.LanguageSelectedCommand.Execute(german);

                Assert.Equal(german, ribbon.SelectedCulture);
                Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal("de-DE", new SettingsService().GetValue("Language", string.Empty));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
                Thread.CurrentThread.CurrentCulture = beforeFormat;
            }
        }

        [Fact]
        public void StatusBarFollowsTheDongleUnpluggedAndPluggedAgain()
        {
            StatusBarViewModel statusBar = m_Program.Shell.StatusBarManager;
            string state = Path.Combine(m_Program.DataDirectory, "TwinDongle.state");
            // The detection the dongle service polls for.
            m_Program.Resolve<IDongleService>().RefreshDongleConnected();
            Assert.True(statusBar.HasDongleDetected);

            File.WriteAllText(state, File.ReadAllText(state).Replace("dongle.present=1", "dongle.present=0"));
            Assert.True(SpinWait.SpinUntil(() => statusBar.HasDongleDetected == false, 10000));
            File.WriteAllText(state, File.ReadAllText(state).Replace("dongle.present=0", "dongle.present=1"));
            Assert.True(SpinWait.SpinUntil(() => statusBar.HasDongleDetected == true, 10000));
        }
    }
}
