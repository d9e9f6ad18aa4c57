/*
 * Drives the system commands module through the program's container, as xUnit test classes.
 * ASystemCommandTests is built anew for each test over a shared CommunicationFixture. Its
 * constructor puts the recording dialogs into the container before the module initialises, and its
 * Dispose disconnects, closes the communication, removes every installation and deletes the
 * dongle's state file, so each test starts from the same state. Its helpers resolve views by URI,
 * read the dongle's state file and launch a command, waiting for its dialog to close. The tests
 * check what reached the alarm system through that state file, the database or the web service's
 * store, and what the dialogs showed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.InputCard;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Communication.Generic.Communicator;
using Braroren.Security.TwinLoad.Core.ViewModels.TreeView;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>The system commands module (028) initialised by the program over the user's dialogs (<see cref="TestDialogs"/>):
    /// its views built by the container as the module registers them, their view models told of the program's URIs, over the dongle stand-in (its own
    /// state file, back to its defaults after each test), the web-service stand-in and the database.</summary>
    public abstract class ASystemCommandTests : IDisposable
    {
        /// <summary>
        /// Shared across the tests of a class, so its container, communication and the
        /// DataDirectory and DongleState paths outlive each test instance; whatever a test changes
        /// in them must be undone in Dispose.
        /// </summary>
        protected readonly CommunicationFixture m_Program;
        /// <summary>
        /// Tests set Agree before a launch to accept or decline its confirmation, and read Shown
        /// and Closed afterwards.
        /// </summary>
        protected readonly TestDialogs m_Dialogs = new TestDialogs();
        protected readonly IConnectionService m_Connection;
        protected readonly IConfigurationService m_Configuration;
        protected readonly IInstallationService m_Installations;

        /// <summary>
        /// The order matters: services are resolved first, then the dialogs are registered, and
        /// only then is the module's launching service disposed and the module initialised.
        /// </summary>
        protected ASystemCommandTests(CommunicationFixture program)
        {
            m_Program = program;
            m_Connection = program.Resolve<IConnectionService>();
            m_Configuration = program.Resolve<IConfigurationService>();
            m_Installations = program.Resolve<IInstallationService>();
            // Registered before the module initialises, so the views and services it builds from
            // here on receive these dialogs rather than the program's own.
            program.Container.RegisterInstance<IDialogBoxService>(m_Dialogs);
            // The module's launching service is made again over the user's dialogs, as the module makes it.
            ((IDisposable)program.Container.Resolve(Type("Services.ILaunchingCommandService"))).Dispose();
            ((IModule)program.Container.Resolve(Type("SystemCommandModule"))).Initialize();
        }

        /// <summary>
        /// Runs after every test, even a failed one, since xUnit disposes each test class instance.
        /// </summary>
        public void Dispose()
        {
            m_Connection.Disconnect();
            m_Program.Communication.Close();
            // FindAll is enumerated while removing, and every installation goes, so the next
            // ConnectAndLoad's Single() sees only the one it creates.
            foreach (InstallationBo installation in m_Installations.FindAll()) m_Installations.Remove(installation);
            // Without the file the dongle starts again from its defaults, so command counts and
            // zones do not leak between tests.
            File.Delete(m_Program.DongleState);
        }

        /// <summary>
        /// The module's types are reached through its assembly because the tests name them only as
        /// strings.
        /// </summary>
        protected Type Type(string name)
        {
            // GetType with throwOnError true makes a misspelt name throw at once instead of
            // returning null and failing later on a null type.
            return m_Program.Resolve<IModuleCatalog>().Modules.Single(m => m.ModuleName == "SystemCommandModule").ModuleType.Assembly
                .GetType("Braroren.Security.TwinLoad.Modules.SystemCommand." + name, true);
        }

        /// <summary>A new installation connected through the dongle, its configuration loaded from the alarm system.</summary>
        protected InstallationBo ConnectAndLoad()
        {
            // Asserting IsOpen stops the test at the connection if it fails, rather than at a
            // confusing later step.
            Assert.True(m_Connection.ConnectToNewInstallation(new InstallationBo("Home", "XXXXXXXX12AB34", "1234", true), CommunicationType.Dongle).IsOpen);
            m_Configuration.LoadConfiguration();
            // Single() also checks that the connection created exactly one installation.
            return m_Installations.FindAll().Single();
        }

        /// <summary>The view the URI names, built by the container as the module registered it, and its view model told of the navigation.</summary>
        protected dynamic Navigate(string uri)
        {
            // The container registers views under the bare name, so the query is cut off for the
            // lookup; the view's DataContext is the view model under test.
            var viewModel = (INavigationAware)((FrameworkElement)m_Program.Container.Resolve<object>(uri.Split('?')[0])).DataContext;
            // A null navigation service is enough; the relative URI still carries the query, such
            // as installationid, that the view model reads.
            viewModel.OnNavigatedTo(new NavigationContext(null, new Uri(uri, UriKind.Relative)));
            return viewModel;
        }

        /// <summary>A value of the dongle stand-in's state file.</summary>
        protected string State(string key)
        {
            // The file holds key=value lines; Single throws if the key is absent or repeated.
            // Example: a line "system.mode=900" with key "system.mode" gives "900".
            return File.ReadAllLines(m_Program.DongleState).Single(l => l.StartsWith(key + "=")).Substring(key.Length + 1);
        }

        /// <summary>Runs a launch (confirmed, its launching dialog run as the view does) until the dialog closes.</summary>
        protected void Launch(Action launch)
        {
            // Counting closes before the launch means that only a dialog closed by this launch
            // ends the wait, not an earlier one.
            int closed = m_Dialogs.Closed.Length;
            launch();
            TestDialogs.Wait(() => m_Dialogs.Closed.Length > closed);
            // An empty round trip through the application's dispatcher before the caller asserts.
            Application.Current.Dispatcher.Invoke(new Action(() => { }));
        }

        /// <summary>Launches the view model's command named "Command row" on that row; what the dongle stand-in received.</summary>
        protected string Send(object viewModel, object[] rows, string launch)
        {
            // The launch string is "Property index". For "LaunchPulseCommand 1", the command is
            // the view model's LaunchPulseCommand property, run on rows[1].
            var command = (ICommand)viewModel.GetType().GetProperty(launch.Split(' ')[0]).GetValue(viewModel);
            object row = rows[int.Parse(launch.Split(' ')[1])];
            // A command that cannot execute on the row fails here instead of timing out in Launch.
            Assert.True(command.CanExecute(row));
            Launch(() => command.Execute(row));
            return State("system.lastcommand");
        }

        /// <summary>A memory zone of the installation's alarm system as the database holds it.</summary>
        protected byte[] Stored(Guid installationId, TypeMemoryArea area)
        {
            // Read from the database rather than the in-memory device; comparing the two shows a
            // change was saved. Single() expects one device per installation.
            return m_Program.Resolve<IDeviceService>().FindByInstallationId(installationId).Single().MemoryBlocks[area].Content;
        }
    }

    /// <summary>Through the dongle: the command menu, system, relay and receptor commands, channel labels,
    /// inhibition, and a command the communication refuses as restricted.</summary>
    public class SystemCommandTests : ASystemCommandTests, IClassFixture<CommunicationFixture>
    {
        public SystemCommandTests(CommunicationFixture program) : base(program)
        {
        }

        private TypeCommandChannel[] Channels(Guid installationId, TypeCommandDevice device)
        {
            // Sorted, so the comparisons do not depend on the order the database returns.
            return m_Program.Resolve<ICommandChannelService>().FindByInstallationIdAndTypeCommandDevice(installationId, device).Select(c => c.TypeCommandChannel).OrderBy(c => c).ToArray();
        }

        [Fact]
        public void MenuCreatesTheReceptorChannelsOnceAndTheRelayChannelsOfAnInputCard()
        {
            InstallationBo installation = ConnectAndLoad();
            Navigate("SystemCommandMenuView?installationid=" + installation.Id);
            // A second visit must not add the receptor channels again; the five-channel comparison
            // below would fail on duplicates.
            Navigate("SystemCommandMenuView?installationid=" + installation.Id);
            var receptor = new[] { TypeCommandChannel.Light, TypeCommandChannel.Relay1, TypeCommandChannel.Relay2, TypeCommandChannel.Relay3, TypeCommandChannel.Relay4 };
            Assert.Equal(receptor, Channels(installation.Id, TypeCommandDevice.CommandReceptor));
            // No input card is known yet, so no relay channel is created.
            Assert.Empty(Channels(installation.Id, TypeCommandDevice.Relay));

            // The alarm system's learning zone tells of an input card (byte 16, bit 4).
            m_Connection.Disconnect();
            // The connection is closed first, so the next Connect reads the edited file.
            string learning = State("zone.12AB34.33");
            // With two hex characters per byte, byte 16 takes characters 32 and 33; writing "10"
            // sets that byte to 0x10, bit 4, and clears its other bits.
            File.WriteAllText(m_Program.DongleState, File.ReadAllText(m_Program.DongleState).Replace(learning, learning.Substring(0, 32) + "10" + learning.Substring(34)));
            // Reconnecting to the same installation returns one communication, which must be open.
            Assert.True(m_Connection.Connect(installation).Single().IsOpen);
            // Reloading is what lets the menu see the input card on its next visit.
            m_Configuration.LoadConfiguration();
            dynamic menu = Navigate("SystemCommandMenuView?installationid=" + installation.Id);

            // The receptor channels stay as they were, still without duplicates, while the card
            // adds exactly Relay1 and Relay2.
            Assert.Equal(receptor, Channels(installation.Id, TypeCommandDevice.CommandReceptor));
            Assert.Equal(new[] { TypeCommandChannel.Relay1, TypeCommandChannel.Relay2 }, Channels(installation.Id, TypeCommandDevice.Relay));
            // FoundDevices is filled after navigation returns, so the test polls for it rather
            // than reading it at once.
            TestDialogs.Wait(() => ((IList<HierarchicalNavigationLink>)menu.FoundDevices).Count == 1);
            HierarchicalNavigationLink root = ((IList<HierarchicalNavigationLink>)menu.FoundDevices).Single();
            Assert.Equal(installation.Name, root.DefaultName);
            Assert.Equal(new[] { TreeViewNodeCategory.ReceptorCommand, TreeViewNodeCategory.RelayCommand }, root.Children.Select(c => c.Category).ToArray());
            // The relay node's link carries the device type that the relay screen's navigation
            // reads.
            Assert.EndsWith("&typecommanddevice=Relay", root.Children[1].Link.PageUrl);
        }

        [Fact]
        public void SystemCommandsConfirmedReachTheAlarmSystemWhichTakesTheirMode()
        {
            // Before any alarm system is loaded, a group command has no groups.
            Assert.Null(m_Configuration.CurrentAlarmSystem);
            // The model is built directly, with the constructor arguments in the order it expects,
            // to check the null alarm system case, which the loaded tests below cannot reach.
            Assert.Empty(((dynamic)Activator.CreateInstance(Type("Models.GroupRunCommandModel"), m_Configuration, m_Program.Communication, m_Program.Container.Resolve(Type("Services.ILaunchingCommandService")))).GroupsCheck);
            ConnectAndLoad();
            dynamic content = Navigate("CommandSystemContentView");
            var screen = new NavigationContext(null, new Uri("CommandSystemContentView", UriKind.Relative));
            // Leaving and returning must not duplicate or lose the available commands read next.
            content.OnNavigatedFrom(screen);    // left for another screen, then shown again
            content.OnNavigatedTo(screen);
            dynamic[] commands = ((IEnumerable<object>)content.AvailableCommands).ToArray();
            // A declined confirmation must send nothing, so the dongle's command count stays at
            // "0".
            m_Dialogs.Agree = false;
            commands[0].LaunchActionCommand.Execute();
            Assert.Equal("0", State("system.commandcount"));

            m_Dialogs.Agree = true;
            var sent = new List<string>();
            foreach (dynamic command in commands)
            {
                command.IsSelected = true;
                // Group commands need at least one group checked before CanExecute is true.
                if (command.IsGroupEditing) command.GroupsCheck[0].IsChecked = true;
                Assert.True(command.LaunchActionCommand.CanExecute());
                Launch(() => command.LaunchActionCommand.Execute());
                sent.Add(State("system.lastcommand") + " " + State("system.mode"));
            }
            // One entry per available command, each the command received and the mode the alarm
            // system then holds; seven commands give seven entries.
            Assert.Equal(new[] { "#21## 900", "#23## 9FF", "#25## 7FF", "#27## 8FF", "#33## 6FF", "#123#1## 6FF", "#121#1## 6FF" }, sent);
        }

        [Fact]
        public void RelaysDrivenByCommandAreRunStoppedPulsedAndTimedAndTheSuccessShown()
        {
            ConnectAndLoad();
            var alarmSystem = (IAlarmSystemDeviceBo)m_Configuration.CurrentAlarmSystem;
            var sent = new List<string>();
            // Two passes: relay 1 stays bistable (OnOff), and relay 2 is impulsional, then timed,
            // to reach both the Pulse and the Timer rows.
            foreach (var relay2 in new[] { InputCardRelayActivationType.Impulsional, InputCardRelayActivationType.Timer })
            {
                // Set again in each pass because the second pass's Navigate rebuilds the rows from
                // the current configuration.
                alarmSystem.SetRelayConfiguration1(new InputCardRelayConfiguration(InputCardRelayActivationType.Bistable, InputCardRelayConfigurationOnEvent.Manual, InputCardRelayConfigurationOffEvent.Manual, 1));
                alarmSystem.SetRelayConfiguration2(new InputCardRelayConfiguration(relay2, InputCardRelayConfigurationOnEvent.Manual, InputCardRelayConfigurationOffEvent.Manual, 1));
                // As the menu's relay node navigates.
                dynamic relays = Navigate("CommandRelayContentView?addressinova=&typecommanddevice=Relay");
                object[] rows = ((IEnumerable<object>)relays.RelayCommands).ToArray();
                Assert.Equal(new[] { TypeCommandGroup.OnOff, relay2 == InputCardRelayActivationType.Timer ? TypeCommandGroup.Timer : TypeCommandGroup.Pulse }, rows.Select(r => (TypeCommandGroup)((dynamic)r).TypeCommandGroup).ToArray());
                // Row 0 is relay 1, row 1 is relay 2. The first pass sends three commands and the
                // second one, so four in all.
                foreach (string launch in relay2 == InputCardRelayActivationType.Timer ? new[] { "LaunchTimerCommand 1" } : new[] { "LaunchRunCommand 0", "LaunchStopCommand 0", "LaunchPulseCommand 1" })
                {
                    sent.Add(Send(relays, rows, launch));
                }
            }
            Assert.Equal(new[] { "#114##", "#112##", "#120##", "#128##" }, sent);
            // Each of the four launches must show the success message once.
            Assert.Equal(4, m_Dialogs.Shown.Count(s => s == SystemCommandResources.Launching + ": " + SystemCommandResources.LaunchingWithSuccess));
        }

        [Fact]
        public void ReceptorLabelsLaunchTheCommandsOfTheirChannelAndWorkingMode()
        {
            InstallationBo installation = ConnectAndLoad();
            Navigate("SystemCommandMenuView?installationid=" + installation.Id);
            IList<CommandChannelBo> channels = m_Program.Resolve<ICommandChannelService>().FindByInstallationIdAndTypeCommandDevice(installation.Id, TypeCommandDevice.CommandReceptor);
            // One label per channel with its working group; Relay2 is left without a label, so it
            // yields no tag.
            foreach (var label in new[] { (TypeCommandChannel.Light, TypeCommandGroup.OnOff), (TypeCommandChannel.Relay1, TypeCommandGroup.Pulse), (TypeCommandChannel.Relay3, TypeCommandGroup.Contactor), (TypeCommandChannel.Relay4, TypeCommandGroup.Timer) })
            {
                // The label is tied to the channel by the channel's Id, so the channels must exist
                // first; the menu visit above creates them.
                m_Program.Resolve<ICommandDeviceService>().Add(new CommandDeviceBo(channels.Single(c => c.TypeCommandChannel == label.Item1).Id, label.Item2, label.Item1.ToString(), DateTime.Now));
            }

            dynamic receptor = Navigate("CommandReceptorContentView?installationid=" + installation.Id + "&typecommanddevice=CommandReceptor");
            object[] tags = ((IEnumerable<object>)receptor.ReceptorCommands).ToArray();

            Assert.Equal(new[] { "Light", "Relay1", "Relay3", "Relay4" }, tags.Select(t => (string)((dynamic)t).TagName).ToArray());
            // Tag 0 (Light, OnOff) takes run and stop, tag 1 (Relay1, Pulse) a pulse, tag 2
            // (Relay3, Contactor) the stepping switch and tag 3 (Relay4, Timer) the timer: five
            // commands.
            string[] launches = { "LaunchRunCommand 0", "LaunchStopCommand 0", "LaunchPulseCommand 1", "LaunchSteppingSwitchCommand 2", "LaunchTimerCommand 3" };
            Assert.Equal(new[] { "#54##", "#52##", "#60##", "#86##", "#98##" }, launches.Select(l => Send(receptor, tags, l)).ToArray());
        }

        [Fact]
        public void ChannelLabelIsAddedEditedAndRemovedOnceConfirmed()
        {
            InstallationBo installation = ConnectAndLoad();
            Navigate("SystemCommandMenuView?installationid=" + installation.Id);
            Guid relay2 = m_Program.Resolve<ICommandChannelService>().FindByInstallationIdAndTypeCommandDevice(installation.Id, TypeCommandDevice.CommandReceptor).Single(c => c.TypeCommandChannel == TypeCommandChannel.Relay2).Id;
            var devices = m_Program.Resolve<ICommandDeviceService>();
            dynamic receptor = Navigate("CommandReceptorContentView?installationid=" + installation.Id + "&typecommanddevice=CommandReceptor");

            receptor.AddReceptorCommandsTagsCommand.Execute();
            // The command opens the label dialog through the recording dialogs; the test then
            // drives its view model.
            dynamic add = m_Dialogs.Dialog("AddCommandChannelLabelViewModel");
            // Without a name, the label cannot be applied.
            Assert.False(add.ApplyAddCommand.CanExecute());
            add.Name = "Gate";
            // Index 2 of the channel list and index 1 of the working groups give Relay2 and Pulse,
            // as the assertion below checks.
            add.SelectedChannelIndex = 2;
            add.SelectedWorkingGroupIndex = 1;
            Launch(() => add.ApplyAddCommand.Execute());
            CommandDeviceBo added = devices.FindByCommandChannelId(relay2).Single();
            Assert.Equal(("Gate", TypeCommandGroup.Pulse), (added.Name, added.TypeCommandGroup));

            receptor.EditReceptorCommandsTagsCommand.Execute((dynamic)Assert.Single((IEnumerable<object>)receptor.ReceptorCommands));
            dynamic edit = m_Dialogs.Dialog("AddCommandChannelLabelViewModel");
            Assert.Equal("Gate", edit.Name);
            edit.Name = "Garage";
            Launch(() => edit.ApplyAddCommand.Execute());
            CommandDeviceBo edited = devices.FindByCommandChannelId(relay2).Single();
            // Editing updates the same record, keeping its Id, rather than adding a second one.
            Assert.Equal((added.Id, "Garage"), (edited.Id, edited.Name));

            object tag = Assert.Single((IEnumerable<object>)receptor.ReceptorCommands);
            Assert.Equal("Garage", ((dynamic)tag).TagName);
            m_Dialogs.Agree = false;
            // Declined, so the label stays in the database.
            receptor.RemoveReceptorCommandsTagsCommand.Execute((dynamic)tag);
            Assert.Single(devices.FindByCommandChannelId(relay2));
            m_Dialogs.Agree = true;
            receptor.RemoveReceptorCommandsTagsCommand.Execute((dynamic)tag);
            // Once agreed, the label leaves both the database and the screen's list.
            Assert.Empty(devices.FindByCommandChannelId(relay2));
            Assert.Empty((IEnumerable<object>)receptor.ReceptorCommands);
        }

        [Fact]
        public void DeviceInhibitedThenActivatedFromItsScreenIsRecordedAndSaved()
        {
            InstallationBo installation = ConnectAndLoad();
            var alarmSystem = (IAlarmSystemDeviceBo)m_Configuration.CurrentAlarmSystem;
            var inhibition = m_Program.Resolve<IEventAggregator>().GetEvent<SendInhibitionCommandEvent>();

            // The event is what a device's screen publishes; the launching service sends the
            // command and records the inhibition.
            Launch(() => inhibition.Publish(new SendInhibitionCommandEventArgs(TypeDevice.Command, 1, 0, true)));
            Assert.Equal("*190*3*1**", State("system.lastcommand"));
            Assert.True(alarmSystem.GetConnectedCommandInhibited(0));
            // The change is saved straight away, so the configuration is not left marked as
            // edited, and the stored learning zone equals the one in memory.
            Assert.False(m_Configuration.IsEdited);
            Assert.Equal(alarmSystem.MemoryBlocks[TypeMemoryArea.Learning].Content, Stored(installation.Id, TypeMemoryArea.Learning));

            Launch(() => inhibition.Publish(new SendInhibitionCommandEventArgs(TypeDevice.Command, 1, 0, false)));
            Assert.Equal("*191*3*1**", State("system.lastcommand"));
            Assert.False(alarmSystem.GetConnectedCommandInhibited(0));
            Assert.False(m_Configuration.IsEdited);
            Assert.Equal(alarmSystem.MemoryBlocks[TypeMemoryArea.Learning].Content, Stored(installation.Id, TypeMemoryArea.Learning));

            // A receiver (Inorec) screen: the relay and receiver device code.
            Launch(() => inhibition.Publish(new SendInhibitionCommandEventArgs(TypeDevice.Inorec, 2, 0, true)));
            // The Inorec device type changes the command sent, compared with the Command device
            // above.
            Assert.Equal("*190*7*2**", State("system.lastcommand"));
            Assert.True(alarmSystem.GetConnectedInorecInhibited(0));
        }

        /// <summary>Neither stand-in answers "restricted": the program's communication service, but for its
        /// SendCommand, which throws what it throws for a restricted communicator.</summary>
        private class RestrictedCommunication : RealProxy
        {
            /// <summary>
            /// The real service that every call other than SendCommand is forwarded to.
            /// </summary>
            private readonly ICommunicationService m_Communication;

            public RestrictedCommunication(ICommunicationService communication) : base(typeof(ICommunicationService))
            {
                m_Communication = communication;
            }

            /// <summary>
            /// Every call on the transparent proxy arrives here as a message.
            /// </summary>
            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                // A ReturnMessage holding an exception makes the proxy throw it to the caller, as
                // a restricted communicator would.
                if (call.MethodName == "SendCommand")
                    return new ReturnMessage(new CommunicationRestrictedException("restricted", null), call);
                // Forwarded by reflection with the call's input arguments; the result goes back as
                // the return value.
                return new ReturnMessage(call.MethodBase.Invoke(m_Communication, call.InArgs), null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void CommandOverARestrictedCommunicationIsReportedAndNotSent()
        {
            ConnectAndLoad();
            // The proxy is cast to ICommunicationService so it can be passed wherever the real
            // service is expected.
            var restricted = (ICommunicationService)new RestrictedCommunication(m_Program.Communication).GetTransparentProxy();
            // The module's launching service, built as the container builds it but over that communication.
            dynamic launching = Activator.CreateInstance(Type("Services.LaunchingCommandService"), m_Program.Container, m_Program.Resolve<ILoggerFacade>(), m_Dialogs,
                restricted, new SystemCommandService(restricted), m_Configuration, m_Program.Resolve<IEventAggregator>());
            // The service is disposed in finally, so a failed wait does not leave it subscribed
            // for later tests.
            try
            {
                Launch(() => launching.LaunchRunCommand());
            }
            finally
            {
                launching.Dispose();
            }
            // Exactly one dialog closed, with Ok: the error report, with no success dialog after
            // it.
            Assert.Equal(new[] { CustomDialogResult.Ok }, m_Dialogs.Closed);
            Assert.Contains(SystemCommandResources.Launching + ": " + LocalizationStrings.ErrorCommunicationRestricted, m_Dialogs.Shown);
            // The refused command never reached the dongle.
            Assert.Equal("0", State("system.commandcount"));
        }
    }

    /// <summary>The system commands through the web service, the only side that reports the mode a command sets.</summary>
    [Collection(ProgramOrder.WEB_SERVICE_LAST)]
    public class SystemCommandWebServiceTests : ASystemCommandTests
    {
        /// <summary>
        /// Its collection name makes ProgramOrder run this class after every other collection.
        /// </summary>
        public SystemCommandWebServiceTests(CommunicationFixture program) : base(program)
        {
        }

        [Fact]
        public void RunAndStopSaveTheModeTheAlarmSystemReportsAndTheScreenFollowsIt()
        {
            // The web-service stand-in holds no zone at the universal address the program loads a web-service installation
            // from: the installation is loaded through the dongle, then consulted during a web-service session.
            InstallationBo installation = ConnectAndLoad();
            m_Connection.Disconnect();
            // The access code and serial number the web service is opened with.
            var codes = new Dictionary<string, object> { { ACommunicator.PARAMETER_KEY_ACCESS_CODES, new List<string> { "1234" } }, { ACommunicator.PARAMETER_KEY_SERIAL_NUMBER, "TTV12AB34" } };
            // Consulting, instead of loading, makes the stored installation current without
            // reading it again from the alarm system.
            m_Configuration.ConsultConfiguration(installation);
            Assert.True(m_Program.Communication.Open(codes, CommunicationType.WebService).IsOpen);
            var alarmSystem = (IAlarmSystemDeviceBo)m_Configuration.CurrentAlarmSystem;
            object launching = m_Program.Container.Resolve(Type("Services.ILaunchingCommandService"));
            var reported = new List<string>();
            // The event is known only through the type found at run time, so the handler is added
            // by reflection; it records the mode each command reports.
            Type("Services.ILaunchingCommandService").GetEvent("SystemModeChanged").AddEventHandler(launching, new Action<SendCommandActionCommunicationBo>(r => reported.Add(r.Mode)));
            dynamic content = Navigate("CommandSystemContentView");
            // AvailableCommands puts stop at index 0 and run at index 1 on this screen.
            dynamic stop = content.AvailableCommands[0], run = content.AvailableCommands[1];
            // The alarm system answers the run with an anomaly: something remains open.
            string store = Path.Combine(m_Program.DataDirectory, "TTVDeviceService.store.xml");
            // The store is edited before the run, so the alarm system's answer to the run carries
            // the anomaly.
            File.WriteAllText(store, File.ReadAllText(store).Replace("Anomaly=\"000000\"", "Anomaly=\"010000\""));

            // The run must show the anomaly dialog, set Armed, save the status zone without
            // marking the configuration edited, and update the screen's state.
            Launch(() => run.LaunchActionCommand.Execute());
            Assert.Contains(SystemCommandResources.OnSystemModeActionAnomalyTitle + ": " + SystemCommandResources.OnSystemModeActionAnomalyIntroductionArmed + Environment.NewLine
                + "• " + SystemCommandResources.OnSystemModeActionAnomalySystem + Environment.NewLine, m_Dialogs.Shown);
            Assert.Equal(AlarmSystemSystemMode.Armed, alarmSystem.SystemMode);
            Assert.False(m_Configuration.IsEdited);
            Assert.Equal(alarmSystem.MemoryBlocks[TypeMemoryArea.Status].Content, Stored(installation.Id, TypeMemoryArea.Status));
            Assert.Equal(LocalizationStrings.AlarmSystemSystemStateArmed, content.SystemState);
            // Once the system is armed, the run command is disabled.
            Assert.False(run.LaunchActionCommand.CanExecute());

            Launch(() => stop.LaunchActionCommand.Execute());
            Assert.Equal(AlarmSystemSystemMode.Stopped, alarmSystem.SystemMode);
            Assert.Equal(alarmSystem.MemoryBlocks[TypeMemoryArea.Status].Content, Stored(installation.Id, TypeMemoryArea.Status));
            Assert.Equal(LocalizationStrings.AlarmSystemSystemStateStopped, content.SystemState);
            Assert.False(stop.LaunchActionCommand.CanExecute());
            // The modes arrive in launch order: the run's first, then the stop's.
            Assert.Equal(new[] { "9FF", "900" }, reported);
        }
    }
}
