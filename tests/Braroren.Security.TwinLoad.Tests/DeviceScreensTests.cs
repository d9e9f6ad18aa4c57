using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Core.Services.Localization;
using Braroren.Security.TwinLoad.Core.Services.Settings;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>The device screens of the device-configuration module (013): each view built by the container and
    /// its view model told of the navigation with the URI of the installation tree, the device loaded through the
    /// module's loading service from the configuration read from the dongle stand-in (its own state file, whose
    /// alarm system is given learned devices and visible parameters), the user at the dialogs (TestDialogs).</summary>
    public class DeviceScreensTests : IClassFixture<ProgramFixture>, IDisposable
    {
        private const string ID = "&installationid=";
        private readonly ProgramFixture m_Program;
        private readonly IConnectionService m_Connection;
        private readonly IConfigurationService m_Configuration;
        private readonly IInstallationService m_Installations;
        private readonly IEventAggregator m_Events;
        private readonly TestDialogs m_Dialogs;
        private readonly List<BrarorenViewModelBase> m_Screens = new List<BrarorenViewModelBase>();

        public DeviceScreensTests(ProgramFixture program)
        {
            m_Program = program;
            m_Connection = program.Resolve<IConnectionService>();
            m_Configuration = program.Resolve<IConfigurationService>();
            m_Installations = program.Resolve<IInstallationService>();
            m_Events = program.Resolve<IEventAggregator>();
            m_Dialogs = TestDialogs.Use(program.Container);
            // As the program does at its start: the language of its settings.
            if (program.Resolve<ILocalizationService>().CurrentCulture == null) program.Resolve<ILocalizationService>().ChangeCulture(new CultureInfo("en-US"));
            // Parameter locks of the factory options all open: every parameter shown.
            Patch(35, 0x2E, "FFFFFFFFFFFFFF");
            // Learned: detector AA0001 and command AA0001 (one device, associated), siren CC0001, transmittor DD0001,
            // relay F10001 and Inorec F20001 (slots, counts, types), none with a reference of the catalog (the screens'
            // rows give some theirs, and their zones); input card AB0001.
            Patch(33, 1044, "AA0001"); Patch(33, 1873, "01");
            Patch(33, 987, "AA0001"); Patch(33, 1871, "01");
            Patch(33, 1287, "CC0001"); Patch(33, 1874, "01");
            Patch(33, 1035, "DD0001"); Patch(33, 156, "55"); Patch(33, 1872, "01");
            Patch(33, 1317, "F10001F20001"); Patch(33, 904, "11"); Patch(33, 912, "22"); Patch(33, 1875, "02");
            Patch(33, 16, "10"); Patch(33, 1284, "AB0001");
            // User parameters: input delay of group 1 45 s, starting blocking "if anomaly".
            Patch(4, 0x1E, "2D"); Patch(4, 0x31, "01");
            // Production: the alarm system's reference in the catalog.
            Patch(32, 23, "03E9");
        }

        public void Dispose()
        {
            // As the region does when the screen is left.
            m_Screens.ForEach(s => s.Cleanup());
            m_Connection.Disconnect();
            foreach (InstallationBo installation in m_Installations.FindAll()) m_Installations.Remove(installation);
            File.Delete(State());
        }

        private string State()
        {
            return Path.Combine(m_Program.DataDirectory, "TwinDongle.state");
        }

        /// <summary>Bytes of a memory zone of the stand-in's alarm system (or of a device) replaced (offset in the whole area).</summary>
        private void Patch(int zone, int offset, string hex, string address = "12AB34")
        {
            string key = "zone." + address + "." + zone + "=";
            m_Program.Resolve<IDongleService>().HasDongleConnected();
            string[] lines = File.ReadAllLines(State());
            int i = Array.FindIndex(lines, l => l.StartsWith(key));
            lines[i] = lines[i].Substring(0, key.Length + offset * 2) + hex + lines[i].Substring(key.Length + offset * 2 + hex.Length);
            File.WriteAllLines(State(), lines);
        }

        private string Value(string key)
        {
            return File.ReadAllLines(State()).Single(l => l.StartsWith(key + "=")).Substring(key.Length + 1);
        }

        private InstallationBo ConnectAndLoad()
        {
            Assert.True(m_Connection.ConnectToNewInstallation(new InstallationBo("Home", "XXXXXXXX12AB34", "1234", true), CommunicationType.Dongle).IsOpen);
            m_Configuration.LoadConfiguration();
            return m_Installations.FindAll().Single();
        }

        /// <summary>The view the URI names, built by the container, and its view model told of the navigation; the
        /// loading popup, if the device needs one, runs as the launching view runs it.</summary>
        private dynamic Navigate(string uri)
        {
            var view = m_Program.Container.Resolve<object>(uri.Split('?')[0]);
            var screen = (BrarorenViewModelBase)((FrameworkElement)view).DataContext;
            m_Screens.Add(screen);
            int closed = m_Dialogs.Closed.Length;
            ((INavigationAware)screen).OnNavigatedTo(new NavigationContext(null, new Uri(uri, UriKind.Relative)));
            if (m_Dialogs.Opened.Length > 0) TestDialogs.Wait(() => m_Dialogs.Closed.Length > closed);
            Application.Current.Dispatcher.BeginInvoke(new Action(() => { })).Wait();
            return screen;
        }

        private dynamic AlarmSystemScreen()
        {
            return Navigate("AlarmSystemView?addressinova=12AB34" + ID + ConnectAndLoad().Id);
        }

        private static dynamic Parameter(dynamic screen, string title)
        {
            return ((IEnumerable<dynamic>)screen.GeneralAlarmSystem.MainGeneralParameters.Parameters).Single(p => p.Title == title);
        }

        /// <summary>A row's device learned in a newer version: the catalog reference of its URI in its slot of the
        /// alarm system's learning area (offset of the slot's reference), and its own zones, "id:descriptor" followed by
        /// "/offset=bytes" where some are not zero (hex; "bytes*n" repeats them n times).</summary>
        private void Learn(string uri, int slot, string zones)
        {
            Match device = Regex.Match(uri, "addressinova=(\\w+)&devicerefcode=(\\d+)");
            string address = uri.StartsWith("PlugView") ? "12AB34" : device.Groups[1].Value;      // a plug's zones are the alarm system's
            int reference = int.Parse(device.Groups[2].Value);
            Patch(33, slot, ((reference & 0xFF) << 8 | reference >> 8).ToString("X4"));
            foreach (string[] zone in zones.Split(' ').Select(z => z.Split(':', '/', '=')))
            {
                File.AppendAllLines(State(), new[] { "zone." + address + "." + zone[0] + "=" + BitConverter.ToString(Raw.Area((TypeMemoryArea)int.Parse(zone[0]), Convert.ToInt32(zone[1], 16), 1024)).Replace("-", "") });
                if (zone.Length > 2) Patch(int.Parse(zone[0]), Convert.ToInt32(zone[2], 16), Regex.Replace(zone[3], "(\\w+)\\*(\\w+)", m => string.Concat(Enumerable.Repeat(m.Groups[1].Value, Convert.ToInt32(m.Groups[2].Value, 16)))), address);
            }
        }

        /// <summary>Each device screen, for the rows below.</summary>
        [Theory]
        [InlineData("AlarmSystemView?addressinova=12AB34", LoadingDevice.Loaded, "GeneralAlarmSystem AlarmSystemCodes NotificationAlarmSystem SirenAlarmSystem FunctionKeys AutomaticOnOff")]
        [InlineData("DetectorView?addressinova=AA0001&devicerefcode=0&deviceindex=0", LoadingDevice.DoneOpeningOnly, "DetectorGeneral")]
        [InlineData("DetectorView?addressinova=AA0001&devicerefcode=1009&deviceindex=0", LoadingDevice.Loaded, "DetectorGeneral DetectorNotification DetectorSnapshot", 1467,
            "4:704/1C=01*19 33:703 35:701 6:702/BF=FF 5:705 2:0 32:1")]
        [InlineData("CommandView?addressinova=AA0001&devicerefcode=1007&deviceindex=0", LoadingDevice.Loaded, "CommandMainGeneral CommandCodes CommandFunctionKeys", 1391,
            "17:603/7C=FFFFFF00FFFFFFFFFFC3C2*20 4:601/10=04 33:600 35:602/11=FF 16:0 5:604 1:0 32:1")]
        [InlineData("AlarmView?addressinova=CC0001&devicerefcode=0&deviceindex=0", LoadingDevice.DeviceOldLoaded, "AlarmGeneral AlarmNotification")]
        [InlineData("TransmittorView?addressinova=DD0001&devicerefcode=1002&deviceindex=0", LoadingDevice.Loaded, "TransmittorGeneral TransmittorCodes TransmittorPlug TransmittorCorrespondents", 1455,
            "17:203/10=30*18 33:200 4:207/10=04 26:201 29:3 43:5 40:2/1B=02 35:202 32:1 30:1")]
        [InlineData("TransmittorView?addressinova=DD0001&devicerefcode=1002&deviceindex=0", LoadingDevice.Loaded, "TransmittorGeneral TransmittorCodes TransmittorPlug TransmittorCorrespondents", 1455,
            "17:203/10=30*18 33:200 4:207/10=04 26:201 29:4003 43:5 40:2/1B=02 35:202 32:1 30:1")]
        [InlineData("PlugView?addressinova=DE0001&devicerefcode=1013&deviceindex=1", LoadingDevice.Loaded, "PlugGeneral PlugCorrespondents", 1459, "29:4003 30:1 40:2 43:5")]
        [InlineData("InputCardView?addressinova=AB0001", LoadingDevice.Loaded, "InputData OutputData")]
        [InlineData("RelayView?addressinova=F10001&devicerefcode=1011&deviceindex=0", LoadingDevice.Loaded, "RelayGeneral", 1831, "4:403 35:401 32:1 5:0 33:0")]
        [InlineData("InorecView?addressinova=F20001&devicerefcode=1012&deviceindex=1", LoadingDevice.Loaded, "InorecMainGeneral", 1835, "4:502/16=0225 33:500 35:501/10=03 32:1")]
        public void EachDeviceScreenLoadsItsDeviceFromTheAlarmSystemAndShowsItsTabs(string uri, LoadingDevice loading, string tabs, int slot = 0, string zones = null)
        {
            if (zones != null) Learn(uri, slot, zones);
            // The plug in the second transmittor slot.
            if (uri.StartsWith("PlugView")) { Patch(33, 1038, "DE0001"); Patch(33, 164, "99"); Patch(33, 1872, "02"); }
            dynamic screen = Navigate(uri + ID + ConnectAndLoad().Id);

            Assert.Equal(loading, (LoadingDevice)screen.Loading);
            Assert.Equal(tabs, string.Join(" ", ((IEnumerable<object>)screen.Tabs).Select(t => t.GetType().Name.Replace("ViewModel", ""))));

            // The transmittor's call cycle 1 hidden, its cycle 2 shown: an edit of cycle 2 reaches the device on apply.
            if (uri.StartsWith("TransmittorView"))
            {
                screen.TransmittorCorrespondentsDataContext.Cycles[0].Cycle2 = true;
                m_Events.GetEvent<InstallationActionEvent>().Publish(InstallationAction.Apply);
                Assert.True(((dynamic)m_Configuration.GetDevice("DD0001", TypeDevice.TT)).CorrespondentCallCycle2.GetOptionValue(PlugCorrespondentCallCycleOption.Fire));
            }

            // The transmittor's or plug's SecurIp alarm addresses (4003 plug parameters), locked so not shown, keep their value on apply.
            if (uri.StartsWith("TransmittorView") || uri.StartsWith("PlugView"))
            {
                m_Events.GetEvent<InstallationActionEvent>().Publish(InstallationAction.Apply);
                Assert.Equal(0, ((dynamic)m_Configuration.GetDevice(uri.Substring(uri.IndexOf('=') + 1, 6), uri.StartsWith("PlugView") ? TypeDevice.Plug : TypeDevice.TT)).GetVdsSecurIpAlarmAddress(PlugVdsSecurIpAlarmAddress.OnOffSystem));
            }

            // The siren or transmittor disabled while its screen is open: the screen is made again, with the same tabs.
            if (uri.StartsWith("AlarmView") || uri.StartsWith("TransmittorView"))
            {
                object last = ((IEnumerable<object>)screen.Tabs).Last();
                var alarmSystem = (IAlarmSystemDeviceBo)m_Configuration.CurrentAlarmSystem;
                if (uri.StartsWith("AlarmView")) alarmSystem.SetConnectedAlarmInhibitionState(0, true); else alarmSystem.SetConnectedTTInhibitionState(0, true);
                TestDialogs.Wait(() => ((IEnumerable<object>)screen.Tabs).LastOrDefault() is object now && now != last && now.GetType() == last.GetType());
                Assert.Equal(tabs, string.Join(" ", ((IEnumerable<object>)screen.Tabs).Select(t => t.GetType().Name.Replace("ViewModel", ""))));
            }

            // The outdoor detector's fifteen-metre lens picked in its list and applied: the detector is given that lens.
            if (uri.Contains("devicerefcode=1009"))
            {
                dynamic lens = ((IEnumerable<dynamic>)screen.DetectorGeneral.CarirGeneralParameters.Parameters).First();
                lens.SelectedIndex = ((IList<string>)lens.Values).IndexOf(LocalizationStrings.DetectorLensChoiceFifteenMeters);
                Application.Current.Dispatcher.BeginInvoke(new Action(() => { })).Wait();
                m_Events.GetEvent<InstallationActionEvent>().Publish(InstallationAction.Apply);
                Assert.Equal(CarirLensChoice.FifteenMeters, ((DetectorDevice704Bo)m_Configuration.GetDevice("AA0001", TypeDevice.Detector)).LensChoice);
            }

            // The Inorec's relay 1, on / off when zone 1 is armed: its change popup opens on that channel and output, nothing changed.
            if (uri.StartsWith("InorecView"))
            {
                dynamic channel = ((IEnumerable<dynamic>)screen.InorecMainGeneral.Relays[0].Parameters).Last();
                channel.ChangeChannelItemCommand.Execute();
                dynamic popup = m_Dialogs.Dialog("ChangeChannelItemPopupViewModel");
                Assert.Equal(1, (int)popup.SelectedAssociatedCommandChannelIndex);
                Assert.False(popup.ValidateCommand.CanExecute());
            }
        }

        [Fact]
        public void ParametersShowTheStandInValuesEditableOnlyWhileConnected()
        {
            Patch(17, 40, "393939393939");     // service code 1: 999999
            dynamic screen = AlarmSystemScreen();

            Assert.Equal("45", Parameter(screen, LocalizationStrings.InputDelay).Groups[0].Value.Value);
            Assert.Equal(AlarmSystemStartingBlocking.IfAnomaly, Parameter(screen, LocalizationStrings.StartingLocker).SelectedItem);
            Assert.True(Parameter(screen, LocalizationStrings.StartingLocker).IsEnabled);

            // The language changed while the screen is open: every tab makes its labels again, those of a value out of
            // bounds too (the stand-in's bell sounding delay).
            Assert.Contains((IEnumerable<dynamic>)screen.SirenAlarmSystem.Parameters, p => p.IsOutOfBoundsError);
            var localization = m_Program.Resolve<ILocalizationService>();
            localization.ChangeCulture(new CultureInfo("fr-FR"));
            localization.ChangeCulture(new CultureInfo("en-US"));

            // The installation consulted from the database: the device is not loaded and its parameters are read only.
            m_Connection.Disconnect();
            m_Configuration.ConsultConfiguration(m_Installations.FindAll().Single());
            screen = Navigate("AlarmSystemView?addressinova=12AB34" + ID + m_Installations.FindAll().Single().Id);
            Assert.Equal(LoadingDevice.NotLoaded, (LoadingDevice)screen.Loading);
            Assert.Equal("45", Parameter(screen, LocalizationStrings.InputDelay).Groups[0].Value.Value);
            Assert.False(Parameter(screen, LocalizationStrings.StartingLocker).IsEnabled);

            // Cancel on the read-only screen keeps a set service code active, as it shows once enabled again.
            dynamic code = ((IEnumerable<dynamic>)screen.AlarmSystemCodes.ServicesCodes).First();
            m_Events.GetEvent<InstallationActionEvent>().Publish(InstallationAction.Cancel);
            code.IsEnabled = true;
            Assert.True(code.IsActiveAccess);
        }

        [Fact]
        public void ParameterEditedIsAppliedToTheDeviceAndFlaggedEditedOrCancelled()
        {
            dynamic screen = AlarmSystemScreen();
            var alarmSystem = (AlarmSystemDevice103Bo)m_Configuration.CurrentAlarmSystem;
            var updated = new List<Tuple<int, string>>();
            SubscriptionToken token = m_Events.GetEvent<DeviceUpdatedEvent>().Subscribe(updated.Add);
            // A keypad's and a relay's information panels given no device, as their Initialize allows, hear the update too.
            dynamic keypad = m_Program.Container.Resolve(((object)screen).GetType().Assembly.GetType("Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.ViewModels.CommandInformationsViewModel", true));
            m_Screens.Add(keypad);
            keypad.Initialize(null, null);
            dynamic relay = m_Program.Container.Resolve(((object)screen).GetType().Assembly.GetType("Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Relay.ViewModels.RelayInformationsViewModel", true));
            m_Screens.Add(relay);
            relay.Initialize(null);
            try
            {
                Parameter(screen, LocalizationStrings.StartingLocker).SelectedIndex = 2;
                Assert.True(screen.IsEdited);
                Assert.Equal(Tuple.Create((int)TypeDevice.AlarmSystem, "12AB34"), updated.Last());
                Assert.False(m_Configuration.IsEdited);

                m_Events.GetEvent<InstallationActionEvent>().Publish(InstallationAction.Apply);
                Assert.Equal(AlarmSystemStartingBlocking.IfOpenIssueOrSelfProtection, alarmSystem.StartingBlocking);
                Assert.True(m_Configuration.IsEdited);
                Assert.False(screen.IsEdited);

                // An edit cancelled: the screen shows the device's value again, the device keeps it.
                Parameter(screen, LocalizationStrings.InputDelay).Groups[0].Value.Value = "30";
                m_Events.GetEvent<InstallationActionEvent>().Publish(InstallationAction.Cancel);
                Assert.Equal("45", Parameter(screen, LocalizationStrings.InputDelay).Groups[0].Value.Value);
                Assert.Equal(45, alarmSystem.GetInputDelayGroup(NumberGroup.Group1));
            }
            finally
            {
                m_Events.GetEvent<DeviceUpdatedEvent>().Unsubscribe(token);
            }
        }

        [Fact]
        public void InvalidInputIsRefusedByItsValidatorAndAValueOutOfBoundsIsNotWrittenBack()
        {
            Patch(4, 0x31, "07");      // no starting blocking of that value
            dynamic screen = AlarmSystemScreen();
            var alarmSystem = (AlarmSystemDevice103Bo)m_Configuration.CurrentAlarmSystem;
            Assert.True(Parameter(screen, LocalizationStrings.StartingLocker).IsOutOfBoundsError);

            // 91 s is beyond the input delay's bounds: the screen's validation refuses it, the field goes back.
            dynamic delay = Parameter(screen, LocalizationStrings.InputDelay).Groups[0].Value;
            delay.Value = "91";
            screen.Validate();
            Assert.False(screen.IsValid);
            Assert.Contains(m_Dialogs.Shown, s => s.StartsWith(LocalizationStrings.InputError + ":"));

            // The screen left so while the settings say "save on leaving", as the region asks it: leaving is refused, once.
            var settings = m_Program.Resolve<ISettingsService>();
            var answers = new List<bool>();
            settings.SetValue("UseSavedConfigurationOnExit", true);
            settings.SetValue("IsSaveConfigurationOnExit", true);
            try
            {
                ((IConfirmNavigationRequest)screen).ConfirmNavigationRequest(null, answers.Add);
                TestDialogs.Wait(() => answers.Count > 0);
                Assert.False(SpinWait.SpinUntil(() => answers.Count > 1, 2000));
                Assert.Equal(new[] { false }, answers);
            }
            finally
            {
                settings.SetValue("UseSavedConfigurationOnExit", false);
                settings.Save();
            }
            ((ICommand)delay.ValidateValueFailedCommand).Execute(null);
            Assert.Equal("45", delay.Value);

            m_Events.GetEvent<InstallationActionEvent>().Publish(InstallationAction.Apply);
            Assert.Equal(45, alarmSystem.GetInputDelayGroup(NumberGroup.Group1));
            Assert.Equal(7, alarmSystem.MemoryBlocks[TypeMemoryArea.UserParameters].Content[0x31]);

            // The network address fields of the transmittor and plug screens.
            Type type = delay.GetType().Assembly.GetType("Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels.TextBoxNetworkAddressValidatorViewModel");
            dynamic address = Activator.CreateInstance(type, "IP", "", new PlugNetworkAddress(10, 0, 0, 1));
            address.Value = "192.168.001.001";
            Assert.Equal("192.168.1.1", address.PlugNetworkAddressValue.ToString(false));
            address.Value = "256.0.0.1";
            address.Validate();
            Assert.NotEmpty(address.Error);
            Assert.Null(address.PlugNetworkAddressValue);
        }

        [Fact]
        public void InhibitionAskedOnTheDetectorScreenIsSentToTheAlarmSystemOnceConfirmed()
        {
            // The system commands module's launching service made again over the user's dialogs, as its module makes it.
            Type module = m_Program.Resolve<IModuleCatalog>().Modules.Single(m => m.ModuleName == "SystemCommandModule").ModuleType;
            ((IDisposable)m_Program.Container.Resolve(module.Assembly.GetType("Braroren.Security.TwinLoad.Modules.SystemCommand.Services.ILaunchingCommandService", true))).Dispose();
            ((IModule)m_Program.Container.Resolve(module)).Initialize();
            dynamic screen = Navigate("DetectorView?addressinova=AA0001&devicerefcode=0&deviceindex=0" + ID + ConnectAndLoad().Id);
            Assert.False(screen.DetectorInformations.IsInhibited);

            m_Dialogs.Agree = false;
            ((ICommand)screen.DetectorInformations.InhibitionCommand).Execute(null);
            Assert.DoesNotContain("system.lastcommand=*190", File.ReadAllText(State()));

            m_Dialogs.Agree = true;
            int closed = m_Dialogs.Closed.Length;
            ((ICommand)screen.DetectorInformations.InhibitionCommand).Execute(null);
            TestDialogs.Wait(() => m_Dialogs.Closed.Length > closed);
            Assert.Equal("*190*2*1**", Value("system.lastcommand"));
            Assert.Equal(AlarmSystemFunctionState.Active, ((IAlarmSystemDeviceBo)m_Configuration.CurrentAlarmSystem).GetConnectedDetectorInhibited(0));
            TestDialogs.Wait(() => screen.DetectorInformations.IsInhibited);
            // The screen rebuilt for the new state shows its tab once.
            Application.Current.Dispatcher.BeginInvoke(new Action(() => { })).Wait();
            Assert.Equal("DetectorGeneralViewModel", string.Join(" ", ((IEnumerable<object>)screen.Tabs).Select(t => t.GetType().Name)));
        }

        [Fact]
        public void AssociatedCommandOfADetectorIsAskedOfTheInstallationTree()
        {
            dynamic screen = Navigate("DetectorView?addressinova=AA0001&devicerefcode=0&deviceindex=0" + ID + ConnectAndLoad().Id);
            var requested = new List<Tuple<int, string>>();
            SubscriptionToken token = m_Events.GetEvent<DeviceNavigationRequestEvent>().Subscribe(requested.Add);
            try
            {
                Assert.True(screen.DetectorInformations.HasAssociatedCommand);
                ((ICommand)screen.DetectorInformations.AssociatedCommandCommand).Execute(null);
                Assert.Equal(Tuple.Create((int)TreeViewNodeCategory.Command, "AA0001"), requested.Single());
            }
            finally
            {
                m_Events.GetEvent<DeviceNavigationRequestEvent>().Unsubscribe(token);
            }
        }

        [Fact]
        public void SynthesisPageListsTheAlarmSystemAndSwitchesItToTestThenInstallationMode()
        {
            // Transmittor DD0001 loaded, its plug's catalog product (TL-PL003) without a commercial reference.
            Learn("addressinova=DD0001&devicerefcode=1002", 1455, "17:203/10=30*18 33:200 4:207/10=04 26:201 29:3 43:5 40:2/1B=02 35:202 32:1 30:1/17=03F5");
            Guid id = ConnectAndLoad().Id;
            m_Configuration.LoadDevice("DD0001", 1002, 0, TypeDevice.TT);
            ProductXmlBo plug = m_Program.Resolve<IDeviceCatalogService>().GetProduct(1013);
            plug.RefCom = "";
            dynamic synthesis = Navigate("InstallationSynthesisView?installationid=" + id);
            var devices = (IEnumerable<dynamic>)synthesis.AlarmSystemDevices;
            Assert.Equal(new[] { TreeViewNodeCategory.AlarmSystem, TreeViewNodeCategory.InputCard }, devices.Select(d => (TreeViewNodeCategory)d.Category).ToArray());
            Assert.Equal("TL-CU100", devices.First().CommercialReference);
            // Through the dongle the page shows no mode switch; the switches themselves:
            Assert.False(synthesis.IsSystemStateInstallation || synthesis.IsSystemStateTest);

            m_Dialogs.Agree = false;
            ((ICommand)synthesis.SystemStateTestSwitchingCommand).Execute(null);
            Assert.Equal("100", Value("system.mode"));

            m_Dialogs.Agree = true;
            ((ICommand)synthesis.SystemStateTestSwitchingCommand).Execute(null);
            Assert.Equal("000", Value("system.mode"));
            Assert.Equal(AlarmSystemSystemMode.Test, ((IAlarmSystemDeviceBo)m_Configuration.CurrentAlarmSystem).SystemMode);
            // The lists rebuilt in the new mode: the plug's designations read again from the catalog.
            Assert.Contains("Plug-in transmission card", (string)((IEnumerable<dynamic>)synthesis.TransmittorDevices).Single().ToolTipPlug);
            // The installation report's plug of that transmittor, after the page: its designation too.
            Assert.Equal("Plug-in transmission card", (string)Navigate("TransmittorSummaryView?addressinova=DD0001&devicerefcode=1002&deviceindex=0" + ID + id).PlugInformations.CommercialDesignation);
            plug.RefCom = "TL-PL003";
            ((ICommand)synthesis.SystemStateInstallationSwitchingCommand).Execute(null);
            Assert.Equal("100", Value("system.mode"));
            // The mode is kept in the alarm system's status, saved in the database.
            Assert.Equal(m_Configuration.CurrentAlarmSystem.MemoryBlocks[TypeMemoryArea.Status].Content,
                m_Program.Resolve<IDeviceService>().FindByInstallationId(m_Installations.FindAll().Single().Id).Single(d => d.Type == TypeDevice.AlarmSystem).MemoryBlocks[TypeMemoryArea.Status].Content);
        }
    }
}
