using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Installation;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>The installations module (022): its screens' view models as the program builds them (the
    /// list, the dialogs it opens by URI), over the database and the dongle stand-in (alarm system 12AB34, code 1234).</summary>
    public class InstallationsTests : IClassFixture<ProgramFixture>, IDisposable
    {
        private const string SERIAL = "XXXXXXXX12AB34";
        private readonly ProgramFixture m_Program;
        private readonly IInstallationService m_Installations;
        private readonly TestDialogs m_Dialogs;
        private readonly string m_DongleState;
        private readonly dynamic m_Ribbon;

        public InstallationsTests(ProgramFixture program)
        {
            m_Program = program;
            m_Installations = program.Resolve<IInstallationService>();
            m_Dialogs = TestDialogs.Use(program.Container);
            m_DongleState = Path.Combine(program.DataDirectory, "TwinDongle.state");
            // The shell's installations ribbon, its commands read as the window's bindings read them.
            m_Ribbon = program.Shell.RibbonManager.InstallationsMenuViewModel;
            foreach (var command in ((object)m_Ribbon).GetType().GetProperties().Where(p => p.Name.EndsWith("Command"))) command.GetValue(m_Ribbon);
        }

        public void Dispose()
        {
            m_Program.Resolve<IConnectionService>().Disconnect();
            // Back to the installations screen, as the ribbon's disconnection goes (its grid is XAML, not
            // built here, so the configuration screen left is taken out of the region by hand).
            IRegionManager regions = m_Program.Resolve<IRegionManager>();
            regions.RequestNavigate("MainRegion", new Uri("InstallationsView", UriKind.Relative));
            foreach (object view in regions.Regions["MainRegion"].Views.ToList()) regions.Regions["MainRegion"].Remove(view);
            foreach (InstallationBo installation in m_Installations.FindAll()) m_Installations.Remove(installation);
            File.Delete(m_DongleState);
        }

        /// <summary>The installations screen (a container singleton) as shown again by navigation.</summary>
        private dynamic List()
        {
            Type type = m_Program.Resolve<IModuleCatalog>().Modules.Single(m => m.ModuleName == "InstallationsModule").ModuleType.Assembly
                .GetType("Braroren.Security.TwinLoad.Modules.Installations.ViewModels.InstallationsViewModel");
            dynamic list = m_Program.Container.Resolve(type);
            list.OnNavigatedTo(new NavigationContext(null, new Uri("InstallationsView", UriKind.Relative)));
            return list;
        }

        private static dynamic Item(dynamic list, string name)
        {
            return ((IEnumerable<object>)list.Installations).Cast<dynamic>().Single(i => i.InstallationInfos.Installation.Name == name);
        }

        private static void WaitForUi()
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() => { })).Task.Wait();     // after the work queued before, even from the dispatcher's thread
        }

        private void WaitClosed(object dialog)
        {
            TestDialogs.Wait(() => !m_Dialogs.Opened.Contains(dialog));
            WaitForUi();
        }

        /// <summary>The user validates the dialog (add or connect); once busy, its view starts the loading.</summary>
        private void Validate(dynamic dialog, string accessCode)
        {
            dialog.AccessCode = accessCode;
            dialog.ValidationCommand.Execute();
            Assert.True(dialog.IsBusy, (string)dialog.InformationMessage);
            dialog.LoadingCommand.Execute();
        }

        /// <summary>The alarm systems the dongle hears, after the status bar's search, as the ribbon opens them.</summary>
        private dynamic Heard()
        {
            m_Program.Resolve<IAlarmSystemDiscoveredService>().SearchAlarmSystemsDiscovered();
            WaitForUi();     // the lists opened before read the search's result again on the UI thread
            m_Ribbon.ShowDetectedInstallationCommand.Execute();
            return m_Dialogs.Dialog("AlarmSystemsDiscoveredViewModel");
        }

        /// <summary>The alarm system heard is added with its access code checked, then listed.</summary>
        [Fact]
        public void AlarmSystemHeardIsAddedWithItsAccessCodeCheckedThenListed()
        {
            dynamic heard = Heard();
            dynamic system = ((IEnumerable<object>)heard.AlarmSystemsDiscovered).Cast<dynamic>().Single();
            Assert.Equal(LocalizationStrings.Add, system.ActionText);
            system.NavigateToAlarmSystemCommand.Execute(heard);
            dynamic add = m_Dialogs.Dialog("InstallationAddViewModel");
            Assert.DoesNotContain((object)heard, m_Dialogs.Opened);
            Assert.True(add.IsLocalAdding);

            foreach (string wrong in new[] { "", "123", "1234567", "12a4" })
            {
                add.AccessCode = wrong;
                add.ValidationCommand.Execute();
                Assert.False(add.IsBusy);
                Assert.Equal(LocalizationStrings.InvalidAccessCode, add.InformationMessage);
            }
            string name = add.InstallationName;
            Validate(add, "1234");
            WaitClosed(add);

            Assert.Empty(m_Dialogs.Shown);
            InstallationBo added = m_Installations.FindAll().Single();
            Assert.Equal(name, added.Name);
            Assert.EndsWith("12AB34", added.LocalSerialNumber);
            Assert.Equal("1234", added.AccessCode);
            Assert.NotNull(Item(List(), name));
        }

        /// <summary>The remote add needs a name and a serial number before the access code.</summary>
        [Fact]
        public void RemoteAddNeedsANameAndASerialNumber()
        {
            m_Program.Resolve<IDongleService>().RefreshDongleConnected();
            File.WriteAllText(m_DongleState, File.ReadAllText(m_DongleState).Replace("dongle.present=1", "dongle.present=0"));
            // Without a dongle the list of alarm systems heard gives way to the remote add.
            Heard();
            dynamic add = m_Dialogs.Dialog("InstallationAddViewModel");
            Assert.False(add.IsLocalAdding);
            add.AccessCode = "1234";

            add.InstallationName = "";
            add.ValidationCommand.Execute();
            Assert.Equal(LocalizationStrings.NameMustNotBeEmpty, add.InformationMessage);
            add.InstallationName = "Remote";
            add.ValidationCommand.Execute();
            Assert.Equal(LocalizationStrings.InvalidSerialNumber, add.InformationMessage);
            Assert.False(add.IsBusy);
        }

        /// <summary>The remote add's error paths: a code the alarm system refuses, an alarm system already added.</summary>
        [Fact]
        public void AddRefusedByTheAlarmSystemOrOfAnInstallationAlreadyThereIsReportedAndNotKept()
        {
            dynamic heard = Heard();
            ((IEnumerable<object>)heard.AlarmSystemsDiscovered).Cast<dynamic>().Single().NavigateToAlarmSystemCommand.Execute(heard);
            Validate(m_Dialogs.Dialog("InstallationAddViewModel"), "9999");
            TestDialogs.Wait(() => m_Dialogs.Shown.Any());
            Assert.Contains(LocalizationStrings.IncorrectCode, m_Dialogs.Shown.Single());
            Assert.Empty(m_Installations.FindAll());

            heard = Heard();
            dynamic system = ((IEnumerable<object>)heard.AlarmSystemsDiscovered).Cast<dynamic>().Single();
            m_Installations.Add(new InstallationBo("Home", SERIAL, "1234", true));     // added while the list heard is shown
            system.NavigateToAlarmSystemCommand.Execute(heard);
            Validate(m_Dialogs.Dialog("InstallationAddViewModel"), "1234");
            TestDialogs.Wait(() => m_Dialogs.Shown.Length == 2);
            Assert.Equal(LocalizationStrings.AddInstallation + ": " + string.Format(LocalizationStrings.ExistingLocalSerialNumber, "Home", m_Program.Resolve<IConfigurationService>().GetSerialNumberDisplayed(SERIAL)), m_Dialogs.Shown[1]);
            Assert.Equal("Home", m_Installations.FindAll().Single().Name);
        }

        /// <summary>The selected installation is connected (through the dongle) and its configuration downloaded.</summary>
        [Fact]
        public void InstallationIsConnectedAndItsConfigurationDownloaded()
        {
            m_Installations.Add(new InstallationBo("Home", SERIAL, "1234", true));
            dynamic list = List();
            list.SelectionChanged(new List<object> { Item(list, "Home") });
            list.ConnectCommand.Execute();
            dynamic connect = m_Dialogs.Dialog("InstallationConnectionViewModel");
            Assert.Equal("1234", connect.AccessCode);
            Validate(connect, "1234");
            WaitClosed(connect);

            Assert.Empty(m_Dialogs.Shown);
            Assert.Equal("12AB34", m_Program.Resolve<IConfigurationService>().CurrentAlarmSystem.AddressInova);
            Assert.NotNull(m_Installations.FindAll().Single().DateLastConnection);
        }

        /// <summary>The installation is connected again and its configuration downloaded anew.</summary>
        [Fact]
        public void InstallationIsRefreshed()
        {
            var installation = new InstallationBo("Home", SERIAL, "1234", true);
            Assert.True(m_Program.Resolve<IConnectionService>().ConnectToNewInstallation(installation, CommunicationType.Dongle).IsOpen);
            m_Program.Resolve<IConfigurationService>().LoadConfiguration();
            // Its workspace, as the connection opens it; the refresh leaves it, which disconnects.
            m_Program.Resolve<IRegionManager>().RequestNavigate("MainRegion", new Uri("ConfigurationManagerView?installationid=" + installation.Id, UriKind.Relative));
            m_Ribbon.RefreshInstallationCommand.Execute();
            dynamic refresh = m_Dialogs.Dialog("InstallationRefreshViewModel");
            Assert.True(refresh.IsBusy);
            refresh.LoadingCommand.Execute();
            WaitClosed(refresh);

            Assert.Empty(m_Dialogs.Shown);
            Assert.Equal("12AB34", m_Program.Resolve<IConfigurationService>().CurrentAlarmSystem.AddressInova);
        }

        /// <summary>A new, non-empty name is applied and the list shows it.</summary>
        [Fact]
        public void InstallationIsRenamed()
        {
            m_Installations.Add(new InstallationBo("Home", SERIAL, "1234", true));
            dynamic list = List();
            list.SelectionChanged(new List<object> { Item(list, "Home") });
            list.RenameInstallationCommand.Execute();
            dynamic rename = m_Dialogs.Dialog("InstallationRenameViewModel");
            Assert.False(rename.ApplyRenameCommand.CanExecute());
            rename.Name = "";
            Assert.False(rename.ApplyRenameCommand.CanExecute());

            rename.Name = "Office";
            rename.ApplyRenameCommand.Execute();
            WaitClosed(rename);
            Assert.Equal("Office", m_Installations.FindAll().Single().Name);
            Assert.NotNull(Item(list, "Office"));
        }

        /// <summary>A reminder note is set then deleted; the overdue ones are warned of (singular / plural).</summary>
        [Fact]
        public void ReminderNoteIsSetAndDeletedAndOverdueOnesAreWarnedOf()
        {
            m_Installations.Add(new InstallationBo("Home", SERIAL, "1234", true));
            InstallationBo office = new InstallationBo("Office", "XXXXXXXX56CD78", "1234", true);
            m_Installations.Add(office);
            dynamic list = List();
            Assert.Empty(m_Dialogs.Opened);

            list.EditReminderNoteCommand.Execute(Item(list, "Home"));
            dynamic note = m_Dialogs.Dialog("InstallationEditReminderNoteViewModel");
            Assert.False(note.ApplyCommand.CanExecute());
            Assert.False(note.DeleteCommand.CanExecute());
            note.ReminderNote = "Battery";
            note.ReminderDate = DateTime.Today.AddDays(3);
            note.ApplyCommand.Execute();
            WaitClosed(note);
            Assert.Equal(InstallationReminderNoteState.ReminderClose, (InstallationReminderNoteState)Item(list, "Home").ReminderNoteState);
            Assert.Equal("Battery", m_Installations.FindAll().Single(i => i.Name == "Home").ReminderNote);

            m_Installations.ChangeReminder(m_Installations.FindAll().Single(i => i.Name == "Home"), "Battery", DateTime.Today.AddDays(-1));
            m_Installations.ChangeReminder(office, "Visit", DateTime.Today.AddDays(-2));
            List();
            Assert.Equal(string.Format(LocalizationStrings.InstallationReminderNoteWarningTextPlural, 2), m_Dialogs.Dialog("InstallationReminderNoteWarningViewModel").Content);
            m_Dialogs.CloseAll();

            list.EditReminderNoteCommand.Execute(Item(list, "Office"));
            note = m_Dialogs.Dialog("InstallationEditReminderNoteViewModel");
            note.DeleteCommand.Execute();
            WaitClosed(note);
            InstallationBo deleted = m_Installations.FindAll().Single(i => i.Name == "Office");
            Assert.True(string.IsNullOrEmpty(deleted.ReminderNote));
            Assert.Null(deleted.DateReminder);
            List();
            Assert.Equal(LocalizationStrings.InstallationReminderNoteWarningText, m_Dialogs.Dialog("InstallationReminderNoteWarningViewModel").Content);
        }

        /// <summary>The installations selected are deleted once the user says yes, not when they say no.</summary>
        [Fact]
        public void InstallationsAreDeletedOnlyOnceTheUserAgrees()
        {
            m_Installations.Add(new InstallationBo("Home", SERIAL, "1234", true));
            m_Installations.Add(new InstallationBo("Office", "XXXXXXXX56CD78", "1234", true));
            dynamic list = List();
            list.SelectionChanged(new List<object>((IEnumerable<object>)list.Installations));

            m_Dialogs.Agree = false;
            list.DeleteCommand.Execute();
            Assert.Single(m_Dialogs.Shown);
            Assert.Equal(2, m_Installations.FindAll().Count);

            m_Dialogs.Agree = true;
            list.DeleteCommand.Execute();
            // The list is shown again once the deletions are over.
            TestDialogs.Wait(() => list.Installations.Count == 0);
            Assert.Empty(m_Installations.FindAll());
        }

        /// <summary>An alarm system heard that is already an installation is offered to connect to.</summary>
        [Fact]
        public void AlarmSystemHeardThatIsAnInstallationIsOfferedToConnect()
        {
            var installation = new InstallationBo("Home", SERIAL, "1234", true);
            m_Installations.Add(installation);
            dynamic heard = Heard();
            dynamic system = ((IEnumerable<object>)heard.AlarmSystemsDiscovered).Cast<dynamic>().Single();
            Assert.Equal(LocalizationStrings.Connect, system.ActionText);
            Assert.Equal("Home", system.InstallationName);

            system.NavigateToAlarmSystemCommand.Execute(heard);
            Assert.Equal("Home", m_Dialogs.Dialog("InstallationConnectionViewModel").InstallationName);
        }
    }
}
