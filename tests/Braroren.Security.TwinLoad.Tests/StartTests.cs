/*
 * Checks the program as its bootstrapper starts it, through the shared fixture's container, shell
 * and services. Covered are the container's registrations, the module catalog, the database
 * update, settings files, the password check, the language, the status bar and navigation. Also
 * covered are the database export and import and the busy popup. Popups are read from the shell's
 * PopUpRegion and answered by setting their DialogResult. Flush and Launch wait for work the UI
 * dispatcher or a launching view model finishes later. ServicesAskedFor collects every service
 * type a set of assemblies requests, from their longest constructors and from generic Resolve,
 * TryResolve and GetInstance calls found in their IL.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.Services.Data;
using Braroren.Security.TwinLoad.Core.Services.Exception;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.ViewModels.Data;
using Braroren.Security.TwinLoad.Core.ViewModels.Dialog;
using Braroren.Security.TwinLoad.Helpers.Encryption;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.Services.SettingsService;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels.Ribbon;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.Views;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>The program started by its bootstrapper: container, modules, database, settings, password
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
            // What the shell's bindings do once the window is loaded: every command of the ribbons read.
            MainRibbonViewModel main = program.Shell.RibbonManager;
            foreach (object ribbon in new object[] { main, main.InstallationsMenuViewModel, main.ClientsMenuViewModel })
            {
                // Reading each ICommand property runs its getter, so commands built on first read
                // exist before any test starts.
                foreach (PropertyInfo command in ribbon.GetType().GetProperties().Where(p => typeof(ICommand).IsAssignableFrom(p.PropertyType)))
                    command.GetValue(ribbon);
            }
        }

        /// <summary>The popups the dialog service shows (the shell's PopUpRegion).</summary>
        private IEnumerable<FrameworkElement> Popups
        {
            // PopUpRegion is an all-active region; its Views collection holds every popup
            // currently shown.
            get { return m_Program.Resolve<IRegionManager>().Regions["PopUpRegion"].Views.Cast<FrameworkElement>(); }
        }

        /// <summary>The dialog of the last popup shown. Setting its DialogResult closes it with that answer and calls
        /// back, as the hosted view model's own close (by its id) does once the popup's view is loaded.</summary>
        private DialogBoxViewModel LastPopup
        {
            // Last() throws when no popup is shown, so callers must have opened one.
            get { return (DialogBoxViewModel)Popups.Last().DataContext; }
        }

        /// <summary>Waits for the work queued to the UI dispatcher.</summary>
        private static void Flush()
        {
            var done = new ManualResetEventSlim();
            // BeginInvoke queues at Normal priority, so Set runs only after work queued earlier at
            // the same or a higher priority. The 10 second wait fails the test if the dispatcher
            // never gets there.
            Application.Current.Dispatcher.BeginInvoke(new Action(done.Set));
            Assert.True(done.Wait(10000));
        }

        /// <summary>The database brought up to date as the program does at start (the fixture's copy).</summary>
        private IDictionary<string, string> UpdateDatabase(IDatabaseUpdateService update)
        {
            IDictionary<string, string> settings = update.GetDatabaseConfigurationSettings();
            // Only DataSource is redirected to the fixture's copy. The settings are returned so a
            // test can point them elsewhere and call the update again.
            settings["DataSource"] = Path.Combine(m_Program.DataDirectory, "Database.sdf");
            update.UpdateDatabaseVersion(settings);
            return settings;
        }

        /// <summary>What a launching popup's view does once loaded: the work started, then its end awaited.</summary>
        private static void Launch(ALaunchingViewModel launching)
        {
            launching.InitLaunchingCommand.Execute();
            launching.LaunchingCommand.Execute();
            // Polls IsBusy for up to 20 seconds, then Flush lets anything the end of the work
            // posted to the dispatcher run before the asserts.
            Assert.True(SpinWait.SpinUntil(() => !launching.IsBusy, 20000));
            Flush();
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
                // Abstract types, interfaces included, are skipped. As Unity does by default, the
                // constructor with the most parameters is the one taken.
                ConstructorInfo longest = type.IsAbstract ? null : type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
                foreach (ParameterInfo parameter in longest == null ? new ParameterInfo[0] : longest.GetParameters())
                {
                    if (service(parameter.ParameterType))
                        yield return Tuple.Create(parameter.ParameterType, ((DependencyAttribute)Attribute.GetCustomAttribute(parameter, typeof(DependencyAttribute)))?.Name);
                }
                // DeclaredOnly keeps inherited members from being scanned again under every
                // derived type.
                var methods = type.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Cast<MethodBase>()
                    .Concat(type.GetConstructors(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                foreach (MethodBase method in methods)
                {
                    // Abstract and extern methods have no body and give an empty array.
                    byte[] il = method.GetMethodBody()?.GetILAsByteArray() ?? new byte[0];
                    // call / callvirt of a generic method instance (MethodSpec token).
                    for (int i = 0; i + 4 < il.Length; i++)
                    {
                        // The four bytes after the opcode are a little-endian metadata token whose
                        // high byte names its table, and 0x2B is the MethodSpec table. Operand
                        // bytes of other instructions can match this pattern by chance, which is
                        // why failed resolves are skipped and unrelated methods are filtered by
                        // name.
                        if ((il[i] != 0x28 && il[i] != 0x6F) || il[i + 4] != 0x2B) continue;
                        MethodInfo called;
                        try { called = type.Module.ResolveMethod(BitConverter.ToInt32(il, i + 1), null, null) as MethodInfo; }
                        catch (ArgumentException) { continue; }
                        // For example, Resolve<IDongleService>() yields IDongleService with a null
                        // name. Only the first generic argument is checked.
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
            // Tuple compares by value, so each type and name pair is resolved once even when many
            // assemblies ask for it.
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
            // Only modules whose assembly was actually built into the Modules folder are expected,
            // and the catalog must hold exactly those.
            Assert.Equal(MODULES.Where(m => built.Contains(m.Key)).Select(m => m.Value).OrderBy(n => n),
                m_Program.Resolve<IModuleCatalog>().Modules.Select(m => m.ModuleName).OrderBy(n => n));
            // A module assembly also copied beside the program would be found twice.
            Assert.DoesNotContain(built, name => File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".dll")));
        }

        [Fact]
        public void StartOnANewDatabaseRecordsItsVersionOnceAndAMissingDatabaseIsReported()
        {
            var update = m_Program.Resolve<IDatabaseUpdateService>();
            UpdateDatabase(update);
            // The second update runs on an already updated database; Single() below shows it added
            // no second parameter row.
            IDictionary<string, string> settings = UpdateDatabase(update);

            ParameterSoftBo parameters = Assert.Single(m_Program.Resolve<IParameterSoftService>().FindAll());
            Assert.Equal("1.0.0.0", parameters.BaseVersion);
            Assert.Equal("13.13.0.0", parameters.CatalogVersion);
            settings["DataSource"] = Path.Combine(m_Program.DataDirectory, "Missing.sdf");
            // A DataSource pointing at a file that does not exist must fail with the service's own
            // exception.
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
            // The defaults passed differ from the written values, so falling back to a default
            // would fail the assert.
            Assert.Equal("Name", read.GetValue("ClientsSortingColumn", "DateLastConnectionFormatted"));
            Assert.True(read.GetValue("UseSavedConfigurationOnExit", false));

            var nextRun = new CustomSettingsProvider();
            nextRun.Initialize(null, null);
            var properties = new SettingsPropertyCollection();
            foreach (string name in new[] { "ClientsSortingColumn", "UseSavedConfigurationOnExit" })
                properties.Add(new SettingsProperty(name) { PropertyType = typeof(string), SerializeAs = SettingsSerializeAs.String, Provider = nextRun, DefaultValue = "" });
            // A provider initialised afresh reads the file directly, which is what a later run of
            // the program would see.
            SettingsPropertyValueCollection stored = nextRun.GetPropertyValues(new SettingsContext(), properties);
            Assert.Equal("Name", stored["ClientsSortingColumn"].PropertyValue);
            // Read as a string, the stored boolean comes back as "True".
            Assert.Equal("True", stored["UseSavedConfigurationOnExit"].PropertyValue);
        }

        [Fact]
        public void PasswordCheckAcceptsTheInstallersPasswordAndRefusesAnother()
        {
            var installers = m_Program.Resolve<IInstallerService>();
            // The password is stored encrypted, as the profile screen saves it.
            installers.Add(new InstallerBo("Alarms & Co", "Martin", "Paul", "0102030405", "paul@example.org", "1 rue Haute", null, "B-1", ContactCivility.Mr,
                null, null, null, "75001", "Paris", "France", "C-1", new EncryptionHelper().Encrypt("s3cret"), DateTime.Now));
            // As the installations ribbon checks the first installer's password before an export.
            string stored = installers.FindAll().First().Password;

            var right = new PasswordCheckViewModel(stored) { Password = "s3cret" };
            right.ValidationCommand.Execute();
            // Differs only in case, which must still count as wrong.
            var wrong = new PasswordCheckViewModel(stored) { Password = "S3cret" };
            wrong.ValidationCommand.Execute();

            Assert.False(right.Error);
            Assert.True(wrong.Error);
            // Runs only when both asserts pass; this leaves the installer table as the test found
            // it.
            installers.Remove(installers.FindAll().First());
        }

        [Fact]
        public void LanguageChosenInTheRibbonIsAppliedAndKeptInTheSettings()
        {
            // Both cultures are saved because the ribbon command may change either; the finally
            // block puts them back for later tests on this thread.
            CultureInfo before = Thread.CurrentThread.CurrentUICulture, beforeFormat = Thread.CurrentThread.CurrentCulture;
            var ribbon = m_Program.Shell.RibbonManager;
            CultureInfo german = ribbon.AvailableCultures.Single(c => c.Name == "de-DE");
            try
            {
                ribbon.LanguageSelectedCommand.Execute(german);

                Assert.Equal(german, ribbon.SelectedCulture);
                Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
                // A new SettingsService reading "Language" shows the choice was written to the
                // settings.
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
            // No detection is asked for here; the change must reach the status bar on its own
            // within 10 seconds.
            Assert.True(SpinWait.SpinUntil(() => statusBar.HasDongleDetected == false, 10000));
            File.WriteAllText(state, File.ReadAllText(state).Replace("dongle.present=0", "dongle.present=1"));
            Assert.True(SpinWait.SpinUntil(() => statusBar.HasDongleDetected == true, 10000));
        }

        [Fact]
        public void AboutShowsTheVersionBackReturnsToTheLastScreenAndCloseAsksTheOpenEditor()
        {
            ShellViewModel shell = m_Program.Shell;
            MainRibbonViewModel ribbon = shell.RibbonManager;
            ribbon.AboutCommand.Execute();     // the box is closed at once under the stand-in
            // The About view shows the version of the assembly that holds the shell.
            Assert.Equal(typeof(ShellViewModel).Assembly.GetName().Version.ToString(), ((AboutViewModel)m_Program.Resolve<AboutView>().DataContext).Version);

            IRegion main = m_Program.Resolve<IRegionManager>().Regions["MainRegion"];
            ribbon.ShowClientsCommand.Execute(null);
            // Clients first and then the profile, so going back must land on ClientsView.
            ribbon.ShowMyProfileCommand.Execute(null);
            object profile = ((FrameworkElement)main.ActiveViews.Single()).DataContext;
            // Changing a field leaves the profile with unsaved edits.
            profile.GetType().GetProperty("FirstName").SetValue(profile, "Paul");
            Assert.True(shell.OnClosing());                 // refused: the profile editor asks to save first
            ((MessageBoxViewModel)LastPopup).NoCommand.Execute(null);
            // After No is answered to the save question, closing is no longer refused.
            Assert.False(shell.OnClosing());

            shell.NavigateBackCommand.Execute();
            Assert.True(SpinWait.SpinUntil(() => main.ActiveViews.Single().GetType().Name == "ClientsView", 5000));
        }

        [Fact]
        public void DatabaseExportedFromTheInstallationsRibbonIsImportedBack()
        {
            UpdateDatabase(m_Program.Resolve<IDatabaseUpdateService>());
            var installations = m_Program.Resolve<IInstallationService>();
            var installation = new InstallationBo("Export", "XXXXXXXX77EE77", "1234", true);
            installations.Add(installation);
            InstallationsRibbonViewModel ribbon = m_Program.Shell.RibbonManager.InstallationsMenuViewModel;
            // The ribbon reloads its installations on this event; without it the export command
            // could not see the new one.
            m_Program.Resolve<IEventAggregator>().GetEvent<InstallationsUpdatedEvent>().Publish(null);

            Assert.True(ribbon.ExportDatabaseCommand.CanExecute());
            ribbon.ExportDatabaseCommand.Execute();
            var selection = (ImportExportDatabaseSelectionViewModel)LastPopup.Content;
            // The selection popup's list is loaded here by hand, as navigation to its view would
            // load it.
            selection.OnNavigatedTo(new NavigationContext(null, new Uri("ImportExportDatabaseSelectionView", UriKind.Relative)));
            selection.InstallationsFound.Single(i => i.InstallationClientBo.Installation.Id == installation.Id).IsChecked = true;
            selection.ValidationCommand.Execute();
            // Setting Ok closes the selection popup; the save dialog that follows answers with no
            // file.
            LastPopup.DialogResult = CustomDialogResult.Ok;
            Assert.Empty(Popups);                           // the save dialog answered no: nothing is written

            // The save dialog's answer, then what follows it.
            string file = Path.Combine(m_Program.DataDirectory, "export.db");
            // ParameterOverride passes constructor arguments by parameter name: the file, the
            // checked installations, clients included, installer profile left out.
            Launch(m_Program.Container.Resolve<ExportDatabaseLaunchingViewModel>(new ParameterOverride("fileName", file),
                new ParameterOverride("installationsToExport", selection.InstallationsToImportExport.Select(i => i.InstallationClientBo.Installation).ToList()),
                new ParameterOverride("exportAssociatedClients", true), new ParameterOverride("exportInstallerProfile", false)));

            ribbon.ImportDatabaseCommand.Execute();
            Assert.Empty(Popups);                           // the open dialog answered no
            // Removed before importing, so the row found at the end can only have come from the
            // file.
            installations.Remove(installation);
            // The open dialog's answer, then what follows it.
            ImportInstallationsFileInformationBo read = m_Program.Resolve<IImportExportDatabaseService>().ReadInstallationsFromFile(file);
            // The import opens a launching popup, whose work Launch runs and waits for.
            m_Program.Resolve<ILaunchingImportExportDatabaseService>().ImportDatabase(file, null,
                new List<ImportInstallationInformationBo> { new ImportInstallationInformationBo(Assert.Single(read.Installations), true, null) });
            Launch((ALaunchingViewModel)LastPopup.Content);
            LastPopup.DialogResult = CustomDialogResult.Ok;

            Assert.Empty(Popups);
            // The imported row keeps the installation's Id and its serial number.
            Assert.Equal("XXXXXXXX77EE77", installations.FindAll().Single(i => i.Id == installation.Id).LocalSerialNumber);
        }

        [Fact]
        public void BusyWorkShowsOneLoadingPopupAndAnUnexpectedDisconnectionDisconnects()
        {
            var busy = m_Program.Resolve<IEventAggregator>().GetEvent<IsBusyChangedEvent>();
            busy.Publish(new IsBusyChangedEventArgs(true, "Consultation", "first"));
            busy.Publish(new IsBusyChangedEventArgs(true, "Consultation", "second"));
            Flush();
            // Two busy starts give one popup, and it shows the later message.
            Assert.Equal("second", ((DefaultLoadingViewModel)((DialogBoxViewModel)Assert.Single(Popups).DataContext).Content).ContentMessage);
            // One busy end removes that popup even after two starts.
            busy.Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));
            Flush();
            Assert.Empty(Popups);

            var connection = m_Program.Resolve<IConnectionService>();
            StatusBarViewModel statusBar = m_Program.Shell.StatusBarManager;
            // A new installation reached over the dongle must come back with an open connection.
            Assert.True(connection.ConnectToNewInstallation(new InstallationBo("Home", "XXXXXXXX12AB34", "1234", true), CommunicationType.Dongle).IsOpen);
            Assert.True(statusBar.IsDongleConnection);
            Assert.True(m_Program.Shell.RibbonManager.InstallationsMenuViewModel.DisconnectCommand.CanExecute(null));
            // The event alone must reset the connection state, the status bar and the ribbon's
            // disconnect command.
            m_Program.Resolve<IEventAggregator>().GetEvent<UnexceptedDisconnectionEvent>().Publish(null);
            Assert.Equal(CommunicationState.Disconnected, connection.State);
            Assert.False(statusBar.IsDongleConnection);
            Assert.False(m_Program.Shell.RibbonManager.InstallationsMenuViewModel.DisconnectCommand.CanExecute(null));
        }
    }
}
