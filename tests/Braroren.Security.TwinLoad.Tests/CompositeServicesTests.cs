/*
 * Tests the composite services, namely connection, configuration loading and database export and
 * import, resolved from the communication fixture's container. ConnectAndLoad opens a dongle
 * session for a new installation and loads its configuration, and afterwards the installation and
 * its device memory are found in the database. Dispose disconnects, removes all installations and
 * deletes the dongle state file, so each test starts from an empty database and the dongle's
 * defaults. The export test opens a second, empty ProgramFixture to import into, and afterwards
 * sets DataDirectory and TWINDONGLE_STATE back to this fixture's values.
 */
using System;
using System.IO;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>The composite services (007) the program's container resolves, over the dongle stand-in
    /// (its own state file, back to its defaults after each test) and a fresh database.</summary>
    public class CompositeServicesTests : IClassFixture<CommunicationFixture>, IDisposable
    {
        /// <summary>
        /// This serial is used by ConnectAndLoad and also by the export test, through that method.
        /// </summary>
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
        private AlarmSystemDevice103Bo ConnectAndLoad()
        {
            // The session must be open; a refused one adds no installation, as the theory below
            // checks.
            Assert.True(m_Connection.ConnectToNewInstallation(new InstallationBo("Home", SERIAL, "1234", true), CommunicationType.Dongle).IsOpen);
            m_Configuration.LoadConfiguration();
            // IsType both asserts the device model and returns the configuration already cast to
            // it.
            return Assert.IsType<AlarmSystemDevice103Bo>(m_Configuration.CurrentAlarmSystem);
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
            // The learning memory block is kept to compare its bytes after import.
            byte[] learning = m_Program.Resolve<IDeviceService>().FindByInstallationId(installation.Id).Single().MemoryBlocks[TypeMemoryArea.Learning].Content;

            // The file is written from every stored installation, here only the one loaded above.
            m_Program.Resolve<IImportExportDatabaseService>().CreateDatabase(file, m_Installations.FindAll(), true, true);

            // The second fixture is disposed at the end of the using block, after the finally
            // block has restored the settings.
            using (var empty = new ProgramFixture())
            {
                try
                {
                    var parameterSoft = new ParameterSoftBo("1.0.0.0", "13.13.0.0", string.Empty, string.Empty);
                    // Gives the empty database the same base version as the exporting one; the
                    // instance is kept so it can be changed below.
                    empty.Resolve<IParameterSoftService>().Add(parameterSoft);
                    var database = empty.Resolve<IImportExportDatabaseService>();
                    // The file is read first, and the installer profile and the installation are
                    // then imported from what was read.
                    ImportInstallationsFileInformationBo read = database.ReadInstallationsFromFile(file);
                    database.ImportInstallerProfile(file, read.InstallerProfile);
                    database.ImportInstallation(file, new ImportInstallationInformationBo(Assert.Single(read.Installations), true, null));

                    Assert.Equal("B42", empty.Resolve<IInstallerService>().FindAll().Single().BralaraSystemNumber);
                    InstallationBo imported = empty.Resolve<IInstallationService>().FindAll().Single();
                    // The installation keeps its id across the export and the import.
                    Assert.Equal(installation.Id, imported.Id);
                    Assert.Equal(learning, empty.Resolve<IDeviceService>().FindByInstallationId(imported.Id).Single().MemoryBlocks[TypeMemoryArea.Learning].Content);
                    Guid client = empty.Resolve<IInstallationRContactService>().FindByInstallationIds(new[] { imported.Id }).Single().ContactId;
                    Assert.Equal("Durand", empty.Resolve<IClientService>().FindByIds(new[] { client }).Single().LastName);
                    // Consulting the imported installation offline rebuilds the same configuration
                    // as the original without any session.
                    empty.Resolve<IConfigurationService>().ConsultConfiguration(imported);
                    Assert.Equal("12AB34", empty.Resolve<IConfigurationService>().CurrentAlarmSystem.AddressInova);

                    parameterSoft.BaseVersion = "0.9.0.0";
                    empty.Resolve<IParameterSoftService>().Set(parameterSoft);
                    Assert.Throws<DatabaseTooRecentException>(() => database.ReadInstallationsFromFile(file));
                    File.WriteAllText(file, "not an export file");
                    // Content that is not an export file is refused as invalid rather than read.
                    Assert.Throws<DatabaseNotValidException>(() => database.ReadInstallationsFromFile(file));
                }
                finally
                {
                    // These process-wide settings were changed for the second fixture and must
                    // point back to this fixture's folder and dongle state for the tests that
                    // follow.
                    AppDomain.CurrentDomain.SetData("DataDirectory", m_Program.DataDirectory);
                    Environment.SetEnvironmentVariable("TWINDONGLE_STATE", m_Program.DongleState);
                }
            }
        }

        [Theory]
        [InlineData("XXXXXXXX00AA00", CommunicationSessionCode.OutOfReach)]
        [InlineData("NOT-A-SERIAL", CommunicationSessionCode.InvalidSerialNumber)]
        public void RefusedSessionAddsNoInstallation(string serialNumber, CommunicationSessionCode code)
        {
            // The first serial is refused by the dongle as out of reach and the second as invalid.
            CommunicationSession session = m_Connection.ConnectToNewInstallation(new InstallationBo("Home", serialNumber, "1234", true), CommunicationType.Dongle);

            Assert.False(session.IsOpen);
            Assert.Equal(code, session.Code);
            // After the refusal the connection service stays disconnected and the database stays
            // empty.
            Assert.Equal(CommunicationState.Disconnected, m_Connection.State);
            Assert.Empty(m_Installations.FindAll());
        }
    }
}
