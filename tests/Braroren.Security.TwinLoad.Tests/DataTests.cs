/*
 * Exercises the database layer through the data services and DAOs resolved from the shared
 * ProgramFixture, so every test in the class works against one database. Each test first stores
 * what it needs, using the NewInstallation and AddAlarmSystem helpers, and each installation gets
 * its own serial number so the tests do not collide. It then reads the data back or removes it,
 * and checks the results: searches by serial number, device areas, cascading deletes of devices,
 * areas, channels and client links, the separation of contact kinds, and the validation and
 * missing-record errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using AlarmSystemDeviceBo = Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device.AlarmSystemDeviceBo;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>Installations, devices, memory areas, contacts and command channels kept in the database
    /// through the data services (027) and DAOs (018) the program's container resolves.</summary>
    public class DataTests : IClassFixture<ProgramFixture>
    {
        /// <summary>
        /// Kept only to resolve the services that are not held in the fields below.
        /// </summary>
        private readonly ProgramFixture m_Program;
        private readonly IInstallationService m_Installations;
        private readonly IDeviceService m_Devices;

        public DataTests(ProgramFixture program)
        {
            m_Program = program;
            m_Installations = program.Resolve<IInstallationService>();
            m_Devices = program.Resolve<IDeviceService>();
        }

        /// <summary>
        /// Stores an installation named "Home " plus the serial number, with access code "1234".
        /// The serial number must be new, because Add throws ExistingLocalSerialNumberException for
        /// one already taken.
        /// </summary>
        private InstallationBo NewInstallation(string serial)
        {
            var installation = new InstallationBo("Home " + serial, serial, "1234", false);
            m_Installations.Add(installation);
            return installation;
        }

        private DeviceBo AddAlarmSystem(InstallationBo installation)
        {
            // Two areas are built from Raw.Area with their own descriptors and sizes of 128 and
            // 512 bytes, so the stored device can be checked for both areas and for their
            // contents.
            var areas = new Dictionary<TypeMemoryArea, MemoryAreaBo>
            {
                { TypeMemoryArea.UserParameters, new MemoryAreaBo(Raw.Area(TypeMemoryArea.UserParameters, 0x0103, 128)) },
                { TypeMemoryArea.AccessCodes, new MemoryAreaBo(Raw.Area(TypeMemoryArea.AccessCodes, 0x0105, 512)) }
            };
            // A marker byte at offset 40 lets the test compare the stored UserParameters content
            // with what was added.
            areas[TypeMemoryArea.UserParameters].Content[40] = 0x5A;
            // Guid.Empty is given as the id. The later device.Id == stored.Id check relies on the
            // id that device holds after Add.
            var device = new AlarmSystemDeviceBo(Guid.Empty, installation.Id, "12AB34", DateTime.Now, areas, "1001");
            m_Devices.Add(device);
            return device;
        }

        [Fact]
        public void InstallationWithItsDevicesAndAreasIsFoundBySerialNumberAndItsEnd()
        {
            // The second installation's serial number has the same characters in a different
            // order. Each search below must therefore return exactly one of the two.
            InstallationBo installation = NewInstallation("XXXXXXXX12AB34");
            NewInstallation("XXXXXXXX34AB12");
            DeviceBo device = AddAlarmSystem(installation);

            Assert.Equal(installation.Id, m_Installations.FindByLocalSerialNumbers(new[] { "XXXXXXXX12AB34" }).Single().Id);
            // "AB34" is the end of the first serial number only, because the second one ends in
            // "AB12". Single() fails if both match.
            Assert.Equal(installation.Id, m_Installations.FindByPartialLocalSerialNumbers(new[] { "AB34" }).Single().Id);
            Assert.Empty(m_Installations.FindByPartialLocalSerialNumbers(new[] { "12AB" }));  // the end of the number only

            DeviceBo stored = m_Devices.FindByInstallationId(installation.Id).Single();
            Assert.IsType<AlarmSystemDeviceBo>(stored);
            Assert.Equal(device.Id, stored.Id);
            Assert.Equal("12AB34", stored.AddressInova);
            // The coded reference is passed to the constructor as the string "1001" and read back
            // as the integer 1001.
            Assert.Equal(1001, stored.CodedReference);
            Assert.Equal(device.MemoryBlocks[TypeMemoryArea.UserParameters].Content, stored.MemoryBlocks[TypeMemoryArea.UserParameters].Content);
            // Only the two areas from AddAlarmSystem are stored.
            Assert.Equal(2, stored.MemoryBlocks.Count);
            Assert.Single(m_Devices.FindByInstallationIdAndTypeDevice(installation.Id, TypeDevice.AlarmSystem));
            Assert.Empty(m_Devices.FindByInstallationIdAndTypeDevice(installation.Id, TypeDevice.Detector));
        }

        [Fact]
        public void DeviceChangesAreSavedWithItsAreas()
        {
            InstallationBo installation = NewInstallation("XXXXXXXX0000S1");
            AddAlarmSystem(installation);
            // The device is read back from the database, so the change below is made on a stored
            // copy, not on the object that AddAlarmSystem returned.
            DeviceBo device = m_Devices.FindByInstallationId(installation.Id).Single();
            MemoryAreaBo changed = device.MemoryBlocks[TypeMemoryArea.UserParameters];
            changed.Content[41] = 0x77;
            var added = new MemoryAreaBo(Raw.Area(TypeMemoryArea.Status, 0x0101, 640));

            // Set receives the changed UserParameters area and a new Status area together. The
            // asserts check that the change was saved and that the new area was added.
            m_Devices.Set(device, new List<MemoryAreaBo> { changed, added });

            DeviceBo stored = m_Devices.FindByInstallationId(installation.Id).Single();
            Assert.Equal(0x77, stored.MemoryBlocks[TypeMemoryArea.UserParameters].Content[41]);
            Assert.Equal(640, stored.MemoryBlocks[TypeMemoryArea.Status].Content.Length);
            // There are three areas: the two from AddAlarmSystem plus the Status area added
            // through Set.
            Assert.Equal(3, m_Program.Resolve<IMemoryAreaService>().FindByDeviceId(device.Id).Count);
        }

        [Fact]
        public void DeletingAnInstallationRemovesItsDevicesAreasChannelsAndClientLinks()
        {
            InstallationBo installation = NewInstallation("XXXXXXXX0000D1");
            DeviceBo device = AddAlarmSystem(installation);
            // A channel, a command device and a client link are attached, so the delete below can
            // be checked to reach each of them.
            var channel = new CommandChannelBo(installation.Id, TypeCommandDevice.Relay, TypeCommandChannel.Relay1, "Gate", DateTime.Now);
            m_Program.Resolve<ICommandChannelService>().Add(channel);
            m_Program.Resolve<ICommandDeviceService>().Add(new CommandDeviceBo(channel.Id, TypeCommandGroup.Pulse, "Gate", DateTime.Now));
            var client = new ClientBo(null, "Martin", "Anne", null, null, null, null, ContactCivility.Mrs, null, null, null, null, null, null, null, null);
            var links = m_Program.Resolve<IInstallationRContactService>();
            links.Add(client, installation.Id);

            // Only the installation is removed. Every assertion below checks a record that hung
            // from it, except for the client itself.
            m_Installations.Remove(installation);

            Assert.Empty(m_Installations.FindByIds(new[] { installation.Id }));
            Assert.Empty(m_Devices.FindByInstallationId(installation.Id));
            Assert.Empty(m_Program.Resolve<IMemoryAreaService>().FindByDeviceId(device.Id));
            Assert.Empty(m_Program.Resolve<ICommandChannelService>().FindByInstallationId(installation.Id));
            Assert.Empty(m_Program.Resolve<ICommandDeviceService>().FindByCommandChannelId(channel.Id));
            Assert.Empty(links.FindByInstallationIds(new[] { installation.Id }));
            Assert.Single(m_Program.Resolve<IClientService>().FindByIds(new[] { client.Id }));  // the client stays
        }

        [Fact]
        public void ContactsOfEachKindAreKeptApart()
        {
            var clients = m_Program.Resolve<IClientService>();
            var installers = m_Program.Resolve<IInstallerService>();
            var operators = m_Program.Resolve<IMonitoringOperatorService>();
            var client = new ClientBo(null, "Client", null, null, null, null, null, ContactCivility.Mr, null, null, null, null, null, null, null, null);
            var installer = new InstallerBo("Alarms Ltd", "Installer", null, null, null, null, null, "BS-1", ContactCivility.Mr, null, null, null, null, null, null, null, "secret", null);
            var monitoring = new MonitoringOperatorBo("Watch", "Operator", null, null, null, null, null, "ATSE-1", ContactCivility.Mrs, null, null, null, null, null, null, null, null);
            clients.Add(client);
            installers.Add(installer);
            operators.Add(monitoring);

            // FindAll on clients must return neither the installer nor the monitoring operator,
            // even though all three are contacts.
            Assert.DoesNotContain(clients.FindAll(), c => c.Id == installer.Id || c.Id == monitoring.Id);
            Assert.Contains(clients.FindAll(), c => c.Id == client.Id);
            Assert.Equal("BS-1", installers.FindAll().Single(i => i.Id == installer.Id).BralaraSystemNumber);
            Assert.DoesNotContain(installers.FindAll(), i => i.Id == client.Id || i.Id == monitoring.Id);
            // Single() holds only while no other test in this class adds a monitoring operator to
            // the shared database.
            Assert.Equal("ATSE-1", operators.FindAll().Single().ATSENumber);
            Assert.Empty(operators.FindByIds(new[] { client.Id }));
        }

        [Fact]
        public void CommandChannelsAndTheirDevicesAreKeptRenamedAndRemoved()
        {
            var channels = m_Program.Resolve<ICommandChannelService>();
            var commandDevices = m_Program.Resolve<ICommandDeviceService>();
            InstallationBo installation = NewInstallation("XXXXXXXX0000K1");
            var relay = new CommandChannelBo(installation.Id, TypeCommandDevice.Relay, TypeCommandChannel.Relay2, "Gate", DateTime.Now);
            channels.Add(relay);
            channels.Add(new CommandChannelBo(installation.Id, TypeCommandDevice.CommandReceptor, TypeCommandChannel.Light, "Hall", DateTime.Now));
            var device = new CommandDeviceBo(relay.Id, TypeCommandGroup.OnOffTimer, "Gate", DateTime.Now);
            commandDevices.Add(device);

            // The name is changed on the object that was added and then saved with Set. The
            // channel type must survive the save.
            relay.Name = "Garage";
            channels.Set(relay);
            CommandChannelBo stored = channels.FindByInstallationIdAndTypeCommandDevice(installation.Id, TypeCommandDevice.Relay).Single();
            Assert.Equal("Garage", stored.Name);
            Assert.Equal(TypeCommandChannel.Relay2, stored.TypeCommandChannel);
            Assert.Equal(TypeCommandGroup.OnOffTimer, commandDevices.FindByCommandChannelId(relay.Id).Single().TypeCommandGroup);

            // Removing the channel must also remove its command device. The other channel of the
            // installation stays.
            channels.Remove(relay);
            Assert.Empty(commandDevices.FindByCommandChannelId(relay.Id));
            Assert.Equal("Hall", channels.FindByInstallationId(installation.Id).Single().Name);
        }

        [Fact]
        public void InstallationRulesRefuseBadValuesAndATakenSerialNumber()
        {
            // A six-digit code is accepted. Three digits, or any non-digit, are refused.
            Assert.True(m_Installations.IsValidAccessCode("123456"));
            Assert.False(m_Installations.IsValidAccessCode("123"));
            Assert.False(m_Installations.IsValidAccessCode("12a4"));

            InstallationBo first = NewInstallation("XXXXXXXX0000V1");
            // Adding the same serial number twice throws. A Set that moves a second installation
            // onto a taken serial number throws too.
            Assert.Throws<ExistingLocalSerialNumberException>(() => NewInstallation("XXXXXXXX0000V1"));
            InstallationBo second = NewInstallation("XXXXXXXX0000V2");
            second.LocalSerialNumber = first.LocalSerialNumber;
            Assert.Throws<ExistingLocalSerialNumberException>(() => m_Installations.Set(second));

            // A 101-character name makes Add throw an InstallationServiceException that wraps
            // another InstallationServiceException.
            var tooLong = new InstallationBo(new string('n', 101), "XXXXXXXX0000V3", "1234", false);
            Assert.IsType<InstallationServiceException>(Assert.Throws<InstallationServiceException>(() => m_Installations.Add(tooLong)).InnerException);
            Assert.Throws<InstallationServiceException>(() => m_Installations.Add(new InstallationBo("Home", "XXXXXXXX0000V4", "1234567", false)));
            // Neither refused installation may have been stored.
            Assert.Empty(m_Installations.FindByLocalSerialNumbers(new[] { "XXXXXXXX0000V3", "XXXXXXXX0000V4" }));

            var client = new ClientBo(null, null, null, null, null, null, null, ContactCivility.Mr, null, null, null, null, null, null, null, null);
            Assert.Throws<ClientServiceException>(() => m_Program.Resolve<IClientService>().Add(client));  // a last name is required
            // A channel name of 101 characters is refused, as the installation name is.
            var channel = new CommandChannelBo(first.Id, TypeCommandDevice.Relay, TypeCommandChannel.Relay1, new string('n', 101), DateTime.Now);
            Assert.Throws<CommandChannelServiceException>(() => m_Program.Resolve<ICommandChannelService>().Add(channel));
        }

        [Fact]
        public void MissingRecordsAreRefused()
        {
            var absent = new ClientBo(null, "Nobody", null, null, null, null, null, ContactCivility.Mr, null, null, null, null, null, null, null, null);
            // Set on records that were never added is refused by the client and installation
            // services.
            Assert.Throws<ClientServiceException>(() => m_Program.Resolve<IClientService>().Set(absent));
            Assert.Throws<InstallationServiceException>(() => m_Installations.Set(new InstallationBo("Home", "XXXXXXXX0000M1", "1234", false)));

            // The DAO is driven directly. Its Context must be opened before Update and Delete, and
            // the finally block closes it even when an assertion fails.
            var dao = m_Program.Resolve<IInstallationDAO>();
            var missing = new InstallationDO(Guid.NewGuid(), null, "Home", null, "XXXXXXXX0000M2", null, "XXXXXXXX0000M2", null, "1234", false, 0, null, null, null);
            dao.Context.Open();
            try
            {
                Assert.Throws<InstallationDAOException>(() => dao.Update(missing));
                Assert.Throws<InstallationDAOException>(() => dao.Delete(missing));
            }
            finally
            {
                dao.Context.Close();
            }
        }
    }
}
