/*
 * Exercises the clients module end to end through the program's container. Each test seeds
 * installations, clients and links through the business services, then drives the clients list
 * view model, main-region navigation and the ribbon's user-action events. It checks the outcome in
 * the services, in the dialogs recorded by TestDialogs and in the main region. The class fixture
 * shares one program across all tests, so Dispose disconnects, empties links, clients and
 * installations, and deletes the dongle state file. View models are reached as dynamic, with their
 * types looked up in the module assembly through the module catalog. Work behind the loading popup
 * is awaited through the busy event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>The clients module (004) the program initialises: the clients list, the client screens reached by
    /// navigation of the main region, deletion and consultation, down to the database (and the dongle stand-in).</summary>
    public class ClientsTests : IClassFixture<ProgramFixture>, IDisposable
    {
        private readonly ProgramFixture m_Program;
        /// <summary>
        /// Collects the titles and messages shown, read back as "title: message" strings through
        /// Shown, and the dialog view models, reached by name through Dialog.
        /// </summary>
        private readonly TestDialogs m_Dialogs;
        private readonly IRegionManager m_Regions;
        private readonly IClientService m_Clients;
        private readonly IInstallationService m_Installations;
        private readonly IInstallationRContactService m_Links;

        public ClientsTests(ProgramFixture program)
        {
            m_Program = program;
            // xUnit builds a new instance of this class for every test, so each test takes its
            // recorder from the shared container here.
            m_Dialogs = TestDialogs.Use(program.Container);
            m_Regions = program.Resolve<IRegionManager>();
            m_Clients = program.Resolve<IClientService>();
            m_Installations = program.Resolve<IInstallationService>();
            m_Links = program.Resolve<IInstallationRContactService>();
        }

        public void Dispose()
        {
            m_Program.Resolve<IConnectionService>().Disconnect();
            // Links are removed before clients and installations because each link holds both a
            // client id and an installation id.
            foreach (InstallationRContactBo link in m_Links.FindAll()) m_Links.Remove(link);
            foreach (ClientBo client in m_Clients.FindAll()) m_Clients.Remove(client);
            foreach (InstallationBo installation in m_Installations.FindAll()) m_Installations.Remove(installation);
            // File.Delete does not throw when the file is absent, so tests that never connected
            // clean up the same way.
            File.Delete(Path.Combine(m_Program.DataDirectory, "TwinDongle.state"));
        }

        private InstallationBo Installation(string name, string serialNumber)
        {
            var installation = new InstallationBo(name, serialNumber, "1234", true);
            m_Installations.Add(installation);
            return installation;
        }

        private ClientBo Client(string lastName, string contactNumber, InstallationBo installation = null)
        {
            var client = new ClientBo("", lastName, "Anne", "0607", "anne@example.org", "2 rue", null, ContactCivility.Mrs, null, null, null, "69001", "Lyon", "France", contactNumber, null);
            // A client given an installation is stored through the link service's Add(client,
            // installationId) rather than the client service; without one it is stored alone.
            if (installation == null) m_Clients.Add(client); else m_Links.Add(client, installation.Id);
            return client;
        }

        /// <summary>The clients list (the module's singleton) shown as the ribbon shows it; its view's grid needs XAML.</summary>
        private dynamic ClientsList()
        {
            // The view model type is looked up by its full name in the assembly of the module
            // registered as ClientsModule, so the test needs no compile-time reference to it; its
            // members are then reached dynamically.
            Type type = m_Program.Resolve<IModuleCatalog>().Modules.Single(m => m.ModuleName == "ClientsModule").ModuleType.Assembly.GetType("Braroren.Security.TwinLoad.Modules.Clients.ViewModels.ClientsViewModel");
            // Resolving it from the container gives it the program's own dependencies and the
            // module's single instance.
            dynamic list = m_Program.Container.Resolve(type, null);
            // OnNavigatedTo is called by hand with a main-region context for ClientsView, so the
            // list loads its rows as if it had been navigated to.
            list.OnNavigatedTo(new NavigationContext(m_Regions.Regions["MainRegion"].NavigationService, new Uri("ClientsView", UriKind.Relative)));
            return list;
        }

        /// <summary>Navigates the main region as the ribbons and pages do; the view model of the view shown.</summary>
        private dynamic Navigate(string uri)
        {
            NavigationResult result = null;
            m_Regions.RequestNavigate("MainRegion", new Uri(uri, UriKind.Relative), r => result = r);
            // result is set by the callback; on failure the assertion message carries the
            // navigation error, if there is one.
            Assert.True(result.Result, result.Error?.ToString());
            // The main region must hold exactly one active view; its DataContext is the view model
            // returned.
            return ((FrameworkElement)m_Regions.Regions["MainRegion"].ActiveViews.Single()).DataContext;
        }

        private void Ribbon(UserAction action)
        {
            // Apply and Cancel reach the view model that is shown only through this published
            // UserActionEvent.
            m_Program.Resolve<IEventAggregator>().GetEvent<UserActionEvent>().Publish(action);
        }

        /// <summary>Runs an action of the list behind the loading popup and waits until the popup is closed.</summary>
        private void WithLoading(Action action)
        {
            var done = new ManualResetEventSlim();
            var busy = m_Program.Resolve<IEventAggregator>().GetEvent<IsBusyChangedEvent>();
            // The subscription is made before the action runs so the IsBusy-false publication
            // cannot be missed, and it is removed in finally even when the wait fails.
            SubscriptionToken token = busy.Subscribe(e => { if (!e.IsBusy) done.Set(); });
            // The test fails if the popup has not closed within 30 seconds.
            try { action(); Assert.True(done.Wait(30000)); }
            finally { busy.Unsubscribe(token); }
        }

        private static string[] Rows(object rows)
        {
            // Each row reads as client name, "/" and installation name; an installation without a
            // client shows "-" as its client name, and a client without an installation has an
            // empty installation name, as in "-/Shop".
            return ((IEnumerable<dynamic>)rows).Select(r => (string)(r.ClientName + "/" + r.InstallationName)).ToArray();
        }

        [Fact]
        public void ListShowsEachInstallationWithItsClientAndTheClientsAloneAndIsFiltered()
        {
            // The seeded data is an installation with its client, an installation alone and a
            // client alone, which gives three rows.
            Client("Durand", "C-1", Installation("Home", "XXXXXXXX12AB34"));
            Installation("Shop", "XXXXXXXX56CD78");
            Client("Martin", "C-2");

            dynamic list = ClientsList();

            // The rows are sorted before comparing because their display order is not under test.
            Assert.Equal(new[] { "-/Shop", "Durand Anne/Home", "Martin Anne/" }, Rows((object)list.ClientsFiltered).OrderBy(r => r));
            // The filter ignores case and matches the installation name here and the contact
            // number below.
            list.FilterResearch = "SHOP";
            Assert.Equal(new[] { "-/Shop" }, Rows((object)list.ClientsFiltered));
            list.FilterResearch = "c-2";
            Assert.Equal(new[] { "Martin Anne/" }, Rows((object)list.ClientsFiltered));
            list.DeleteFilterCommand.Execute();
            // Clearing the filter brings all three rows back and disables the command until a new
            // filter is typed.
            Assert.Equal(3, (int)list.ClientsFiltered.Count);
            Assert.False(list.DeleteFilterCommand.CanExecute());
        }

        [Fact]
        public void ClientCreatedForTwoInstallationsIsStoredLinkedToBothThenEdited()
        {
            InstallationBo home = Installation("Home", "XXXXXXXX12AB34"), shop = Installation("Shop", "XXXXXXXX56CD78");
            // Both installation ids go into the single installationid parameter, separated by '|'.
            dynamic client = Navigate("ClientView?installationid=" + home.Id + "|" + shop.Id);
            client.LastName = "Durand";
            client.City = "Lyon";
            Ribbon(UserAction.Apply);
            client.City = "Paris";
            Ribbon(UserAction.Apply);     // the second save updates the client the first one added

            ClientBo stored = m_Clients.FindAll().Single();
            Assert.Equal(new[] { "Durand", "Paris" }, new[] { stored.LastName, stored.City });
            // The links are compared after sorting, so the order in which they were stored does
            // not matter.
            Assert.Equal(new[] { home.Id, shop.Id }.OrderBy(i => i), m_Links.FindByClientIds(new List<Guid> { stored.Id }).Select(l => l.InstallationId).OrderBy(i => i));
            Assert.Contains(ClientResources.SaveDone + ": " + ClientResources.ModificationsCorrectlySaved, m_Dialogs.Shown);

            // Edited from the list.
            client = Navigate("ClientView?clientid=" + stored.Id);
            // The reopened view shows the value from the second save.
            Assert.Equal("Paris", client.City);
            client.FirstName = "Paul";
            Ribbon(UserAction.Apply);
            Assert.Equal("Paul", m_Clients.FindAll().Single().FirstName);
        }

        [Fact]
        public void ClientWithoutLastNameIsNotStoredTheErrorIsShownAndCancelRestoresTheFields()
        {
            // An empty installationid opens a new client that is linked to no installation.
            dynamic client = Navigate("ClientView?installationid=");
            client.City = "Lyon";
            Ribbon(UserAction.Apply);

            Assert.Empty(m_Clients.FindAll());
            Assert.Contains(LocalizationStrings.UnableToSave + ": " + LocalizationStrings.InputNotEmptyErrorMessage, m_Dialogs.Shown);
            // The view model's indexer returns the validation error for the named field, which is
            // the same text the dialog showed.
            Assert.Equal(LocalizationStrings.InputNotEmptyErrorMessage, client["LastName"]);
            Ribbon(UserAction.Cancel);
            // Cancel brings the fields back to their loaded values, which are empty for a new
            // client.
            Assert.Equal(string.Empty, client.City);
        }

        [Fact]
        public void ClientOfAnInstallationIsLinkedToItAndFoundFromIt()
        {
            InstallationBo home = Installation("Home", "XXXXXXXX12AB34");
            dynamic client = Navigate("ClientFromInstallationView?installationid=" + home.Id);
            // No client is selected while the installation has none.
            Assert.Null(client.SelectedClient);
            client.LastName = "Durand";
            Ribbon(UserAction.Apply);

            // The saved client is found from the installation through IInstallationClientService,
            // not only from the link service.
            Assert.Equal("Durand", m_Program.Resolve<IInstallationClientService>().FindByInstallationId(home.Id).Client.LastName);
            client = Navigate("ClientFromInstallationView?installationid=" + home.Id);
            Assert.NotNull(client.SelectedClient);
            Assert.Equal("Durand", client.LastName);
        }

        [Fact]
        public void ClientsDeletedOnceConfirmedGoWithTheirLinksAndAsAskedTheirInstallations()
        {
            Client("Durand", "C-1", Installation("Home", "XXXXXXXX12AB34"));
            Installation("Shop", "XXXXXXXX56CD78");
            Client("Martin", "C-2");
            dynamic list = ClientsList();
            // ClientsComplete holds every row, including the installation that has no client.
            var rows = ((IEnumerable<dynamic>)list.ClientsComplete).ToList();

            list.SelectionChanged(rows.Where(r => r.ClientItem == null).ToList<object>());
            // Selecting only that row leaves nothing to delete.
            Assert.False(list.DeleteClientCommand.CanExecute());     // an installation without client
            list.SelectionChanged(rows.Where(r => r.ClientItem != null).ToList<object>());
            list.DeleteClientCommand.Execute();
            m_Dialogs.Dialog("DeleteClientConfirmationPopupViewModel").CancelCommand.Execute();
            // Cancelling the confirmation leaves both clients stored.
            Assert.Equal(2, m_Clients.FindAll().Count);

            list.DeleteClientCommand.Execute();
            dynamic confirmation = m_Dialogs.Dialog("DeleteClientConfirmationPopupViewModel");
            // The option is offered because one of the selected clients has a linked installation.
            Assert.True(confirmation.DeleteLinkedInstallationsVisible);
            confirmation.DeleteLinkedInstallations = true;
            WithLoading(() => confirmation.ValidationCommand.Execute());

            Assert.Empty(m_Clients.FindAll());
            Assert.Empty(m_Links.FindAll());
            // Only the installation linked to a deleted client is removed; the installation that
            // had no client remains.
            Assert.Equal("Shop", m_Installations.FindAll().Single().Name);
            // The list is refreshed after the deletion and keeps the row of the remaining
            // installation.
            Assert.Equal(new[] { "-/Shop" }, Rows((object)list.ClientsFiltered));
        }

        [Fact]
        public void InstallationOfAClientIsConsultedOfflineOrConnectedWithItsAccessCode()
        {
            var configuration = m_Program.Resolve<IConfigurationService>();
            var connection = m_Program.Resolve<IConnectionService>();
            // Connecting once and loading the configuration stores the installation with its
            // configuration; disconnecting afterwards makes the consultation run offline.
            Assert.True(connection.ConnectToNewInstallation(new InstallationBo("Home", "XXXXXXXX12AB34", "1234", true), CommunicationType.Dongle).IsOpen);
            configuration.LoadConfiguration();
            connection.Disconnect();
            InstallationBo home = m_Installations.FindAll().Single();
            Client("Durand", "C-1", home);
            dynamic list = ClientsList();
            // All rows are selected, and there is only one, the client linked to that
            // installation.
            list.SelectionChanged(((IEnumerable<dynamic>)list.ClientsComplete).ToList<object>());

            Assert.True(list.ConsultationCommand.CanExecute());
            WithLoading(() => list.ConsultationCommand.Execute());

            Assert.Equal("12AB34", configuration.CurrentAlarmSystem.AddressInova);
            // Consultation ends with the configuration manager view shown in the main region.
            Assert.Equal("ConfigurationManagerView", m_Regions.Regions["MainRegion"].ActiveViews.Single().GetType().Name);

            list.ConnectCommand.Execute();
            // For an installation that is already known, the connection dialog hides the
            // serial-number plug entry.
            Assert.False(m_Dialogs.Dialog("InstallationConnectionViewModel").IsSerialNumberPlugConnectVisible);
        }

        [Fact]
        public void InstallationNeverLoadedCannotBeConsulted()
        {
            Client("Durand", "C-1", Installation("Home", "XXXXXXXX12AB34"));
            dynamic list = ClientsList();
            list.SelectionChanged(((IEnumerable<dynamic>)list.ClientsComplete).ToList<object>());

            WithLoading(() => list.ConsultationCommand.Execute());

            // The message can be recorded after the popup closes, so it is waited for through
            // TestDialogs.Wait instead of being checked once.
            TestDialogs.Wait(() => m_Dialogs.Shown.Contains(LocalizationStrings.ConsultToInstallation + ": " + LocalizationStrings.NoCurrentAlarmSystem));
        }
    }
}
