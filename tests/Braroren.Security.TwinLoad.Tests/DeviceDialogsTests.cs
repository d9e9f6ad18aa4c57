/*
 * Drives the device-configuration module's dialogs and launching jobs end to end, against the
 * dongle state file and a CameraStandIn served over HTTP. The module's view models and services
 * are resolved from the shared container, either by name with Module or through Launch.
 * TestDialogs captures the dialogs: it returns their view models, records the messages shown and
 * answers them. Helpers write memory zones into the dongle state file before ConnectAndLoad loads
 * the configuration, and they read zones back afterwards to check what was written. Each test ends
 * in Dispose, which disconnects, removes every installation and deletes the state file, so the
 * next test starts from the defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Xml.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Core.Services.Localization;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using StandIns.Camera;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>The program's container with the user at its dialogs (TestDialogs), the dongle stand-in (its own
    /// state file) and the camera stand-in (HTTP on port 80, where the camera screens look).</summary>
    public class DeviceDialogsFixture : ProgramFixture
    {
        public DeviceDialogsFixture()
        {
            // Created once for the whole class fixture and disposed after the base fixture.
            Camera = new CameraStandIn { HttpPort = 80 };
            Camera.Start();
        }

        public CameraStandIn Camera { get; private set; }
        /// <summary>
        /// The file lives in the fixture's DataDirectory. Dispose deletes it after each test, and
        /// SetZone and Zone read and rewrite it line by line.
        /// </summary>
        public string DongleState { get { return Path.Combine(DataDirectory, "TwinDongle.state"); } }

        public override void Dispose()
        {
            base.Dispose();
            Camera.Dispose();
        }
    }

    /// <summary>The dialogs and launching jobs of the device-configuration module (013), through its launching
    /// services, or (where a file dialog comes first) their view models resolved from the program's container as those
    /// services resolve them and shown in their launching view, down to the stand-ins.</summary>
    public class DeviceDialogsTests : IClassFixture<DeviceDialogsFixture>, IDisposable
    {
        /// <summary>
        /// Module prefixes this to the names it is given. For example,
        /// "ViewModels.FirmwareLaunchingViewModel" becomes NS + that name.
        /// </summary>
        private const string NS = "Braroren.Security.TwinLoad.Modules.DeviceViewFinder.";
        private readonly DeviceDialogsFixture m_Program;
        private readonly IConnectionService m_Connection;
        private readonly IConfigurationService m_Configuration;
        /// <summary>
        /// TestDialogs.Use puts the dialog service in the container in place of the real one for
        /// this test.
        /// </summary>
        private readonly TestDialogs m_Dialogs;

        public DeviceDialogsTests(DeviceDialogsFixture program)
        {
            m_Program = program;
            m_Connection = program.Resolve<IConnectionService>();
            m_Configuration = program.Resolve<IConfigurationService>();
            m_Dialogs = TestDialogs.Use(program.Container);
        }

        /// <summary>
        /// xUnit calls this after every test, while the fixture and its database stay shared across
        /// the class.
        /// </summary>
        public void Dispose()
        {
            m_Connection.Disconnect();
            var installations = m_Program.Resolve<IInstallationService>();
            // ConnectAndLoad uses the same serial number in every test. Removing all installations
            // leaves none that still holds it, and the data tests show that Add refuses a serial
            // number already taken.
            foreach (InstallationBo installation in installations.FindAll()) installations.Remove(installation);
            File.Delete(m_Program.DongleState);     // the stand-in makes its defaults again at the next call
        }

        /// <summary>A type of the module, which the program loads from its Modules folder.</summary>
        private static Type Module(string name)
        {
            // Single() throws unless exactly one module assembly is loaded, and GetType with true
            // throws if the type name is wrong.
            return AppDomain.CurrentDomain.GetAssemblies().Single(a => a.GetName().Name == "Braroren.Security.TwinLoad.Modules.DeviceViewFinder").GetType(NS + name, true);
        }

        /// <summary>Resolves a launching view model as its launching service does (after the file dialog) and shows
        /// it in its launching view; returns the result its dialog is closed with.</summary>
        private CustomDialogResult Launch(string view, string viewModel, params ResolverOverride[] parameters)
        {
            // Unity passes the ParameterOverride values to the constructor parameters of the same
            // names, in place of the values the launching service would supply.
            object launching = m_Program.Container.Resolve(Module("ViewModels." + viewModel), parameters);
            // None marks "not closed yet". The callback replaces it with the result the dialog
            // closes with.
            CustomDialogResult result = CustomDialogResult.None;
            m_Dialogs.ShowModuleDialog(view, view, r => result = r, launching, false);
            // Blocks until the launching view closes its dialog.
            TestDialogs.Wait(() => result != CustomDialogResult.None);
            return result;
        }

        /// <summary>A new installation connected through the dongle, its configuration loaded from the alarm system.</summary>
        private IAlarmSystemDeviceBo ConnectAndLoad()
        {
            // ConnectToNewInstallation must report an open connection before LoadConfiguration
            // reads the panel.
            Assert.True(m_Connection.ConnectToNewInstallation(new InstallationBo("Home", "XXXXXXXX12AB34", "1234", true), CommunicationType.Dongle).IsOpen);
            m_Configuration.LoadConfiguration();
            return (IAlarmSystemDeviceBo)m_Configuration.CurrentAlarmSystem;
        }

        /// <summary>Gives the panel its production area (coded reference 1001, the catalog's TL-CU100).</summary>
        private void Production()
        {
            // Writes the address bytes 0x12, 0xAB and 0x34 at offsets 16 to 18. The coded
            // reference goes big-endian at 23 and 24: 1001 >> 8 = 3 and 1001 & 0xFF = 233.
            SetZone("12AB34", TypeMemoryArea.Production, 0x0001, 512, z => { z[16] = 0x12; z[17] = 0xAB; z[18] = 0x34; z[23] = 1001 >> 8; z[24] = 1001 & 0xFF; });
        }

        /// <summary>A memory zone the dongle stand-in holds.</summary>
        private byte[] Zone(string address, int id)
        {
            // Finds the line keyed "zone.<address>.<id>=", for example "zone.12AB34.17=". Single()
            // throws if the zone is missing or listed twice.
            string hex = File.ReadAllLines(m_Program.DongleState).Single(l => l.StartsWith("zone." + address + "." + id + "=")).Split('=')[1];
            // Turns each pair of hex digits into one byte, so "0A1F" gives { 0x0A, 0x1F }.
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        /// <summary>Writes a memory zone into the dongle stand-in's state file (header: type, size, descriptor).</summary>
        private void SetZone(string address, TypeMemoryArea type, int descriptor, int size, Action<byte[]> content)
        {
            m_Program.Resolve<IDongleService>().HasDongleConnected();      // the stand-in writes its defaults first
            byte[] zone = Raw.Area(type, descriptor, size);
            content(zone);
            // The key uses the area's numeric value, the same value that Zone is given as its id.
            string key = "zone." + address + "." + (int)type + "=";
            // Lines for the same zone are dropped before the new one is added, so the file keeps
            // one line per zone and Zone's Single() still holds.
            var lines = File.ReadAllLines(m_Program.DongleState).Where(l => !l.StartsWith(key)).ToList();
            // BitConverter.ToString gives pairs separated by dashes, such as "12-AB-34". Removing
            // the dashes leaves the plain hex form that Zone parses.
            lines.Add(key + BitConverter.ToString(zone).Replace("-", string.Empty));
            File.WriteAllLines(m_Program.DongleState, lines);
        }

        private static object Field(object owner, string name)
        {
            // Reads a private instance field by reflection. GetField returns null for a wrong
            // name, so the call then throws a NullReferenceException.
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void AccessCodeChangeNeedsTheLastCodeAndANewNumericCodeOfTheLengthNotInUseThenIsSaved()
        {
            IAlarmSystemDeviceBo alarmSystem = ConnectAndLoad();
            string installer = alarmSystem.GetAccessCode(AccessCodeTypes.Installer), monitoring = alarmSystem.GetAccessCode(AccessCodeTypes.MonitoringOperator);
            dynamic codes = m_Program.Container.Resolve(Module("Devices.AlarmSystem.ViewModels.AlarmSystemCodesViewModel"));
            codes.Initialize(alarmSystem);
            // The private dictionary is cast to the non-generic IDictionary, so its entry for the
            // installer code can be read without naming its generic types.
            dynamic editor = ((dynamic)((IDictionary)Field(codes, "m_ConnectionCodes"))[AccessCodeTypes.Installer]).CodeEditor;

            // Opens the change-code popup, which TestDialogs then hands back by the name of its
            // view model.
            editor.ChangeCodeHandler();
            dynamic popup = m_Dialogs.Dialog("ChangeAccessCodePopupViewModel");
            // Each triple must be refused: a wrong last code, a non-digit code, a code of a
            // different length, the monitoring code already in use, and a confirmation that
            // differs.
            foreach (string[] wrong in new[] { new[] { "9999", "4321", "4321" }, new[] { installer, "43a1", "43a1" }, new[] { installer, "43210", "43210" },
                new[] { installer, monitoring, monitoring }, new[] { installer, "4321", "4322" } })
            {
                popup.LastValue = wrong[0]; popup.NewPassword = wrong[1]; popup.NewPasswordConfirmation = wrong[2];
                // The message names the triple that failed.
                Assert.False(popup.ValidateCommand.CanExecute(), string.Join(" ", wrong));
            }
            popup.LastValue = installer; popup.NewPassword = "4321"; popup.NewPasswordConfirmation = "4321";
            popup.ValidateCommand.Execute();        // the button turns to OK
            popup.ValidateCommand.Execute();

            Assert.Equal("4321", (string)editor.CurrentValue);
            // The Apply action is published before SaveConfiguration, so the new code reaches the
            // panel's zone in the state file, where Zone reads it back.
            m_Program.Resolve<IEventAggregator>().GetEvent<InstallationActionEvent>().Publish(InstallationAction.Apply);
            m_Configuration.SaveConfiguration();
            Assert.Contains("4321", Encoding.ASCII.GetString(Zone("12AB34", 17)));
            codes.Cleanup();
        }

        /// <summary>The panel learns a keypad and a transmittor, each with its own areas in the dongle stand-in.</summary>
        private void LearnAKeypadAndATransmittor()
        {
            // A keypad (TL-KB601, coded reference 1007) at AA0001 with its own areas, learned by the panel as its first
            // command configurable remotely (learning: address, reference, remote configuration bit, count).
            foreach (var area in new[] { Tuple.Create(TypeMemoryArea.Learning, 0x0600), Tuple.Create(TypeMemoryArea.FactoryOptions, 0x0602), Tuple.Create(TypeMemoryArea.EventLog, 0),
                Tuple.Create(TypeMemoryArea.AfterSalesService, 0x0604), Tuple.Create(TypeMemoryArea.Statistics, 0), Tuple.Create(TypeMemoryArea.Production, 0x0001) })
                SetZone("AA0001", area.Item1, area.Item2, 512, z => { });
            SetZone("AA0001", TypeMemoryArea.UserParameters, 0x0601, 512, z => z[16] = 6);        // codes of 6 digits
            // Sets bytes 9 and 10 of 32 entries, 11 bytes apart from offset 124. For example,
            // entry 0 sets 133 and 134, and entry 31 sets 474 and 475, all within 640 bytes.
            SetZone("AA0001", TypeMemoryArea.AccessCodes, 0x0603, 640, z => { for (int i = 0; i < 32; i++) z[124 + 11 * i + 9] = z[124 + 11 * i + 10] = (byte)AlarmSystemFunctionKey.OffComplete; });
            // A transmittor (207, coded reference 1002) at DD0001 with its own areas, as its row in the devices found learns it: codes of 4 digits.
            foreach (var area in new[] { Tuple.Create(TypeMemoryArea.Learning, 0x0200), Tuple.Create(TypeMemoryArea.Status, 0x0201), Tuple.Create(TypeMemoryArea.UserParametersPlug, 3),
                Tuple.Create(TypeMemoryArea.UserParametersVideo, 5), Tuple.Create(TypeMemoryArea.FactoryOptionsPlug, 2), Tuple.Create(TypeMemoryArea.FactoryOptions, 0x0202),
                Tuple.Create(TypeMemoryArea.Production, 1), Tuple.Create(TypeMemoryArea.ProductionPlug, 1) })
                SetZone("DD0001", area.Item1, area.Item2, 1024, z => { });
            SetZone("DD0001", TypeMemoryArea.UserParameters, 0x0207, 1024, z => z[16] = 4);
            // Bytes 16 to 39 become the ASCII digit '0', which gives the transmittor all-zero
            // codes.
            SetZone("DD0001", TypeMemoryArea.AccessCodes, 0x0203, 1024, z => { for (int i = 16; i < 40; i++) z[i] = (byte)'0'; });
            // The panel's current zone 33 is read so that it can be rewritten below as the
            // Learning area, keeping the same length.
            byte[] learning = Zone("12AB34", 33);
            SetZone("12AB34", TypeMemoryArea.Learning, 0x0100, learning.Length, z =>
            {
                // Only the bytes after the first 16 are copied, so the header is the one that
                // Raw.Area built with descriptor 0x0100.
                Array.Copy(learning, 16, z, 16, learning.Length - 16);
                z[987] = 0xAA; z[988] = 0x00; z[989] = 0x01; z[1391] = 0xEF; z[1392] = 0x03; z[27] = 0x08; z[1871] = 1;
                z[1035] = 0xDD; z[1036] = 0x00; z[1037] = 0x01; z[1455] = 0xEA; z[1456] = 0x03; z[156] = 0x55; z[1872] = 1;
            });
        }

        [Fact]
        public void PanelsAccessCodesAreTransferredToTheKeypadAndTheTransmittorChosenInTheDialog()
        {
            LearnAKeypadAndATransmittor();
            // The keypad and transmittor must be learned before this call, because ConnectAndLoad
            // inside it loads the panel's learning zone.
            var panel = (IAlarmSystemDeviceBo)ConnectToAPanelWithServiceCodes();
            dynamic codes = m_Program.Container.Resolve(Module("Devices.AlarmSystem.ViewModels.AlarmSystemCodesViewModel"));
            codes.Initialize(panel);

            codes.TransferAccessCodesCommand.Execute();
            dynamic selection = m_Dialogs.Dialog("TransferAccessCodesSelectionViewModel");
            // OnNavigatedTo is called by hand, as region navigation would call it, to fill
            // DevicesFound.
            selection.OnNavigatedTo(new NavigationContext(null, new Uri("TransferAccessCodesSelectionView", UriKind.Relative)));
            foreach (dynamic row in ((IEnumerable)selection.DevicesFound).Cast<dynamic>().ToList())
            {
                row.LoadingCommand.Execute();       // not loaded with the configuration: loaded from its row
                // A row counts as chosen only once its loading has ticked it.
                TestDialogs.Wait(() => (bool)row.IsChecked);
            }
            selection.ValidationCommand.Execute();

            // Only the end of the message is matched, since the text before it is not fixed.
            TestDialogs.Wait(() => m_Dialogs.Shown.Any(s => s.EndsWith(LocalizationStrings.TransferAccessCodesWithSuccess)));
            // The panel's installer and monitoring codes (1234, 5678), then padded with the keypad's defaults.
            byte[] transferred = Zone("AA0001", (int)TypeMemoryArea.AccessCodes);
            // Bytes 19 to 24 of the keypad must equal the six bytes that
            // ConnectToAPanelWithServiceCodes wrote at offset 19 of the panel.
            Assert.Equal(new byte[] { 0x12, 0x34, 0x11, 0x56, 0x78, 0x22 }, transferred.Skip(19).Take(6));
            var saved = m_Program.Resolve<IDeviceService>().FindByInstallationId(m_Configuration.InstallationConfiguration.Id);
            // The transfer also stored the keypad's zone in the database, as the single Command
            // device of the installation.
            Assert.Equal(transferred, saved.Single(d => d.Type == TypeDevice.Command).MemoryBlocks[TypeMemoryArea.AccessCodes].Content);
            // The transmittor's, in digits, padded with its own defaults.
            transferred = Zone("DD0001", (int)TypeMemoryArea.AccessCodes);
            // The same six bytes written as hex digits give "12", "34", "11", "56", "78", "22".
            // They are joined into the 12 ASCII characters starting at offset 22.
            Assert.Equal("123411567822", Encoding.ASCII.GetString(transferred, 22, 12));
            Assert.Equal(transferred, saved.Single(d => d.Type == TypeDevice.TT).MemoryBlocks[TypeMemoryArea.AccessCodes].Content);
            codes.Cleanup();
            // Codes come only from a panel, a command or a transmittor.
            Assert.Throws<ArgumentException>(() => m_Program.Resolve<IAccessCodesService>().TransferAccessCodes("12AB34", TypeDevice.Detector, new List<Tuple<string, TypeDevice>>()));
        }

        [Fact]
        public void TransmittorsAccessCodesAreTransferredToThePanelTickedInTheDialog()
        {
            LearnAKeypadAndATransmittor();
            var panel = (IAlarmSystemDeviceBo)ConnectToAPanelWithServiceCodes();
            var learned = panel.TransmittorDevices.Single();
            m_Configuration.LoadDevice(learned.InovaId, learned.RefCode, learned.DeviceIndex, TypeDevice.TT);      // as DeviceLoadingViewModel loads it
            dynamic codes = m_Program.Container.Resolve(Module("Devices.Transmittor.ViewModels.TransmittorCodesViewModel"));
            codes.Initialize((ITransmittorDeviceBo)m_Configuration.GetDevice(learned.InovaId, TypeDevice.TT));

            codes.TransferAccessCodesCommand.Execute();
            dynamic selection = m_Dialogs.Dialog("TransferAccessCodesSelectionViewModel");
            selection.OnNavigatedTo(new NavigationContext(null, new Uri("TransferAccessCodesSelectionView", UriKind.Relative)));
            // Opened from the transmittor, the dialog already has the panel's row ticked.
            Assert.True((bool)((IEnumerable)selection.DevicesFound).Cast<dynamic>().Single(row => row.DevicePresented == panel).IsChecked);
            selection.ValidationCommand.Execute();
            // The warning about hand badges must be answered Ok before the transfer goes on.
            TestDialogs.Wait(() => m_Dialogs.Shown.Any(s => s.EndsWith(LocalizationStrings.TransferAccessCodesWarningAboutHandBadgesPopup)));
            m_Dialogs.Answer(CustomDialogResult.Ok);

            TestDialogs.Wait(() => m_Dialogs.Shown.Any(s => s.EndsWith(LocalizationStrings.TransferAccessCodesWithSuccess)));
            // The transmittor's installer and monitoring codes (0000), padded with the panel's defaults.
            byte[] transferred = Zone("12AB34", (int)TypeMemoryArea.AccessCodes);
            // The code bytes become 0x00 from the transmittor, while 0x11 and 0x22 at offsets 21
            // and 24 keep the panel's own values.
            Assert.Equal(new byte[] { 0x00, 0x00, 0x11, 0x00, 0x00, 0x22 }, transferred.Skip(19).Take(6));
            var saved = m_Program.Resolve<IDeviceService>().FindByInstallationId(m_Configuration.InstallationConfiguration.Id);
            Assert.Equal(transferred, saved.Single(d => d.Type == TypeDevice.AlarmSystem).MemoryBlocks[TypeMemoryArea.AccessCodes].Content);
            codes.Cleanup();
        }

        /// <summary>A panel with service codes (3103), installer and monitoring codes 1234 and 5678: its first code a hand badge,
        /// the next two service codes numbered 3 and 5 (restriction info bits: activated, service code, hand badge; then the
        /// identification number).</summary>
        private IDeviceWithServiceCodes ConnectToAPanelWithServiceCodes()
        {
            // Makes sure the state file has its defaults before Zone reads zone 4. Only SetZone
            // calls this itself, and it runs after Zone here.
            m_Program.Resolve<IDongleService>().HasDongleConnected();
            byte[] parameters = Zone("12AB34", 4);
            // Keeps the body of the current parameters and gives it a new header with descriptor
            // 0x3103.
            SetZone("12AB34", TypeMemoryArea.UserParameters, 0x3103, 512, z => Array.Copy(parameters, 16, z, 16, parameters.Length - 16));
            SetZone("12AB34", TypeMemoryArea.AccessCodes, 0x1105, 640, z =>
            {
                for (int i = 0; i < 32; i++) z[124 + 11 * i + 9] = z[124 + 11 * i + 10] = (byte)AlarmSystemFunctionKey.OffComplete;
                // Writes 18 bytes at offsets 19 to 36, starting with the installer and monitoring
                // codes 0x12 0x34 and 0x56 0x78.
                new byte[] { 0x12, 0x34, 0x11, 0x56, 0x78, 0x22, 0, 0, 0, 0x12, 0x34, 0x56, 0x43, 0x21, 0xFF, 0x87, 0x65, 0xFF }.CopyTo(z, 19);
                // Offsets 127, 138 and 149 are 11 bytes apart, one per code. 0x09 marks the first
                // code, and 0x05 at 138 and 149 marks the next two, with their numbers 3 and 5 in
                // the byte after.
                z[127] = 0x09; z[138] = 0x05; z[139] = 3; z[149] = 0x05; z[150] = 5;
            });
            // Asserts that the loaded panel has service codes and returns it cast to
            // IDeviceWithServiceCodes.
            return Assert.IsAssignableFrom<IDeviceWithServiceCodes>(ConnectAndLoad());
        }

        [Fact]
        public void ServiceCodeNumberIsChangedToAFreeOneThenSaved()
        {
            var panel = ConnectToAPanelWithServiceCodes();
            dynamic codes = m_Program.Container.Resolve(Module("Devices.AlarmSystem.ViewModels.AlarmSystemCodesViewModel"));
            codes.Initialize((IAlarmSystemDeviceBo)panel);
            // The service code numbered 3 is the one whose number byte sits at offset 139.
            dynamic third = ((IEnumerable)codes.ServicesCodes).Cast<dynamic>().Single(c => c.IdentificationNumber == 3);

            // (a public command of an internal class: out of reach of dynamic)
            ((DelegateCommand)third.GetType().GetProperty("ChangeIdentificationNumberCommand").GetValue(third)).Execute();
            dynamic popup = m_Dialogs.Dialog("ChangeServiceCodeIdentificationNumberViewModel");
            IList<string> free = popup.Values;
            // The code's own number stays in the choices, and the number 5 held by the other
            // service code does not appear.
            Assert.Contains("3", free);
            Assert.DoesNotContain("5", free);
            Assert.False(popup.ValidateCommand.CanExecute());       // still its own number
            // Chooses 7 by its index in the list of free numbers.
            popup.SelectedIndex = free.IndexOf("7");
            popup.ValidateCommand.Execute();

            Assert.Equal(7, (int)third.IdentificationNumber);
            m_Program.Resolve<IEventAggregator>().GetEvent<InstallationActionEvent>().Publish(InstallationAction.Apply);
            m_Configuration.SaveConfiguration();
            // After Apply and the save, the number byte at offset 139 of the panel's zone holds 7.
            Assert.Equal(7, Zone("12AB34", 17)[139]);
            codes.Cleanup();
        }

        [Fact]
        public void HandBadgeIsDeletedOnlyOnceTheConfigurationIsSaved()
        {
            var panel = ConnectToAPanelWithServiceCodes();
            // The first service code is the one that ConnectToAPanelWithServiceCodes marked with
            // 0x09.
            AlarmSystemServiceCode badge = panel.GetServiceCodes()[0];
            Assert.True(badge.HandBadge);
            dynamic deleting = m_Program.Container.Resolve(Module("Services.Contract.ILaunchingDeleteHandBadgeService"));

            // With true, the only message shown is the "is edited" popup, and the badge is not
            // deleted yet.
            deleting.DeleteHandBadge(panel, badge, true);
            Assert.Contains(LocalizationStrings.DeleteHandbadgePopupIsEdited, m_Dialogs.Shown.Single());
            // With false, the deletion runs and the success message follows.
            deleting.DeleteHandBadge(panel, badge, false);

            TestDialogs.Wait(() => m_Dialogs.Shown.Any(s => s.EndsWith(LocalizationStrings.DeleteHandbadgePopupSuccess)));
            Assert.False(((IDeviceWithServiceCodes)m_Configuration.CurrentAlarmSystem).GetServiceCodes()[0].HandBadge);
            // The restriction byte at offset 127 started as 0x09, and its 0x08 bit must now be
            // clear in the zone.
            Assert.Equal(0, Zone("12AB34", 17)[127] & 0x08);
        }

        [Fact]
        public void KeypadsHandBadgeIsDeletedThenTheDeviceTreeIsAskedForTheKeypad()
        {
            LearnAKeypadAndATransmittor();
            byte[] keypadCodes = Zone("AA0001", (int)TypeMemoryArea.AccessCodes);
            SetZone("AA0001", TypeMemoryArea.AccessCodes, 0x0603, keypadCodes.Length, z => { Array.Copy(keypadCodes, 16, z, 16, keypadCodes.Length - 16); z[127] = 0x09; });     // its first code a hand badge
            SetZone("AA0001", TypeMemoryArea.Production, 0x0001, 512, z => { z[16] = 0xAA; z[17] = 0x00; z[18] = 0x01; });      // its own address
            ConnectToAPanelWithServiceCodes();
            m_Configuration.LoadDevice("AA0001", 1007, 0, TypeDevice.Command);        // as its loading screen does
            var keypad = (IDeviceWithServiceCodes)m_Configuration.GetDevice("AA0001", TypeDevice.Command);
            AlarmSystemServiceCode badge = keypad.GetServiceCodes()[0];
            Assert.True(badge.HandBadge);
            var requested = new List<Tuple<int, string>>();
            var navigation = m_Program.Resolve<IEventAggregator>().GetEvent<DeviceNavigationRequestEvent>();
            // The handler and the wait both lock the list, because the request may be added from
            // another thread while the test polls it.
            SubscriptionToken token = navigation.Subscribe(r => { lock (requested) requested.Add(r); });
            dynamic deleting = m_Program.Container.Resolve(Module("Services.Contract.ILaunchingDeleteHandBadgeService"));
            try
            {
                deleting.DeleteHandBadge(keypad, badge, false);

                TestDialogs.Wait(() => m_Dialogs.Shown.Any(s => s.EndsWith(LocalizationStrings.DeleteHandbadgePopupSuccess)));
                Assert.False(keypad.GetServiceCodes()[0].HandBadge);
                Assert.Equal(0, Zone("AA0001", (int)TypeMemoryArea.AccessCodes)[127] & 0x08);
                // The request for the keypad's node in the device tree is expected only after the
                // success message is answered.
                m_Dialogs.Answer(CustomDialogResult.Ok);
                TestDialogs.Wait(() => { lock (requested) return requested.Count > 0; });
                Assert.Equal(Tuple.Create((int)TreeViewNodeCategory.Command, "AA0001"), requested.Single());
            }
            finally
            {
                // The event aggregator outlives the test, so the subscription must be removed even
                // when an assertion fails.
                navigation.Unsubscribe(token);
            }
        }

        [Fact]
        public void TypicalConfigurationIsWrittenThenReadBackAndAnInvalidFileIsRefused()
        {
            var alarmSystem = (AlarmSystemDevice103Bo)ConnectAndLoad();
            string file = Path.Combine(m_Program.DataDirectory, "typical.xml"), invalid = Path.Combine(m_Program.DataDirectory, "invalid.xml");
            // Builds the overrides that the launching service would pass, with only the file name
            // changing between calls.
            Func<string, ParameterOverride[]> parameters = f => new[] { new ParameterOverride("addressInova", "12AB34"), new ParameterOverride("type", TypeDevice.AlarmSystem),
                new ParameterOverride("fileName", f), new ParameterOverride("useSecondaryInformations", false) };
            // IfAnomaly is exported, then Inactive is set so that the import is seen to bring
            // IfAnomaly back.
            alarmSystem.StartingBlocking = AlarmSystemStartingBlocking.IfAnomaly;

            Assert.Equal(CustomDialogResult.Ok, Launch("ImportExportTypicalConfigurationLaunchingView", "ExportTypicalConfigurationLaunchingViewModel", parameters(file)));
            alarmSystem.StartingBlocking = AlarmSystemStartingBlocking.Inactive;
            Assert.Equal(CustomDialogResult.Ok, Launch("ImportExportTypicalConfigurationLaunchingView", "ImportTypicalConfigurationLaunchingViewModel", parameters(file)));
            Assert.Equal(AlarmSystemStartingBlocking.IfAnomaly, ((AlarmSystemDevice103Bo)m_Configuration.CurrentAlarmSystem).StartingBlocking);
            // The import also wrote the panel's UserParameters to zone 4 in the state file.
            Assert.Equal(m_Configuration.CurrentAlarmSystem.MemoryBlocks[TypeMemoryArea.UserParameters].Content, Zone("12AB34", 4));      // and written to the panel

            File.WriteAllText(invalid, "<Device />");
            // The result of this launch is not checked. Only the refusal message must appear.
            Launch("ImportExportTypicalConfigurationLaunchingView", "ImportTypicalConfigurationLaunchingViewModel", parameters(invalid));
            TestDialogs.Wait(() => m_Dialogs.Shown.Any(s => s.EndsWith(LocalizationStrings.TypicalConfigurationNotValid)));
        }

        [Fact]
        public void VocalMessagesAreSavedFromThePanel()
        {
            // Marker bytes are written before connecting, so the saved areas can be matched to the
            // panel's zones.
            SetZone("12AB34", TypeMemoryArea.VocalMessages, 0, 256, z => z[100] = 0x5A);
            SetZone("12AB34", TypeMemoryArea.VocalMessagesAssociation, 0, 64, z => z[20] = 0x3C);
            ConnectAndLoad();
            dynamic saving = m_Program.Container.Resolve(Module("Services.Contract.ILaunchingImportExportConfigurationService"));

            saving.LaunchSaveVocalMessagesManual(TypeDevice.AlarmSystem);

            TestDialogs.Wait(() => m_Dialogs.Shown.Any(s => s.EndsWith(LocalizationStrings.SaveVocalMessagesWithSuccess)));
            // Single() holds because the installation stores only the panel.
            var saved = m_Program.Resolve<IDeviceService>().FindByInstallationId(m_Configuration.InstallationConfiguration.Id).Single().MemoryBlocks;
            Assert.Equal(0x5A, saved[TypeMemoryArea.VocalMessages].Content[100]);
            Assert.Equal(0x3C, saved[TypeMemoryArea.VocalMessagesAssociation].Content[20]);
        }

        [Fact]
        public void VocalMessagesAreTransferredToTheTransmittor()
        {
            ConnectAndLoad();

            // The transmittor 0A-0B-0C hears its vocal messages at F-A0B0C.
            Assert.Equal(CustomDialogResult.Ok, Launch("TransferVocalMessagesLaunchingView", "TransferVocalMessagesLaunchingViewModel",
                new ParameterOverride("addressInova", "0A-0B-0C"), new ParameterOverride("typeDevice", TypeDevice.TT)));
            // After the transfer, both vocal zones exist at FA0B0C, and byte 1 of each holds its
            // area type.
            Assert.Equal((byte)TypeMemoryArea.VocalMessages, Zone("FA0B0C", (int)TypeMemoryArea.VocalMessages)[1]);
            Assert.Equal((byte)TypeMemoryArea.VocalMessagesAssociation, Zone("FA0B0C", (int)TypeMemoryArea.VocalMessagesAssociation)[1]);
        }

        [Fact]
        public void ConfigurationIsRestoredFromTheSavedOneAndOneOfAnotherDeviceVersionIsRefused()
        {
            var alarmSystem = (AlarmSystemDevice103Bo)ConnectAndLoad();
            // Each call reads the stored panel again from the database.
            Func<DeviceBo> stored = () => m_Program.Resolve<IDeviceService>().FindByInstallationId(m_Configuration.InstallationConfiguration.Id).Single();
            DeviceBo saved = stored();
            // IfAnomaly is set only in memory, so restoring the saved device must bring back
            // Inactive.
            alarmSystem.StartingBlocking = AlarmSystemStartingBlocking.IfAnomaly;

            Assert.Equal(CustomDialogResult.Ok, Launch("ConfigurationRestorationLaunchingView", "ConfigurationRestorationLaunchingViewModel",
                new ParameterOverride("currentDevice", alarmSystem), new ParameterOverride("savedDevice", saved)));
            Assert.Equal(AlarmSystemStartingBlocking.Inactive, ((AlarmSystemDevice103Bo)m_Configuration.CurrentAlarmSystem).StartingBlocking);
            // The first 16 bytes are skipped and only the bodies are compared.
            Assert.Equal(saved.MemoryBlocks[TypeMemoryArea.UserParameters].Content.Skip(16), Zone("12AB34", 4).Skip(16));

            DeviceBo other = stored();
            byte[] otherVersion = other.MemoryBlocks[TypeMemoryArea.UserParameters].Content;
            otherVersion[0x0B] = 0x31;      // descriptor 0x3103
            other.MemoryBlocks[TypeMemoryArea.UserParameters] = new MemoryAreaBo(otherVersion);
            // A saved device whose UserParameters descriptor differs makes the launch close with
            // Exception and show the invalid-configuration message.
            Assert.Equal(CustomDialogResult.Exception, Launch("ConfigurationRestorationLaunchingView", "ConfigurationRestorationLaunchingViewModel",
                new ParameterOverride("currentDevice", m_Configuration.CurrentAlarmSystem), new ParameterOverride("savedDevice", other)));
            TestDialogs.Wait(() => m_Dialogs.Shown.Any(s => s.EndsWith(LocalizationStrings.ConfigurationNotValid)));
        }

        [Fact]
        public void MainFirmwareIsWrittenToTheFirmwareAreaOfTheDevice()
        {
            ConnectAndLoad();
            // The 300 bytes count 0 to 255 and then wrap through the byte cast, so byte 256 is 0
            // and byte 299 is 43.
            byte[] firmware = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();

            Assert.Equal(CustomDialogResult.Ok, Launch("FirmwareLaunchingView", "FirmwareLaunchingViewModel", new ParameterOverride("addressInova", "12AB34"),
                new ParameterOverride("typeDevice", TypeDevice.AlarmSystem), new ParameterOverride("typeFirmware", TypeFirmware.Principal), new ParameterOverride("data", firmware)));
            // The firmware zone must equal the data exactly, with no header in front.
            Assert.Equal(firmware, Zone("12AB34", (int)TypeMemoryArea.FirmwarePrincipal));
        }

        [Fact]
        public void ReportHeaderAndSummaryShowTheInstallation()
        {
            Production();
            IAlarmSystemDeviceBo alarmSystem = ConnectAndLoad();
            var localization = m_Program.Resolve<ILocalizationService>();
            // Both cultures are saved, because ChangeCulture alters them for the thread that later
            // tests also use.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            dynamic header = m_Program.Container.Resolve(Module("ViewModels.Report.ReportHeaderViewModel"));
            dynamic summary = m_Program.Container.Resolve(Module("ViewModels.Report.InstallationSummary.AlarmSystemCompleteSummaryViewModel"));
            try
            {
                localization.ChangeCulture(new CultureInfo("en-GB"));     // as the start sets a Windows language when none is saved
                // A view model resolved after the culture change must still find the commercial
                // reference.
                dynamic british = m_Program.Container.Resolve(Module("ViewModels.Report.InstallationSummary.AlarmSystemCompleteSummaryViewModel"));
                british.SetAsPrintableViewModel(new Dictionary<string, string>());
                Assert.Equal("TL-CU100", (string)british.AlarmSystemSummaryContext.CommercialReference);

                localization.ChangeCulture(localization.AvailableCultures.Single(c => c.Name == "en-US"));     // as the ribbon's language choice
                header.SetAsPrintableViewModel(new Dictionary<string, string> { { "reportprintdate", "13/12/2026" }, { "reportheadertype", "FrontPageHeader" } });
                summary.SetAsPrintableViewModel(new Dictionary<string, string>());

                Assert.Equal(LocalizationStrings.FrontPageHeader, (string)header.Title);
                Assert.Equal("13/12/2026", (string)header.ReportPrintDate);
                Assert.Equal(m_Configuration.GetSerialNumberDisplayed(((DeviceBo)alarmSystem).SerialNumber), (string)summary.AlarmSystemSummaryContext.SerialNumber);
                Assert.Equal("TL-CU100", (string)summary.AlarmSystemSummaryContext.CommercialReference);
                Assert.True((bool)summary.AlarmSystemSummaryContext.IsConnectedMode);
            }
            finally
            {
                // Restored even when an assertion fails.
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }

        [Fact]
        public void OnlineWarrantyFileIsExported()
        {
            Production();
            IAlarmSystemDeviceBo alarmSystem = ConnectAndLoad();
            string file = Path.Combine(m_Program.DataDirectory, "warranty.xml");

            Assert.Equal(CustomDialogResult.Ok, Launch("ExportOnlineWarrantyLaunchingView", "ExportOnlineWarrantyLaunchingViewModel", new ParameterOverride("fileName", file)));
            // The commercial reference comes from the production area that Production wrote.
            Assert.Equal("TL-CU100", ((DeviceBo)alarmSystem).RefCom);
            XElement device = XDocument.Load(file).Root.Descendants("Device").Single();
            Assert.Equal("TL-CU100", (string)device.Attribute("RefCom"));
            Assert.Equal(m_Configuration.GetSerialNumberDisplayed(((DeviceBo)alarmSystem).SerialNumber), (string)device.Attribute("SerialNumber"));
        }

        [Fact]
        public void CameraIsReadByOnvifRemovedFromTheInstallationAndAssociatedWithTwoDetectorsAtMost()
        {
            ConnectAndLoad();
            dynamic cameras = m_Program.Container.Resolve(Module("Services.Contract.ICameraCommunicationService"));
            Func<string, dynamic> camera = uuid => Activator.CreateInstance(Module("Devices.Camera.Models.CameraModel"), "", "Sony", "SNC-STANDIN", uuid,
                new PlugNetworkAddress("127.0.0.1"), 80, "/oneshotimage.jpg", true, m_Configuration.InstallationConfiguration.Id);
            dynamic first = camera("uuid:1");
            first.Login = "admin"; first.Password = "admin";

            Assert.Equal("00:0a:0b:0c:0d:0e", (string)cameras.GetCameraHardwareAddressByOnvif(first));
            first.Password = "wrong";
            Assert.Equal("", (string)cameras.GetCameraHardwareAddressByOnvif(first));

            m_Configuration.SaveCameraInDatabase(new CameraBo(Guid.NewGuid(), m_Configuration.InstallationConfiguration.Id, "Door", "admin", "admin", "Sony", "SNC-STANDIN", "uuid:1",
                "127.0.0.1", 80, "/oneshotimage.jpg", 0, "", 0, "", 0, null, ""));
            m_Configuration.LoadCamera("uuid:1");
            Assert.Single(m_Configuration.GetCameras());
            // Pruning against an empty camera list removes every stored camera of the
            // installation.
            cameras.PruneCamerasFromDatabase((dynamic)Activator.CreateInstance(typeof(List<>).MakeGenericType(Module("Devices.Camera.Models.CameraModel"))));
            Assert.Empty(m_Configuration.GetCameras());

            var all = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(Module("Devices.Camera.Models.CameraModel")));
            foreach (string uuid in new[] { "uuid:1", "uuid:2", "uuid:3" }) all.Add(camera(uuid));
            // A detector with all three cameras offered to it, the first one already associated.
            dynamic association = Activator.CreateInstance(Module("Devices.Camera.ViewModels.DetectorCamerasAssociationViewModel"),
                Activator.CreateInstance(Module("Devices.Camera.Models.DetectorModel"), "0A0B0C", 3, "Hall", all[0], null, all), all);
            association.OnNavigatedTo(null);
            // One associated camera is valid and three are not. Unticking one leaves two, which is
            // valid again.
            Assert.True((bool)association.IsCamerasAssociationValid);
            foreach (dynamic each in all) each.IsChecked = true;
            Assert.False((bool)association.IsCamerasAssociationValid);
            ((dynamic)all[2]).IsChecked = false;
            Assert.True((bool)association.IsCamerasAssociationValid);
        }

        /// <summary>The catalog's SNC-STANDIN (high definition 720p; sixth generation Sony: stills at /oneshotimage2), as the
        /// researching screen makes it, in a list of its own.</summary>
        private IList CatalogCamera()
        {
            dynamic camera = Activator.CreateInstance(Module("Devices.Camera.Models.CameraModel"), "Door", "Sony", "SNC-STANDIN", "uuid:1",
                new PlugNetworkAddress("127.0.0.1"), 80, "/oneshotimage2", false, m_Configuration.InstallationConfiguration.Id);
            // The list is typed with the camera's runtime type, so dynamic dispatch can pass it to
            // the service as a list of that model.
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(camera.GetType()));
            list.Add(camera);
            return list;
        }

        [Fact]
        public void CameraIsConfiguredForUseWithItsCredentialsThenPreviewedByItsSecondChannelStillImage()
        {
            ConnectAndLoad();
            dynamic cameras = m_Program.Container.Resolve(Module("Services.Contract.ICameraCommunicationService"));
            IList list = CatalogCamera();
            dynamic camera = list[0];
            camera.Login = "admin"; camera.Password = "wrong";

            cameras.ConfigureCamerasForUse((dynamic)list);
            // With the wrong password, the camera is Unauthorized and its second-channel size
            // stays at "640,480".
            Assert.Equal("Unauthorized", camera.ConfigurationState.ToString());
            Assert.Equal("640,480", m_Program.Camera.Settings["ImageSize2"]);
            camera.Password = "admin";
            cameras.ConfigureCamerasForUse((dynamic)list);
            // The right credentials set the second channel to H264 at 320x240, with quality 5 and
            // 15 frames a second.
            Assert.Equal("H264 320,240 5 15", string.Join(" ", new[] { "ImageCodec2", "ImageSize2", "Quality2", "FrameRate2" }.Select(k => m_Program.Camera.Settings[k])));
            // Configured once the still image comes back at the asked size (320 x 240).
            Assert.True((bool)camera.IsConfigurated);

            // The preview, navigated to as the cameras screen does.
            dynamic preview = m_Program.Container.Resolve(Module("Devices.Camera.ViewModels.CameraPreviewViewModel"));
            // The preview takes its address, still-image path and credentials from the navigation
            // query.
            preview.OnNavigatedTo(new NavigationContext(null, new Uri("CameraPreviewView?cameraipaddress=127.0.0.1&camerastillimageurl=/oneshotimage2&cameralogin=admin&camerapassword=admin", UriKind.Relative)));
            TestDialogs.Wait(() => preview.StreamImageSource != null);
            // Cleanup runs before the stream is read, and the image must already be held by then.
            preview.Cleanup();
            using (var image = System.Drawing.Image.FromStream((Stream)preview.StreamImageSource.StreamSource))
                Assert.Equal(new System.Drawing.Size(320, 240), image.Size);
        }

        [Fact]
        public void CameraIsConfiguredForUseInHighDefinitionWhenTheInstallationsTransmittorPlugUsesIt()
        {
            LearnAKeypadAndATransmittor();
            // The transmittor's plug with its cameras in high definition.
            SetZone("DD0001", TypeMemoryArea.UserParametersPlug, 3, 1024, z => z[387] = (byte)AlarmSystemFunctionState.Active);
            ConnectAndLoad();
            // The transmittor loaded as its row does, then its screen makes its plug the installation's remote serial number.
            AlarmSystemLearnedDeviceBo transmittor = m_Configuration.CurrentAlarmSystem.TransmittorDevices.Single();
            m_Configuration.LoadDevice(transmittor.InovaId, transmittor.RefCode, transmittor.DeviceIndex, TypeDevice.TT);
            m_Configuration.SetRemoteSerialNumber(m_Configuration.GetDevice(transmittor.InovaId, TypeDevice.TT));
            dynamic cameras = m_Program.Container.Resolve(Module("Services.Contract.ICameraCommunicationService"));
            IList list = CatalogCamera();
            dynamic camera = list[0];
            camera.Login = "admin"; camera.Password = "admin";
            // The size is preset to 320x240 so that the change to 640x480 can be seen.
            m_Program.Camera.Settings["ImageSize2"] = "320,240";

            cameras.ConfigureCamerasForUse((dynamic)list);

            Assert.Equal("640,480", m_Program.Camera.Settings["ImageSize2"]);
            // Configured once the still image comes back at the asked size (640 x 480).
            Assert.Equal("Configurated", camera.ConfigurationState.ToString());
        }

        [Fact]
        public void DetectorSnapshotIsDownloadedAndShownWithTheLensBundlesOfItsLens()
        {
            byte[] video = Enumerable.Range(0, 200).Select(i => (byte)(i * 7)).ToArray();
            // The zone is 16 header bytes plus the 200 video bytes, which are copied from offset
            // 16.
            SetZone("0A0B0C", TypeMemoryArea.CarirSnapshot, 0, 16 + video.Length, z => video.CopyTo(z, 16));
            ConnectAndLoad();
            m_Configuration.IsCarirOutdoorVideoCodeSet = true;      // the panel's video code was given once
            dynamic snapshot = m_Program.Container.Resolve(Module("Services.Contract.ILaunchingViewSnapshotService"));

            snapshot.TestSystemModeAndDownloadWithLensesBundles("0A0B0C", CarirLensChoice.TwelveMeters);

            dynamic shown = m_Dialogs.Dialog("CarirViewSnapshotWithLensBundlesViewModel");
            shown.OnNavigatedTo(new NavigationContext(null, new Uri("CarirViewSnapshotWithLensBundlesView?addressinova=0A0B0C", UriKind.Relative)));
            // The twelve-meter lens choice shows two lens bundles.
            Assert.Equal(2, (int)shown.ConfiguratedLensBundles.Count);
            TestDialogs.Wait(() => shown.VideoFilePath != null);
            // The downloaded file must hold just the 200 video bytes, without the zone header.
            Assert.Equal(video, File.ReadAllBytes((string)shown.VideoFilePath));
        }
    }
}
