using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>[G] The composite services (007) the program's container resolves, over the dongle stand-in
    /// (its own state file, back to its defaults after each test) and a fresh database.</summary>
    public class CompositeServicesTests : IClassFixture<CommunicationFixture>, IDisposable
    {
        private const string SERIAL = "XXXXXXXX12AB34";
        private readonly CommunicationFixture m_Program;
        private readonly IConnectionService m_Connection;
        private readonly IConfigurationService m_Configuration;
        private readonly IInstallationService m_Installations;

        public CompositeServicesTests(CommunicationFixture program)
        {
            m_Program = program;
            m_Connection = program.Resolve<IConnectionService>();
            m_Configuration = program.Resolve<IConfigurationService>();
            m_Installations = program.Resolve<IInstallationService>();
        }

        public void Dispose()
        {
            m_Connection.Disconnect();
            foreach (InstallationBo installation in m_Installations.FindAll())
            {
                m_Installations.Remove(installation);
            }
            File.Delete(m_Program.DongleState);     // the stand-in makes its defaults again at the next call
        }

        /// <summary>A new installation connected through the dongle, its configuration loaded from the alarm system.</summary>
        private AlarmSystemDevice103Bo ConnectAndLoad(string serialNumber = SERIAL)
        {
            Assert.True(m_Connection.ConnectToNewInstallation(new InstallationBo("Home", serialNumber, "1234", true), CommunicationType.Dongle).IsOpen);
            m_Configuration.LoadConfiguration();
            return Assert.IsType<AlarmSystemDevice103Bo>(m_Configuration.CurrentAlarmSystem);
        }

        /// <summary>A value of the dongle stand-in's state file.</summary>
        private string State(string key)
        {
            return File.ReadAllLines(m_Program.DongleState).Single(l => l.StartsWith(key + "=")).Substring(key.Length + 1);
        }

        /// <summary>The bytes of a memory zone the dongle stand-in holds.</summary>
        private byte[] Zone(string address, int id)
        {
            string hex = State("zone." + address + "." + id);
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        /// <summary>Disconnects (the configuration is cleaned up), then consults the installation from the database.</summary>
        private void Consult()
        {
            m_Connection.Disconnect();
            Assert.Null(m_Configuration.CurrentAlarmSystem);
            m_Configuration.ConsultConfiguration(m_Installations.FindAll().Single());
        }

        [Fact]
        public void ConfigurationIsLoadedFromTheAlarmSystemThenConsultedOfflineAndConnectedAgain()
        {
            var installation = new InstallationBo("Home", SERIAL, "1234", true);
            Assert.Equal(CommunicationSessionCode.Success, m_Connection.ConnectToNewInstallation(installation, CommunicationType.Dongle).Code);
            Assert.Equal(CommunicationUserType.Installer, m_Connection.UserTypeConnected);
            Assert.Same(installation, m_Installations.CurrentInstallation);

            m_Configuration.LoadConfiguration();
            Assert.Equal("12AB34", m_Configuration.CurrentAlarmSystem.AddressInova);
            byte[] parameters = m_Configuration.CurrentAlarmSystem.MemoryBlocks[TypeMemoryArea.UserParameters].Content;

            Consult();
            Assert.Equal(parameters, m_Configuration.CurrentAlarmSystem.MemoryBlocks[TypeMemoryArea.UserParameters].Content);
            Assert.True(Assert.Single(m_Connection.Connect(m_Installations.FindAll().Single())).IsOpen);
        }

        [Fact]
        public void ParameterChangedIsSavedToTheAlarmSystemAndTheDatabase()
        {
            AlarmSystemDevice103Bo alarmSystem = ConnectAndLoad();
            alarmSystem.NameAlarmSystem = "Maison";
            Assert.True(m_Configuration.IsEdited);

            m_Configuration.SaveConfiguration();

            Assert.False(m_Configuration.IsEdited);
            Assert.Contains("Maison", Encoding.ASCII.GetString(Zone("12AB34", 33)));
            Consult();
            Assert.Equal("Maison", m_Configuration.CurrentAlarmSystem.NameAlarmSystem);
        }

        [Fact]
        public void AccessCodeChangedIsSavedAndTransferredCodesKeepTheirPlaces()
        {
            var alarmSystem = (IAlarmSystemDeviceBo)ConnectAndLoad();
            string master = alarmSystem.GetAccessCode(AccessCodeTypes.Master), monitoring = alarmSystem.GetAccessCode(AccessCodeTypes.MonitoringOperator);
            alarmSystem.SetAccessCode(AccessCodeTypes.Installer, "4321");

            m_Configuration.SaveConfiguration();

            byte[] saved = Zone("12AB34", 17);
            Assert.Contains("4321", Encoding.ASCII.GetString(saved));
            Assert.Equal(alarmSystem.MemoryBlocks[TypeMemoryArea.AccessCodes].Content, saved);

            // The stand-in holds one device: the panel's codes transferred onto itself must come back unchanged.
            var target = new List<Tuple<string, TypeDevice>> { Tuple.Create("12AB34", TypeDevice.AlarmSystem) };
            Assert.True(m_Program.Resolve<IAccessCodesService>().TransferAccessCodes("12AB34", TypeDevice.AlarmSystem, target));
            Assert.Equal(new[] { master, "4321", monitoring }, new[] { AccessCodeTypes.Master, AccessCodeTypes.Installer, AccessCodeTypes.MonitoringOperator }.Select(alarmSystem.GetAccessCode));
            Assert.Equal(saved, Zone("12AB34", 17));
            Assert.Throws<ArgumentException>(() => m_Program.Resolve<IAccessCodesService>().TransferAccessCodes("12AB34", TypeDevice.Detector, target));
        }

        [Fact]
        public void RunThenStopCommandsSetTheSystemMode()
        {
            ConnectAndLoad();
            var commands = m_Program.Resolve<ISystemCommandService>();

            Assert.Equal(ActionCommunicationStatus.Done, commands.LaunchRunCommand().Status);
            Assert.Equal("9FF", State("system.mode"));
            Assert.Equal(ActionCommunicationStatus.Done, commands.LaunchStopCommand().Status);
            Assert.Equal("900", State("system.mode"));
        }

        [Fact]
        public void TypicalConfigurationGoesToAnotherInstallationAndAnInvalidFileIsRefused()
        {
            var typical = m_Program.Resolve<IImportExportConfigurationService>();
            string file = Path.Combine(m_Program.DataDirectory, "typical.xml"), invalid = Path.Combine(m_Program.DataDirectory, "invalid.xml");
            AlarmSystemDevice103Bo first = ConnectAndLoad();
            first.StartingBlocking = AlarmSystemStartingBlocking.IfAnomaly;
            m_Configuration.SaveConfiguration();
            byte[] parameters = first.MemoryBlocks[TypeMemoryArea.UserParameters].Content;
            typical.CreateTypicalConfiguration("12AB34", TypeDevice.AlarmSystem, file, false);
            m_Connection.Disconnect();

            // A second alarm system, 56CD78: the stand-in's defaults moved to that address.
            File.Delete(m_Program.DongleState);
            m_Program.Dongle.HasDongleConnected();
            File.WriteAllText(m_Program.DongleState, File.ReadAllText(m_Program.DongleState).Replace("12AB34", "56CD78"));
            Assert.Equal(AlarmSystemStartingBlocking.Inactive, ConnectAndLoad("XXXXXXXX56CD78").StartingBlocking);

            typical.ImportTypicalConfiguration("56CD78", TypeDevice.AlarmSystem, file, false);

            var second = (AlarmSystemDevice103Bo)m_Configuration.CurrentAlarmSystem;
            Assert.Equal(AlarmSystemStartingBlocking.IfAnomaly, second.StartingBlocking);
            Assert.Equal("56CD78", second.AddressInova);
            Assert.Equal(parameters.Skip(16), Zone("56CD78", 4).Skip(16));
            File.WriteAllText(invalid, "<Device />");
            Assert.Throws<TypicalConfigurationNotValidException>(() => typical.ImportTypicalConfiguration("56CD78", TypeDevice.AlarmSystem, invalid, false));
        }

        [Fact]
        public void OnlineWarrantyFileListsTheDevicesLoaded()
        {
            AlarmSystemDevice103Bo alarmSystem = ConnectAndLoad();
            string file = Path.Combine(m_Program.DataDirectory, "warranty.xml");

            m_Program.Resolve<IOnlineWarrantyService>().ExportOnlineWarrantyFile(file);

            var device = System.Xml.Linq.XDocument.Load(file).Root.Descendants("Device").Single();
            Assert.Equal(m_Configuration.GetSerialNumberDisplayed(alarmSystem.SerialNumber), (string)device.Attribute("SerialNumber"));
            Assert.Equal(alarmSystem.RefCom, (string)device.Attribute("RefCom"));
        }

        [Fact]
        public void DatabaseIsExportedAndImportedIntoAnEmptyOneUnlessTooRecentOrInvalid()
        {
            string file = Path.Combine(m_Program.DataDirectory, "export.xml");
            m_Program.Resolve<IParameterSoftService>().Add(new ParameterSoftBo("1.0.0.0", "13.13.0.0", string.Empty, string.Empty));
            m_Program.Resolve<IInstallerService>().Add(new InstallerBo("Alarms & Co", "Martin", "Paul", "0102030405", "paul@example.org", "1 rue", null, "B42", ContactCivility.Mr, null, null, null, "75001", "Paris", "France", "7", "secret", null));
            ConnectAndLoad();
            m_Connection.Disconnect();
            InstallationBo installation = m_Installations.FindAll().Single();
            m_Program.Resolve<IInstallationRContactService>().Add(new ClientBo("", "Durand", "Anne", "0607", "anne@example.org", "2 rue", null, ContactCivility.Mrs, null, null, null, "69001", "Lyon", "France", "C1", null), installation.Id);
            byte[] learning = m_Program.Resolve<IDeviceService>().FindByInstallationId(installation.Id).Single().MemoryBlocks[TypeMemoryArea.Learning].Content;

            m_Program.Resolve<IImportExportDatabaseService>().CreateDatabase(file, m_Installations.FindAll(), true, true);

            using (var empty = new ProgramFixture())
            {
                try
                {
                    var parameterSoft = new ParameterSoftBo("1.0.0.0", "13.13.0.0", string.Empty, string.Empty);
                    empty.Resolve<IParameterSoftService>().Add(parameterSoft);
                    var database = empty.Resolve<IImportExportDatabaseService>();
                    ImportInstallationsFileInformationBo read = database.ReadInstallationsFromFile(file);
                    database.ImportInstallerProfile(file, read.InstallerProfile);
                    database.ImportInstallation(file, new ImportInstallationInformationBo(Assert.Single(read.Installations), true, null));

                    Assert.Equal("B42", empty.Resolve<IInstallerService>().FindAll().Single().BralaraSystemNumber);
                    InstallationBo imported = empty.Resolve<IInstallationService>().FindAll().Single();
                    Assert.Equal(installation.Id, imported.Id);
                    Assert.Equal(learning, empty.Resolve<IDeviceService>().FindByInstallationId(imported.Id).Single().MemoryBlocks[TypeMemoryArea.Learning].Content);
                    Guid client = empty.Resolve<IInstallationRContactService>().FindByInstallationIds(new[] { imported.Id }).Single().ContactId;
                    Assert.Equal("Durand", empty.Resolve<IClientService>().FindByIds(new[] { client }).Single().LastName);
                    empty.Resolve<IConfigurationService>().ConsultConfiguration(imported);
                    Assert.Equal("12AB34", empty.Resolve<IConfigurationService>().CurrentAlarmSystem.AddressInova);

                    parameterSoft.BaseVersion = "0.9.0.0";
                    empty.Resolve<IParameterSoftService>().Set(parameterSoft);
                    Assert.Throws<DatabaseTooRecentException>(() => database.ReadInstallationsFromFile(file));
                    File.WriteAllText(file, "not an export file");
                    Assert.Throws<DatabaseNotValidException>(() => database.ReadInstallationsFromFile(file));
                }
                finally
                {
                    AppDomain.CurrentDomain.SetData("DataDirectory", m_Program.DataDirectory);
                    Environment.SetEnvironmentVariable("TWINDONGLE_STATE", m_Program.DongleState);
                }
            }
        }

        [Theory]
        [InlineData(SERIAL, "9999", CommunicationSessionCode.IncorrectCode)]
        [InlineData("XXXXXXXX00AA00", "1234", CommunicationSessionCode.OutOfReach)]
        [InlineData("NOT-A-SERIAL", "1234", CommunicationSessionCode.InvalidSerialNumber)]
        public void RefusedSessionAddsNoInstallation(string serialNumber, string accessCode, CommunicationSessionCode code)
        {
            CommunicationSession session = m_Connection.ConnectToNewInstallation(new InstallationBo("Home", serialNumber, accessCode, true), CommunicationType.Dongle);

            Assert.False(session.IsOpen);
            Assert.Equal(code, session.Code);
            Assert.Equal(CommunicationState.Disconnected, m_Connection.State);
            Assert.Empty(m_Installations.FindAll());
        }

        [Fact]
        public void InstallationNeverLoadedHasNoCurrentAlarmSystem()
        {
            var installation = new InstallationBo("Home", SERIAL, "1234", true);
            m_Installations.Add(installation);

            Assert.Throws<NoCurrentAlarmSystemException>(() => m_Configuration.ConsultConfiguration(installation));
        }
    }
}
