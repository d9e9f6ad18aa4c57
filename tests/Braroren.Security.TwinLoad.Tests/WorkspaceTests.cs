/*
 * Drives the installation workspace end to end through the running program. Each test opens a new
 * installation, either connected or disconnected and consulted, navigates MainRegion to the
 * configuration manager, and then acts on the UI thread, through the ribbon and through published
 * events. The constructor resolves the program's services, makes TestDialogs the dialog service
 * and records each InstallationActionEvent and ConfigurationModeChangedEvent payload in
 * m_Published, in the order received. Dispose undoes all of it: it unsubscribes, cleans up and
 * removes the workspace's views, removes the added regions, disconnects, and deletes the
 * installations and the state file, so the next test's Open again finds a single installation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.Services.Settings;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.ViewModels.TreeView;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.Services.SettingsService;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels.Ribbon;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>The installation workspace: the configuration manager (009) navigated to in MainRegion, its
    /// ribbon modules, the device tree (008) in its menu region, the alarm system's screen (013) beside it, the
    /// shell's ribbon for Apply / Cancel / leave, over the dongle stand-in's alarm system and a fresh database.
    /// (Copy / paste, W4: nothing publishes UserAction.Copy / Paste nor handles InstallationAction.Copy / Paste.)</summary>
    public class WorkspaceTests : IClassFixture<ProgramFixture>, IDisposable
    {
        /// <summary>
        /// The regions the configuration manager's XAML declares. Open adds them and Dispose
        /// removes them, because Prism's region collection rejects a second region with the same
        /// name, which the next test's Open would otherwise try to add.
        /// </summary>
        private static readonly string[] REGIONS = { "MenuConfigurationInstallationRegion", "MainConfigurationRegion" };
        private readonly ProgramFixture m_Program;
        private readonly IConnectionService m_Connection;
        private readonly IConfigurationService m_Configuration;
        private readonly IInstallationService m_Installations;
        private readonly IRegionManager m_Regions;
        private readonly IEventAggregator m_Events;
        private readonly TestDialogs m_Dialogs;
        private readonly MainRibbonViewModel m_Ribbon;
        /// <summary>
        /// Payloads of both subscribed events, in arrival order. Adds are locked because Prism's
        /// default subscription runs the handler on whichever thread publishes.
        /// </summary>
        private readonly List<object> m_Published = new List<object>();
        private readonly SubscriptionToken m_ActionToken, m_ModeToken;

        public WorkspaceTests(ProgramFixture program)
        {
            m_Program = program;
            m_Connection = program.Resolve<IConnectionService>();
            m_Configuration = program.Resolve<IConfigurationService>();
            m_Installations = program.Resolve<IInstallationService>();
            m_Regions = program.Resolve<IRegionManager>();
            m_Events = program.Resolve<IEventAggregator>();
            // Use clears what the dialog service recorded and resets Agree to true, so the dialogs
            // each test sees start from empty and are answered Yes/Ok unless the test changes
            // Agree.
            m_Dialogs = TestDialogs.Use(program.Container);
            m_Ribbon = program.Shell.RibbonManager;     // there from the start, as the shell shows it
            // Tests compare this list after Skip(1), dropping the single entry that opening the
            // workspace adds.
            m_ActionToken = m_Events.GetEvent<InstallationActionEvent>().Subscribe(a => { lock (m_Published) m_Published.Add(a); });
            m_ModeToken = m_Events.GetEvent<ConfigurationModeChangedEvent>().Subscribe(g => { lock (m_Published) m_Published.Add(g); });
        }

        public void Dispose()
        {
            m_Events.GetEvent<InstallationActionEvent>().Unsubscribe(m_ActionToken);
            m_Events.GetEvent<ConfigurationModeChangedEvent>().Unsubscribe(m_ModeToken);
            // The workspace's views go with their view models, as the program's view does (on the UI thread).
            OnUi(() =>
            {
                // MainRegion is included so the configuration manager's view and view model go
                // too, but only its views are removed, since these tests never add that region.
                // ToList copies each collection because Remove changes it during the loop.
                foreach (IRegion region in m_Regions.Regions.Where(r => REGIONS.Contains(r.Name) || r.Name == "MainRegion").ToList())
                {
                    foreach (object view in region.Views.ToList())
                    {
                        (((FrameworkElement)view).DataContext as BrarorenViewModelBase)?.Cleanup();
                        // Cleanup runs before Remove; a view whose DataContext is not a
                        // BrarorenViewModelBase is removed without cleanup.
                        region.Remove(view);
                    }
                }
            });
            // Only the names actually present are removed, since a test that failed before Open
            // added its regions leaves none.
            foreach (string name in REGIONS.Where(m_Regions.Regions.ContainsRegionWithName)) m_Regions.Regions.Remove(name);
            m_Connection.Disconnect();
            // Every installation is deleted so that the next Open's FindAll().Single() sees only
            // the one it creates.
            foreach (InstallationBo installation in m_Installations.FindAll()) m_Installations.Remove(installation);
            // File.Delete does nothing when the file does not exist, so a test that never
            // connected still disposes without error.
            File.Delete(Path.Combine(m_Program.DataDirectory, "TwinDongle.state"));
        }

        /// <summary>Runs on the UI thread (as the user's clicks and the screens do), once what is queued there before has run.</summary>
        private static T OnUi<T>(Func<T> run)
        {
            T result = default(T);
            Exception error = null;
            // The exception is caught inside the queued operation and stored, so the dispatcher
            // never sees it; Wait blocks the test thread until the operation has run.
            Application.Current.Dispatcher.BeginInvoke(new Action(() => { try { result = run(); } catch (Exception e) { error = e; } })).Wait();
            // Rethrown with ExceptionDispatchInfo, so an assertion failing on the UI thread fails
            // the test with its original stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        private static void OnUi(Action run)
        {
            OnUi(() => { run(); return true; });
        }

        private dynamic ViewModelIn(string region)
        {
            // Single throws unless exactly one view is active, so callers first wait for
            // ActiveViews.Any(). The result is dynamic, so its members are bound at run time by
            // name.
            return ((FrameworkElement)m_Regions.Regions[region].ActiveViews.Single()).DataContext;
        }

        /// <summary>The workspace of a new installation, connected through the dongle or consulted, opened as the
        /// installations and clients screens open it: MainRegion navigated to the configuration manager.</summary>
        private dynamic Open(bool connected)
        {
            // The database is empty here, because Dispose removed every installation, so the
            // Single below picks this new one.
            Assert.True(m_Connection.ConnectToNewInstallation(new InstallationBo("Home", "XXXXXXXX12AB34", "1234", true), CommunicationType.Dongle).IsOpen);
            m_Configuration.LoadConfiguration();
            InstallationBo installation = m_Installations.FindAll().Single();
            if (!connected)
            {
                // Consulted mode: the connection is dropped and the configuration is read back
                // from the database.
                m_Connection.Disconnect();
                m_Configuration.ConsultConfiguration(installation);
            }
            // The regions the view's XAML declares (not loaded here).
            foreach (string name in REGIONS) m_Regions.Regions.Add(new SingleActiveRegion { Name = name });
            NavigationResult result = null;
            // The callback stores the navigation's outcome, and the assertion reads it right after
            // this call, so navigation must have completed by then. Error's text becomes the
            // failure message.
            m_Regions.RequestNavigate("MainRegion", new Uri("ConfigurationManagerView?installationid=" + installation.Id, UriKind.Relative), r => result = r);
            Assert.True(result.Result == true, result.Error?.ToString());
            // The tree's default page, the alarm system's screen, opened beside it with all its tabs (its device
            // loaded by the loading dialog's thread).
            Assert.True(SpinWait.SpinUntil(() => OnUi(() => m_Regions.Regions["MainConfigurationRegion"].ActiveViews.Any()
                && (bool)ViewModelIn("MainConfigurationRegion").Tabs.Contains(ViewModelIn("MainConfigurationRegion").AutomaticOnOff)), 10000));
            // The configuration manager's view model, read dynamically by the tests for Modules
            // and SelectedModule.
            return ViewModelIn("MainRegion");
        }

        /// <summary>The device tree's node of a category.</summary>
        private HierarchicalNavigationLink Node(TreeViewNodeCategory category)
        {
            // Declared null first so that the lambda can call itself. It flattens the tree
            // depth-first, each node before its children; a root with one child gives [root,
            // child].
            Func<IEnumerable<HierarchicalNavigationLink>, IEnumerable<HierarchicalNavigationLink>> all = null;
            all = nodes => nodes.SelectMany(n => new[] { n }.Concat(all(n.Children)));
            // Single throws if the category appears on no node, or on several.
            return all((IList<HierarchicalNavigationLink>)ViewModelIn(REGIONS[0]).FoundDevices).Single(n => n.Category == category);
        }

        /// <summary>The bytes of a memory zone of the alarm system the dongle stand-in holds.</summary>
        private byte[] Zone(int id)
        {
            // Finds the line keyed "zone.12AB34.<id>=". The trailing '=' keeps id 3 from matching
            // the line for id 33.
            string hex = File.ReadAllLines(Path.Combine(m_Program.DataDirectory, "TwinDongle.state")).Single(l => l.StartsWith("zone.12AB34." + id + "=")).Split('=')[1];
            // The value is hex, two characters per byte: "0A1F" has length 4, giving 2 bytes, {10,
            // 31}.
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        /// <summary>
        /// The two cases are connected with cameras disabled, and consulted with cameras enabled;
        /// every other module's visibility and enabled state is expected to be the same in both.
        /// </summary>
        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void WorkspaceOpensOnTheInstallationMenuWithTheRibbonModulesOfItsMode(bool connected, bool camerasEnabled)
        {
            dynamic manager = Open(connected);

            // Opening publishes exactly one payload, the installation's id, and no
            // InstallationAction.
            Assert.Equal(new object[] { m_Installations.FindAll().Single().Id }, m_Published);
            // An installer through the dongle: no system commands (assistance only); cameras editable offline only.
            Assert.Equal(new[] { "ConfigurationInstallationModule True True", "EventLogModule True True", "SystemCommandModule False True",
                "CamerasModule True " + camerasEnabled, "AfterSalesServiceModule False True" },
                ((IEnumerable<dynamic>)manager.Modules).Select(m => (string)m.ModuleName + " " + m.IsVisible + " " + m.IsEnabled));
            // The installation module is the one selected first, and its menu view fills the menu
            // region.
            Assert.Equal("ConfigurationInstallationModule", (string)manager.SelectedModule.ModuleName);
            Assert.Equal("InstallationConfigurationMenuView", m_Regions.Regions[REGIONS[0]].ActiveViews.Single().GetType().Name);
        }

        [Fact]
        public void DeviceTreeListsTheAlarmSystemAndFollowsItsUpdatesAndTheInstallationsName()
        {
            Open(true);
            InstallationBo installation = m_Installations.FindAll().Single();
            // The tree has a single root, the installation under its name, with the alarm system
            // as its only child, selected so that its screen is shown.
            HierarchicalNavigationLink root = Assert.Single((IList<HierarchicalNavigationLink>)ViewModelIn(REGIONS[0]).FoundDevices);
            HierarchicalNavigationLink alarmSystem = Assert.Single(root.Children);
            Assert.Equal("Home", root.DisplayName);
            Assert.Equal(TreeViewNodeCategory.AlarmSystem, alarmSystem.Category);
            Assert.Equal("12AB34", alarmSystem.DeviceId);
            Assert.True(alarmSystem.IsSelected);
            Assert.Equal("AlarmSystemView", m_Regions.Regions["MainConfigurationRegion"].ActiveViews.Single().GetType().Name);

            // Another alarm system (its address differs in its first character only) is not this one.
            m_Events.GetEvent<DeviceUpdatedEvent>().Publish(Tuple.Create((int)TypeDevice.AlarmSystem, "22AB34"));
            Assert.False(alarmSystem.IsUpdated);
            // Only an event with the matching type and id marks the node updated.
            m_Events.GetEvent<DeviceUpdatedEvent>().Publish(Tuple.Create((int)TypeDevice.AlarmSystem, "12AB34"));
            Assert.True(alarmSystem.IsUpdated);
            // ChangeName alone leaves the tree's root as it was; the root takes the new name once
            // InstallationRenamedEvent carries the installation's id.
            Assert.True(m_Installations.ChangeName(installation, "Maison"));
            m_Events.GetEvent<InstallationRenamedEvent>().Publish(installation.Id);
            Assert.Equal("Maison", root.DisplayName);
        }

        [Fact]
        public void NameChangedOnTheScreenAndAppliedFromTheRibbonIsSavedToTheAlarmSystemAndTheDatabase()
        {
            Open(true);
            // The edit is made on the UI thread, as the screen's binding would make it. It must
            // mark the node updated and enable Apply.
            OnUi(() => { ViewModelIn("MainConfigurationRegion").AlarmSystemInformations.AlarmSystemName = "Maison"; });
            Assert.True(Node(TreeViewNodeCategory.AlarmSystem).IsUpdated);
            Assert.True(m_Ribbon.ApplyCommand.CanExecute());

            // The save dialog (ConfigurationSaveView) opens, saves, closes.
            OnUi(() => m_Ribbon.ApplyCommand.Execute());

            // Waits up to 20 seconds for both the saved status and the save dialog's closing.
            // TestDialogs starts the dialog's work from the dispatcher queue, so saving finishes
            // after Execute returns.
            Assert.True(SpinWait.SpinUntil(() => m_Published.Contains(InstallationAction.StatusSaved) && m_Dialogs.Opened.Length == 0, 20000));
            // Skip(1) drops the opening entry; Apply must lead to Save and then StatusSaved, in
            // that order.
            Assert.Equal(new object[] { InstallationAction.Apply, InstallationAction.Save, InstallationAction.StatusSaved }, m_Published.Skip(1));
            Assert.False(m_Configuration.IsEdited);
            Assert.False(Node(TreeViewNodeCategory.AlarmSystem).IsUpdated);
            // The new name must appear in the ASCII text of the zone's written bytes.
            Assert.Contains("Maison", Encoding.ASCII.GetString(Zone(33)));
            // Read back offline from the database, so the name is checked there as well as on the
            // device.
            m_Connection.Disconnect();
            m_Configuration.ConsultConfiguration(m_Installations.FindAll().Single());
            Assert.Equal("Maison", ((IAlarmSystemDeviceBo)m_Configuration.CurrentAlarmSystem).NameAlarmSystem);
        }

        [Fact]
        public void NameChangedOnTheScreenAndCancelledFromTheRibbonIsRestored()
        {
            Open(true);
            // A copy taken before the edit; after Cancel the written bytes must equal it.
            byte[] zone = Zone(33);
            OnUi(() => { ViewModelIn("MainConfigurationRegion").AlarmSystemInformations.AlarmSystemName = "Maison"; });

            OnUi(() => m_Ribbon.CancelCommand.Execute());

            // Cancel publishes Cancel then CancelEdit, with no Save.
            Assert.Equal(new object[] { InstallationAction.Cancel, InstallationAction.CancelEdit }, m_Published.Skip(1));
            Assert.Equal("", (string)ViewModelIn("MainConfigurationRegion").AlarmSystemInformations.AlarmSystemName);
            Assert.Equal("", ((IAlarmSystemDeviceBo)m_Configuration.CurrentAlarmSystem).NameAlarmSystem);
            Assert.False(m_Configuration.IsEdited);
            Assert.False(Node(TreeViewNodeCategory.AlarmSystem).IsUpdated);
            Assert.Equal(zone, Zone(33));
        }

        [Fact]
        public void SaveConfirmationAnsweredWithDontAskIsKeptInTheSettings()
        {
            // As a device screen left with changes asks (013 CommonDeviceGenericViewModel), unless told not to (the settings file is shared).
            var settings = m_Program.Resolve<ISettingsService>();
            // False, so the screen asks instead of applying a remembered choice.
            settings.SetValue("UseSavedConfigurationOnExit", false);
            Open(true);
            dynamic screen = ViewModelIn("MainConfigurationRegion");
            // Both steps run in one UI call, so the edit is in place when selecting another node
            // makes the screen ask.
            OnUi(() => { screen.AlarmSystemInformations.AlarmSystemName = "Maison"; Node(TreeViewNodeCategory.Installation).IsSelected = true; });
            // Blocks until TestDialogs has recorded the confirmation's view model, or times out
            // after 30 seconds.
            dynamic confirmation = m_Dialogs.Dialog("SaveConfirmationPopupViewModel");
            try
            {
                // "Don't ask again" is ticked before Yes, so that answer is what gets stored.
                confirmation.IsChoiceSaved = true;
                OnUi(() => { confirmation.YesCommand.Execute(); });

                Assert.Equal((string)screen.DeviceName, (string)confirmation.DeviceName);
                // Closed; Yes saves the change (the save dialog opens and closes), then the installation's screen is shown.
                Assert.True(SpinWait.SpinUntil(() => m_Published.Contains(InstallationAction.StatusSaved) && m_Dialogs.Opened.Length == 0
                    && OnUi(() => m_Regions.Regions["MainConfigurationRegion"].ActiveViews.FirstOrDefault()?.GetType().Name) == "InstallationSynthesisView", 20000));
                Application.Current.Dispatcher.BeginInvoke(new Action(() => { })).Task.Wait();     // and loaded (on the UI thread)
                // A new SettingsService is used, not the resolved instance, to read what the
                // settings hold after the save.
                var nextRead = new SettingsService();
                Assert.True(nextRead.GetValue("UseSavedConfigurationOnExit", false));
                Assert.True(nextRead.GetValue("IsSaveConfigurationOnExit", false));
            }
            finally
            {
                // Reset and saved even when an assertion fails, because the settings file is
                // shared with the other tests.
                settings.SetValue("UseSavedConfigurationOnExit", false);
                settings.Save();
            }
        }

        /// <summary>
        /// The cases are connected and agreeing, connected and refusing, and consulted, where no
        /// question is asked.
        /// </summary>
        [Theory]
        [InlineData(true, true)]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void LeavingTheWorkspaceAsksWhileConnectedThenDisconnects(bool connected, bool agree)
        {
            Open(connected);
            // Agree sets the Yes or No answer TestDialogs gives to the disconnection question.
            m_Dialogs.Agree = agree;
            // Set true so that leaving a consulted session can be seen to reset it.
            m_Configuration.IsSaveVocalMessagesWarningWarningDisplayed = true;

            OnUi(() => m_Ribbon.ShowInstallationsCommand.Execute(null));

            // The same "caption: content" form in which TestDialogs records each message.
            string question = LocalizationStrings.InstallationDisconnection + ": " + LocalizationStrings.AskForInstallationDisconnection;
            // Connected must ask within 10 seconds. Consulted must not ask within 1 second, so
            // SpinUntil returns false there.
            Assert.Equal(connected, SpinWait.SpinUntil(() => m_Dialogs.Shown.Contains(question), connected ? 10000 : 1000));
            // Left, disconnected and the configuration cleaned up; or kept, still connected.
            Assert.True(SpinWait.SpinUntil(() => OnUi(() => m_Regions.Regions["MainRegion"].ActiveViews.FirstOrDefault()?.GetType().Name) == (agree ? "InstallationsView" : "ConfigurationManagerView")
                && m_Connection.State == (agree ? CommunicationState.Disconnected : CommunicationState.Connected) && (m_Configuration.CurrentAlarmSystem == null) == (connected && agree), 10000));
            // Leaving adds Guid.Empty to the published payloads; refusing adds none.
            Assert.Equal(agree, m_Published.Contains(Guid.Empty));
            // Consulted: the session's flags reset.
            Assert.True(connected || !m_Configuration.IsSaveVocalMessagesWarningWarningDisplayed);
        }
    }
}
