/*
 * Writes chosen installations and the rows that hang from them to an XML file, and writes them
 * back into the database through the data services. CreateDatabase gathers everything into one
 * catalog and serializes it. ReadDatabase is the shared first step of every reading method: it
 * deserializes the file and checks its base version against the database's.
 * ReadInstallationsFromFile lists what a file holds, and ImportInstallerProfile and
 * ImportInstallation then each reread the file to write one part of it back. Rows are linked by
 * parent ids, which are the original ids in the file and fresh ids on import, and data service
 * exceptions are wrapped into ImportExportDatabaseServiceException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;
using DeviceBos = Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    /// <summary>
    /// Exports installations (with their devices, memory areas, cameras, command channels and,
    /// on demand, their clients and the installer profile) to an import / export file, and imports
    /// them back from it. The file is the XML form of <see cref="DatabaseCatalogXmlDatabaseBo"/>;
    /// its parameterSoft holds the version of the database it comes from.
    /// </summary>
    public class ImportExportDatabaseService : IImportExportDatabaseService
    {
        #region Attributes

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");

        /// <summary>
        /// The nine data services are the only state of the class; the constructor sets each one
        /// and none is null afterwards, so the methods share nothing else between calls.
        /// </summary>
        private IParameterSoftService m_ParameterSoftService;
        private IInstallerService m_InstallerService;
        private IInstallationService m_InstallationService;
        private IClientService m_ClientService;
        private IInstallationRContactService m_InstallationRContactService;
        private IDeviceService m_DeviceService;
        private ICameraService m_CameraService;
        private ICommandChannelService m_CommandChannelService;
        private ICommandDeviceService m_CommandDeviceService;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the class <see cref="ImportExportDatabaseService"/>.
        /// </summary>
        public ImportExportDatabaseService(IParameterSoftService parameterSoftService, IInstallerService installerService, IInstallationService installationService, IClientService clientService, IInstallationRContactService installationRContactService, IDeviceService deviceService, ICameraService cameraService, ICommandChannelService commandChannelService, ICommandDeviceService commandDeviceService)
        {
            // CheckParameter returns its argument, so checking and assigning fit in one step; the
            // first null service throws ArgumentNullException and the services after it are never
            // checked.
            m_ParameterSoftService = CheckParameter(parameterSoftService, "parameterSoftService");
            m_InstallerService = CheckParameter(installerService, "installerService");
            m_InstallationService = CheckParameter(installationService, "installationService");
            m_ClientService = CheckParameter(clientService, "clientService");
            m_InstallationRContactService = CheckParameter(installationRContactService, "installationRContactService");
            m_DeviceService = CheckParameter(deviceService, "deviceService");
            m_CameraService = CheckParameter(cameraService, "cameraService");
            m_CommandChannelService = CheckParameter(commandChannelService, "commandChannelService");
            m_CommandDeviceService = CheckParameter(commandDeviceService, "commandDeviceService");
        }

        #endregion

        #region IImportExportDatabaseService Members

        /// <summary>
        /// Creates the import / export file of the installations given.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="installationsToExport">The installations to export.</param>
        /// <param name="exportAssociatedClients">True to export the clients of the installations.</param>
        /// <param name="exportInstallerProfile">True to export the installer profile.</param>
        /// <exception cref="ArgumentNullException">A parameter is null</exception>
        /// <exception cref="ImportExportDatabaseServiceException">A data service exception occurs</exception>
        public void CreateDatabase(string fileName, IList<InstallationBo> installationsToExport, bool exportAssociatedClients, bool exportInstallerProfile)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - CreateDatabase called.");

            // Here CheckParameter is used only for its throw; its return value is discarded.
            CheckParameter(fileName, "fileName");
            CheckParameter(installationsToExport, "installationsToExport");

            DatabaseCatalogXmlDatabaseBo catalog = new DatabaseCatalogXmlDatabaseBo();
            // Everything is gathered before the file is opened, so a data service failure throws
            // before any file is created or truncated.
            try
            {
                // Only the first parameter row is exported; with none, catalog.parameterSoft stays
                // null and ReadDatabase will later reject the file as having no database version.
                ParameterSoftBo parameterSoft = m_ParameterSoftService.FindAll().FirstOrDefault();
                if (parameterSoft != null)
                {
                    catalog.parameterSoft = new ParameterSoftXmlDatabaseBo() { Id = parameterSoft.Id, IdSpecified = true, BaseVersion = parameterSoft.BaseVersion, CatalogVersion = parameterSoft.CatalogVersion };
                }

                // The installer profile is exported only on demand, and only the first installer
                // of the database.
                if (exportInstallerProfile)
                {
                    InstallerBo installer = m_InstallerService.FindAll().FirstOrDefault();
                    if (installer != null)
                    {
                        // ConvertToContactXml fills the fields shared with clients; the system
                        // number and password belong only to the installer, so they are set
                        // afterwards, and that password later becomes the file's protection in
                        // ReadInstallationsFromFile.
                        catalog.installer = ConvertToContactXml(installer);
                        catalog.installer.BralaraSystemNumber = installer.BralaraSystemNumber;
                        catalog.installer.Password = installer.Password;
                    }
                }

                // Rows of all installations go into flat lists, each row naming its parent by id
                // (InstallationId, DeviceId or CommandChannelId); import finds the rows of one
                // installation through these ids.
                List<DeviceXmlDatabaseBo> devices = new List<DeviceXmlDatabaseBo>();
                List<MemoryAreaXmlDatabaseBo> memoryAreas = new List<MemoryAreaXmlDatabaseBo>();
                List<CameraXmlDatabaseBo> cameras = new List<CameraXmlDatabaseBo>();
                List<CommandChannelXmlDatabaseBo> commandChannels = new List<CommandChannelXmlDatabaseBo>();
                List<CommandDeviceXmlDatabaseBo> commandDevices = new List<CommandDeviceXmlDatabaseBo>();

                foreach (InstallationBo installation in installationsToExport)
                {
                    // A null result from a FindBy call is treated as no rows, here and in the
                    // loops below.
                    foreach (DeviceBo device in m_DeviceService.FindByInstallationId(installation.Id) ?? new List<DeviceBo>())
                    {
                        // The nullable guarantee date is split into a value and a Specified flag:
                        // a null date gives the default DateTime with DateGaranteeSpecified false,
                        // which ConvertToDeviceBo turns back into null.
                        devices.Add(new DeviceXmlDatabaseBo() { Id = device.Id, IdSpecified = true, InstallationId = installation.Id, Type = (byte)device.Type, Name = device.Name, AddressInova = device.AddressInova, Description = device.Description, SerialNumber = device.SerialNumber, SoftVersion = device.SoftVersion, StackRadioVersion = device.StackRadioVersion, DateLastLogin = device.DateLastLogin, DateGarantee = device.DateGarantee.GetValueOrDefault(), DateGaranteeSpecified = device.DateGarantee.HasValue, GaranteeDeclared = device.GaranteeDeclared, RefCom = device.RefCom, RefCode = device.RefCode });

                        if (device.MemoryBlocks != null)
                        {
                            // Null entries of MemoryBlocks are skipped; each area keeps its own id
                            // and is tied to the device by DeviceId.
                            foreach (MemoryAreaBo memoryArea in device.MemoryBlocks.Values.Where(m => m != null))
                            {
                                memoryAreas.Add(new MemoryAreaXmlDatabaseBo() { Id = memoryArea.Id, IdSpecified = true, DeviceId = device.Id, Type = (byte)memoryArea.Header.Type, ReadWrite = memoryArea.Header.ReadWrite, Structure = memoryArea.Header.Structure, Version = memoryArea.Header.Version, Descriptor = memoryArea.Header.Descriptor, Content = memoryArea.Content, DateLastLogin = memoryArea.DateLastLogin });
                            }
                        }
                    }

                    foreach (CameraBo camera in m_CameraService.FindByInstallationId(installation.Id) ?? new List<CameraBo>())
                    {
                        cameras.Add(new CameraXmlDatabaseBo() { Id = camera.Id, IdSpecified = true, InstallationId = installation.Id, Name = camera.Name, Login = camera.Login, Password = camera.Password, Manufacturer = camera.Manufacturer, Reference = camera.Reference, Uuid = camera.Uuid, IpAddress = camera.IpAddress, RemotePort = camera.RemotePort, StillImageUrl = camera.StillImageUrl, StillImageStreamingType = camera.StillImageStreamingType, HighDefinitionStreamingUrl = camera.HighDefinitionStreamingUrl, HighDefinitionStreamingType = camera.HighDefinitionStreamingType, LowDefinitionStreamingUrl = camera.LowDefinitionStreamingUrl, LowDefinitionStreamingType = camera.LowDefinitionStreamingType, Snapshot = camera.Snapshot, ImageSettings = camera.ImageSettings });
                    }

                    foreach (CommandChannelBo commandChannel in m_CommandChannelService.FindByInstallationId(installation.Id) ?? new List<CommandChannelBo>())
                    {
                        // The enum values of the channel are stored as bytes and cast back to
                        // their enums on import.
                        commandChannels.Add(new CommandChannelXmlDatabaseBo() { Id = commandChannel.Id, IdSpecified = true, InstallationId = installation.Id, TypeCommandDevice = (byte)commandChannel.TypeCommandDevice, TypeCommandChannel = (byte)commandChannel.TypeCommandChannel, Name = commandChannel.Name, DateLastLogin = commandChannel.DateLastLogin });

                        // Command devices are found by their channel's id, not by installation, so
                        // they are exported only through their channel.
                        foreach (CommandDeviceBo commandDevice in m_CommandDeviceService.FindByCommandChannelId(commandChannel.Id) ?? new List<CommandDeviceBo>())
                        {
                            commandDevices.Add(new CommandDeviceXmlDatabaseBo() { Id = commandDevice.Id, IdSpecified = true, CommandChannelId = commandChannel.Id, TypeCommandGroup = (byte)commandDevice.TypeCommandGroup, Name = commandDevice.Name, DateLastLogin = commandDevice.DateLastLogin });
                        }
                    }
                }

                // The installations are converted after their rows; the array keeps the order of
                // installationsToExport.
                catalog.installations = installationsToExport.Select(ConvertToInstallationXml).ToArray();
                catalog.devices = devices.ToArray();
                catalog.memoryAreas = memoryAreas.ToArray();
                catalog.cameras = cameras.ToArray();
                catalog.commandChannels = commandChannels.ToArray();
                catalog.commandDevices = commandDevices.ToArray();

                if (exportAssociatedClients)
                {
                    // The client links of all exported installations are fetched in one call.
                    // Clients are fetched only when there are links, and Distinct drops repeated
                    // contact ids, so two installations that share one client give two links but a
                    // single client entry.
                    IList<InstallationRContactBo> links = m_InstallationRContactService.FindByInstallationIds(installationsToExport.Select(i => i.Id).ToList()) ?? new List<InstallationRContactBo>();
                    IList<ClientBo> clients = links.Any() ? m_ClientService.FindByIds(links.Select(l => l.ContactId).Distinct().ToList()) ?? new List<ClientBo>() : new List<ClientBo>();

                    catalog.installationRContacts = links.Select(l => new InstallationRContactXmlDatabaseBo() { Id = l.Id, IdSpecified = true, InstallationId = l.InstallationId, ContactId = l.ContactId }).ToArray();
                    // Clients go through ConvertToContactXml alone, so they carry no system number
                    // or password.
                    catalog.clients = clients.Select(c => ConvertToContactXml(c)).ToArray();
                }
            }
            catch (Exception exception) when (IsDataServiceException(exception))
            {
                // Only exceptions that IsDataServiceException recognises get here; any other
                // exception leaves the method unwrapped. The message names the concrete exception
                // type.
                string message = this.GetType().Name + " - Method CreateDatabase - A " + exception.GetType().Name + " occurs.";
                m_Logger.Error(message);
                throw new ImportExportDatabaseServiceException(message, exception);
            }

            // FileMode.Create replaces any file of that name; errors opening or writing the file
            // are not wrapped.
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(DatabaseCatalogXmlDatabaseBo)).Serialize(stream, catalog);
            }

            // catalog.installations is always set inside the try, so Length is safe to read here.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - CreateDatabase exported " + catalog.installations.Length + " installations.");
        }

        /// <summary>
        /// Reads the installer profile and the installations (with their first client) of an
        /// import / export file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns>The content of the file. Its protection is the password of the installer profile.</returns>
        /// <exception cref="DatabaseNotValidException">The file is not an import / export file</exception>
        /// <exception cref="DatabaseTooRecentException">The file comes from a more recent database</exception>
        public ImportInstallationsFileInformationBo ReadInstallationsFromFile(string fileName)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - ReadInstallationsFromFile called.");

            // ReadDatabase throws DatabaseNotValidException or DatabaseTooRecentException before
            // anything is read from the catalog.
            DatabaseCatalogXmlDatabaseBo catalog = ReadDatabase(fileName);

            IList<InstallationClientBo> installations = new List<InstallationClientBo>();
            // ReadDatabase has already rejected a catalog with null installations, so this loop
            // needs no null check.
            foreach (InstallationXmlDatabaseBo installation in catalog.installations)
            {
                // Only the first link of each installation is used, so an installation with
                // several clients is listed with one of them; arrays missing from the file count
                // as empty.
                InstallationRContactXmlDatabaseBo link = (catalog.installationRContacts ?? new InstallationRContactXmlDatabaseBo[0]).FirstOrDefault(l => l.InstallationId == installation.Id);
                // A link whose contact is not among the file's clients gives a null client, the
                // same as having no link.
                ContactXmlDatabaseBo client = link != null ? (catalog.clients ?? new ContactXmlDatabaseBo[0]).FirstOrDefault(c => c.Id == link.ContactId) : null;

                // The client keeps its file id; ImportInstallation copies it under a new id before
                // storing it.
                installations.Add(new InstallationClientBo(ConvertToInstallationBo(installation), client != null ? ConvertToClientBo(client, client.Id) : null));
            }

            // The installer keeps its file id; ImportInstallerProfile decides which id ends up in
            // the database.
            InstallerBo installer = catalog.installer != null ? ConvertToInstallerBo(catalog.installer, catalog.installer.Id) : null;

            // The protection is the installer's password, or an empty string when the file has no
            // installer or the installer has no password.
            return new ImportInstallationsFileInformationBo(installer, installations, fileName, installer != null && installer.Password != null ? installer.Password : string.Empty);
        }

        /// <summary>
        /// Imports the installer profile of an import / export file in place of the installer
        /// profile of the database.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="installer">The installer profile read from the file.</param>
        /// <exception cref="DatabaseNotValidException">The file is not an import / export file</exception>
        /// <exception cref="DatabaseTooRecentException">The file comes from a more recent database</exception>
        /// <exception cref="ImportExportDatabaseServiceException">An installer service exception occurs</exception>
        public void ImportInstallerProfile(string fileName, InstallerBo installer)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - ImportInstallerProfile called.");

            CheckParameter(installer, "installer");
            // The catalog is discarded: the file is read only to validate it and its version
            // before the database is touched, and the profile itself comes from the caller.
            ReadDatabase(fileName);

            try
            {
                // Only the first installer of the database is replaced; it keeps its id, so
                // anything that refers to that id stays linked. With no installer, the imported
                // one is added under its own id.
                InstallerBo currentInstaller = m_InstallerService.FindAll().FirstOrDefault();
                if (currentInstaller != null)
                {
                    // Every field comes from the imported profile except the id, which is the
                    // current installer's.
                    m_InstallerService.Set(new InstallerBo(currentInstaller.Id, installer.Company, installer.LastName, installer.FirstName, installer.Phone, installer.Email, installer.Address, installer.ImageContact, installer.BralaraSystemNumber, installer.Civility, installer.MobilePhone, installer.Fax, installer.AddressComplement, installer.PostalCode, installer.City, installer.Country, installer.ContactNumber, installer.Password, installer.DateLastEdition));
                }
                else
                {
                    m_InstallerService.Add(installer);
                }
            }
            catch (InstallerServiceException installerex)
            {
                string message = this.GetType().Name + " - Method ImportInstallerProfile - An installer service exception occurs.";
                m_Logger.Error(message);
                throw new ImportExportDatabaseServiceException(message, installerex);
            }
        }

        /// <summary>
        /// Imports an installation of an import / export file, with its devices, memory areas,
        /// cameras and command channels. The installation it replaces, if any, is removed first;
        /// the installation gets the client of the file, or keeps the client of the installation
        /// replaced.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="installationInformation">The installation to import.</param>
        /// <exception cref="DatabaseNotValidException">The file is not an import / export file or does not hold the installation</exception>
        /// <exception cref="DatabaseTooRecentException">The file comes from a more recent database</exception>
        /// <exception cref="ImportExportDatabaseServiceException">A data service exception occurs</exception>
        public void ImportInstallation(string fileName, ImportInstallationInformationBo installationInformation)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - ImportInstallation called.");

            CheckParameter(installationInformation, "installationInformation");
            DatabaseCatalogXmlDatabaseBo catalog = ReadDatabase(fileName);

            InstallationBo installation = installationInformation.NewInstallationClient.Installation;
            // The installation is looked up in the file by the id of the installation the caller
            // passes; an id the file does not hold throws DatabaseNotValidException with no inner
            // exception.
            InstallationXmlDatabaseBo installationXml = catalog.installations.FirstOrDefault(i => i.Id == installation.Id);
            if (installationXml == null)
            {
                string message = this.GetType().Name + " - Method ImportInstallation - The file does not hold the installation " + installation.Id + ".";
                m_Logger.Error(message);
                throw new DatabaseNotValidException(message, null);
            }

            // This flag records whether the new installation reached the database, which decides
            // whether the catch must remove it.
            bool installationAdded = false;
            try
            {
                // The replaced installation is removed first; if a later step fails, only the new
                // installation is removed, so the replaced one stays gone.
                if (installationInformation.OldInstallationClient != null && installationInformation.OldInstallationClient.Installation != null)
                {
                    m_InstallationService.Remove(installationInformation.OldInstallationClient.Installation);
                }

                // The rows of the installation get new ids, the installation keeps its own.
                IDictionary<Guid, Guid> deviceIds = new Dictionary<Guid, Guid>();
                // New device ids are made before the installation is added, because the
                // installation's DeviceId must already point to the new id. For example, a file
                // device A referenced by the installation gets a new id B; the installation is
                // stored with DeviceId B and the device is then added as B.
                foreach (DeviceXmlDatabaseBo device in (catalog.devices ?? new DeviceXmlDatabaseBo[0]).Where(d => d.InstallationId == installationXml.Id))
                {
                    deviceIds.Add(device.Id, Guid.NewGuid());
                }
                // A DeviceId that matches no device of this installation in the file is kept
                // unchanged.
                if (installation.DeviceId.HasValue && deviceIds.ContainsKey(installation.DeviceId.Value))
                {
                    installation.DeviceId = deviceIds[installation.DeviceId.Value];
                }

                // The installation keeps the id it has in the file; from here on, a failure
                // triggers the removal in the catch.
                m_InstallationService.Add(installation);
                installationAdded = true;

                // This loop selects by membership in deviceIds, so it visits the same devices as
                // the loop that built the map.
                foreach (DeviceXmlDatabaseBo device in (catalog.devices ?? new DeviceXmlDatabaseBo[0]).Where(d => deviceIds.ContainsKey(d.Id)))
                {
                    Guid deviceId = deviceIds[device.Id];
                    // Each memory area gets a new id and the device's new id. The dictionary is
                    // keyed by Header.Type, so two areas of one device with the same type make
                    // ToDictionary throw ArgumentException.
                    IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas = (catalog.memoryAreas ?? new MemoryAreaXmlDatabaseBo[0]).Where(m => m.DeviceId == device.Id)
                        .Select(m => new MemoryAreaBo(Guid.NewGuid(), deviceId, m.DateLastLogin, m.Content, false))
                        .ToDictionary(m => m.Header.Type);

                    // ConvertToDeviceBo returns null for an unknown type; such a device is skipped
                    // with a log line only, and the memory areas built for it are dropped.
                    DeviceBo deviceBo = ConvertToDeviceBo(device, deviceId, installation.Id, memoryAreas);
                    if (deviceBo != null)
                    {
                        m_DeviceService.AddFromImport(deviceBo);
                    }
                }

                // Cameras are matched by the installation's file id and stored under a new id;
                // installation.Id equals installationXml.Id because of the lookup above.
                foreach (CameraXmlDatabaseBo camera in (catalog.cameras ?? new CameraXmlDatabaseBo[0]).Where(c => c.InstallationId == installationXml.Id))
                {
                    m_CameraService.Add(new CameraBo(Guid.NewGuid(), installation.Id, camera.Name, camera.Login, camera.Password, camera.Manufacturer, camera.Reference, camera.Uuid, camera.IpAddress, camera.RemotePort, camera.StillImageUrl, camera.StillImageStreamingType, camera.HighDefinitionStreamingUrl, camera.HighDefinitionStreamingType, camera.LowDefinitionStreamingUrl, camera.LowDefinitionStreamingType, camera.Snapshot, camera.ImageSettings));
                }

                foreach (CommandChannelXmlDatabaseBo commandChannel in (catalog.commandChannels ?? new CommandChannelXmlDatabaseBo[0]).Where(c => c.InstallationId == installationXml.Id))
                {
                    // The new channel id is made before the channel is added so that its command
                    // devices can be stored under it.
                    Guid commandChannelId = Guid.NewGuid();
                    m_CommandChannelService.AddFromImport(new CommandChannelBo(commandChannelId, installation.Id, (TypeCommandDevice)commandChannel.TypeCommandDevice, (TypeCommandChannel)commandChannel.TypeCommandChannel, commandChannel.Name, commandChannel.DateLastLogin));

                    // Command devices are matched by the channel's file id and linked to
                    // commandChannelId, the channel's new id.
                    foreach (CommandDeviceXmlDatabaseBo commandDevice in (catalog.commandDevices ?? new CommandDeviceXmlDatabaseBo[0]).Where(c => c.CommandChannelId == commandChannel.Id))
                    {
                        m_CommandDeviceService.AddFromImport(new CommandDeviceBo(Guid.NewGuid(), commandChannelId, (TypeCommandGroup)commandDevice.TypeCommandGroup, commandDevice.Name, commandDevice.DateLastLogin));
                    }
                }

                // The client is chosen in three cases. With AssociateNewClient and a client from
                // the file, a copy of that client is linked. Without AssociateNewClient, the
                // replaced installation's client is linked again by its existing id. In any other
                // case, for example AssociateNewClient with no client in the file, no client is
                // linked.
                ClientBo newClient = installationInformation.NewInstallationClient.Client;
                ClientBo oldClient = installationInformation.OldInstallationClient != null ? installationInformation.OldInstallationClient.Client : null;
                if (installationInformation.AssociateNewClient && newClient != null)
                {
                    // The client is copied under a new id, so the id it had in the file is never
                    // stored in the database.
                    m_InstallationRContactService.Add(new ClientBo(Guid.NewGuid(), newClient.Company, newClient.LastName, newClient.FirstName, newClient.Phone, newClient.Email, newClient.Address, newClient.ImageContact, newClient.Civility, newClient.MobilePhone, newClient.Fax, newClient.AddressComplement, newClient.PostalCode, newClient.City, newClient.Country, newClient.ContactNumber, newClient.DateLastEdition), installation.Id);
                }
                else if (!installationInformation.AssociateNewClient && oldClient != null)
                {
                    m_InstallationRContactService.Add(new InstallationRContactBo(Guid.NewGuid(), installation.Id, oldClient.Id));
                }
            }
            catch (Exception exception) when (IsDataServiceException(exception))
            {
                // The message names the concrete data service exception caught.
                string message = this.GetType().Name + " - Method ImportInstallation - A " + exception.GetType().Name + " occurs.";
                m_Logger.Error(message);

                // An installation partly imported is removed with its rows.
                if (installationAdded)
                {
                    // A failure of this removal is only logged, so the exception that caused the
                    // rollback is the one the caller receives.
                    try
                    {
                        m_InstallationService.Remove(installation);
                    }
                    catch (InstallationServiceException removeex)
                    {
                        m_Logger.Error(this.GetType().Name + " - Method ImportInstallation - The installation partly imported could not be removed.", removeex);
                    }
                }
                throw new ImportExportDatabaseServiceException(message, exception);
            }

            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - ImportInstallation imported the installation " + installation.Id + ".");
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Reads an import / export file and checks that it comes from a database of this
        /// version or older.
        /// </summary>
        private DatabaseCatalogXmlDatabaseBo ReadDatabase(string fileName)
        {
            // Every reading method passes through here, so a null fileName throws
            // ArgumentNullException before the file is opened.
            CheckParameter(fileName, "fileName");

            DatabaseCatalogXmlDatabaseBo catalog;
            try
            {
                // FileMode.Open makes a missing file throw FileNotFoundException, and that
                // exception is not wrapped.
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    // A null result from the cast is caught by the check below.
                    catalog = new XmlSerializer(typeof(DatabaseCatalogXmlDatabaseBo)).Deserialize(stream) as DatabaseCatalogXmlDatabaseBo;
                }
            }
            catch (InvalidOperationException invalidex)
            {
                // XmlSerializer reports a file that is not XML, or not an import / export file,
                // this way.
                string message = this.GetType().Name + " - Method ReadDatabase - The file is not an import / export file: " + invalidex.Message;
                m_Logger.Error(message);
                throw new DatabaseNotValidException(message, invalidex);
            }

            Version fileVersion;
            // Version.TryParse needs at least a major and a minor part: for example, "2.1" parses,
            // while "2" fails and the file is rejected. A file without installations or without
            // parameterSoft is rejected the same way.
            if (catalog == null || catalog.installations == null || catalog.parameterSoft == null || !Version.TryParse(catalog.parameterSoft.BaseVersion, out fileVersion))
            {
                string message = this.GetType().Name + " - Method ReadDatabase - The file has no installations or no database version.";
                m_Logger.Error(message);
                throw new DatabaseNotValidException(message, null);
            }

            ParameterSoftBo parameterSoft;
            try
            {
                // As in CreateDatabase, only the first parameter row of the database is used.
                parameterSoft = m_ParameterSoftService.FindAll().FirstOrDefault();
            }
            catch (ParameterSoftServiceException parameterex)
            {
                string message = this.GetType().Name + " - Method ReadDatabase - A parameter soft service exception occurs.";
                m_Logger.Error(message);
                throw new ImportExportDatabaseServiceException(message, parameterex);
            }

            Version databaseVersion;
            // The file is rejected only when both versions parse and the file's is strictly
            // greater. File 2.3 against database 2.2 throws, while 2.2 against 2.2 passes. Parts
            // are compared one by one and an absent part ranks lowest, so "2.1.0" counts as more
            // recent than "2.1". With no parameter row, or a database version that does not parse,
            // any file passes.
            if (parameterSoft != null && Version.TryParse(parameterSoft.BaseVersion, out databaseVersion) && fileVersion > databaseVersion)
            {
                string message = this.GetType().Name + " - Method ReadDatabase - The file comes from the database version " + fileVersion + ", more recent than " + databaseVersion + ".";
                m_Logger.Error(message);
                throw new DatabaseTooRecentException(message, null);
            }

            return catalog;
        }

        /// <summary>
        /// Each nullable field is written as a value plus a Specified flag; an absent value is
        /// stored as its default with the flag false.
        /// </summary>
        private static InstallationXmlDatabaseBo ConvertToInstallationXml(InstallationBo installation)
        {
            return new InstallationXmlDatabaseBo()
            {
                Id = installation.Id,
                IdSpecified = true,
                DeviceId = installation.DeviceId.GetValueOrDefault(),
                DeviceIdSpecified = installation.DeviceId.HasValue,
                Name = installation.Name,
                Description = installation.Description,
                LocalSerialNumber = installation.LocalSerialNumber,
                LocalCodeVideo = installation.LocalCodeVideo,
                RemoteSerialNumber = installation.RemoteSerialNumber,
                RemoteCodeVideo = installation.RemoteCodeVideo,
                AccessCode = installation.AccessCode,
                DisplayAccessCode = installation.DisplayAccessCode,
                DateLastConnection = installation.DateLastConnection.GetValueOrDefault(),
                DateLastConnectionSpecified = installation.DateLastConnection.HasValue,
                AccessType = installation.AccessType,
                DateReminder = installation.DateReminder.GetValueOrDefault(),
                DateReminderSpecified = installation.DateReminder.HasValue,
                ReminderNote = installation.ReminderNote
            };
        }

        private static InstallationBo ConvertToInstallationBo(InstallationXmlDatabaseBo installation)
        {
            // A Specified flag that is false turns the field back into null. Null serial numbers
            // become empty strings, while other null strings stay null.
            return new InstallationBo(installation.Id, installation.DeviceIdSpecified ? installation.DeviceId : (Guid?)null, installation.Name, installation.Description, installation.LocalSerialNumber ?? string.Empty, installation.LocalCodeVideo, installation.RemoteSerialNumber ?? string.Empty, installation.RemoteCodeVideo, installation.AccessCode, installation.DisplayAccessCode, installation.AccessType, installation.DateReminderSpecified ? installation.DateReminder : (DateTime?)null, installation.ReminderNote, installation.DateLastConnectionSpecified ? installation.DateLastConnection : (DateTime?)null);
        }

        /// <summary>
        /// Builds the contact shape shared by installers and clients; Civility is stored as a byte
        /// and cast back to ContactCivility on import.
        /// </summary>
        private static ContactXmlDatabaseBo ConvertToContactXml(ContactBo contact)
        {
            return new ContactXmlDatabaseBo()
            {
                Id = contact.Id,
                IdSpecified = true,
                Civility = (byte)contact.Civility,
                Company = contact.Company,
                LastName = contact.LastName,
                FirstName = contact.FirstName,
                Phone = contact.Phone,
                MobilePhone = contact.MobilePhone,
                Fax = contact.Fax,
                Email = contact.Email,
                Address = contact.Address,
                AddressComplement = contact.AddressComplement,
                PostalCode = contact.PostalCode,
                City = contact.City,
                Country = contact.Country,
                ContactNumber = contact.ContactNumber,
                ImageContact = contact.ImageContact,
                DateLastEdition = contact.DateLastEdition.GetValueOrDefault(),
                DateLastEditionSpecified = contact.DateLastEdition.HasValue
            };
        }

        /// <summary>
        /// The id is passed in separately from the contact so that callers can choose it.
        /// </summary>
        private static ClientBo ConvertToClientBo(ContactXmlDatabaseBo contact, Guid id)
        {
            return new ClientBo(id, contact.Company, contact.LastName, contact.FirstName, contact.Phone, contact.Email, contact.Address, contact.ImageContact, (ContactCivility)contact.Civility, contact.MobilePhone, contact.Fax, contact.AddressComplement, contact.PostalCode, contact.City, contact.Country, contact.ContactNumber, contact.DateLastEditionSpecified ? contact.DateLastEdition : (DateTime?)null);
        }

        /// <summary>
        /// Unlike clients, the installer also gets back its system number and password from the
        /// file.
        /// </summary>
        private static InstallerBo ConvertToInstallerBo(ContactXmlDatabaseBo contact, Guid id)
        {
            return new InstallerBo(id, contact.Company, contact.LastName, contact.FirstName, contact.Phone, contact.Email, contact.Address, contact.ImageContact, contact.BralaraSystemNumber, (ContactCivility)contact.Civility, contact.MobilePhone, contact.Fax, contact.AddressComplement, contact.PostalCode, contact.City, contact.Country, contact.ContactNumber, contact.Password, contact.DateLastEditionSpecified ? contact.DateLastEdition : (DateTime?)null);
        }

        /// <summary>
        /// Builds the device of its type, as the device service reads it from the database.
        /// </summary>
        private static DeviceBo ConvertToDeviceBo(DeviceXmlDatabaseBo device, Guid id, Guid installationId, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas)
        {
            DeviceBo deviceBo;
            // The stored byte is cast back to TypeDevice to pick the concrete device class. Only
            // the address, the last login date and the memory areas are passed, plus RefCode for
            // the alarm system; the other exported device fields are not read back here.
            switch ((TypeDevice)device.Type)
            {
                case TypeDevice.AlarmSystem:
                    deviceBo = new DeviceBos.AlarmSystemDeviceBo(id, installationId, device.AddressInova, device.DateLastLogin, memoryAreas, device.RefCode);
                    break;
                case TypeDevice.TT:
                    deviceBo = new DeviceBos.TransmittorDeviceBo(id, installationId, device.AddressInova, device.DateLastLogin, memoryAreas);
                    break;
                case TypeDevice.Alarm:
                    deviceBo = new DeviceBos.AlarmDeviceBo(id, installationId, device.AddressInova, device.DateLastLogin, memoryAreas);
                    break;
                case TypeDevice.Inorec:
                    deviceBo = new DeviceBos.InorecDeviceBo(id, installationId, device.AddressInova, device.DateLastLogin, memoryAreas);
                    break;
                case TypeDevice.Command:
                    deviceBo = new DeviceBos.CommandDeviceBo(id, installationId, device.AddressInova, device.DateLastLogin, memoryAreas);
                    break;
                case TypeDevice.Detector:
                    deviceBo = new DeviceBos.DetectorDeviceBo(id, installationId, device.AddressInova, device.DateLastLogin, memoryAreas);
                    break;
                case TypeDevice.Plug:
                    deviceBo = new DeviceBos.PlugDeviceBo(id, installationId, device.AddressInova, device.DateLastLogin, memoryAreas);
                    break;
                case TypeDevice.Relay:
                    deviceBo = new DeviceBos.RelayDeviceBo(id, installationId, device.AddressInova, device.DateLastLogin, memoryAreas);
                    break;
                case TypeDevice.InputCard:
                    deviceBo = new DeviceBos.InputCardDeviceBo(id, installationId, device.AddressInova, device.DateLastLogin, memoryAreas);
                    break;
                default:
                    // An unknown type is logged and gives null, which ImportInstallation takes as
                    // "skip this device".
                    m_Logger.Error("ImportExportDatabaseService - Method ConvertToDeviceBo - The device " + device.Id + " has the unknown type " + device.Type + ".");
                    return null;
            }
            // The guarantee fields are set after construction because the constructors do not take
            // them; a false DateGaranteeSpecified gives null.
            deviceBo.DateGarantee = device.DateGaranteeSpecified ? device.DateGarantee : (DateTime?)null;
            deviceBo.GaranteeDeclared = device.GaranteeDeclared;
            return deviceBo;
        }

        /// <summary>
        /// Tells an exception of the data services.
        /// </summary>
        private static bool IsDataServiceException(Exception exception)
        {
            // Lists the exception types that CreateDatabase and ImportInstallation wrap; any other
            // type, such as an ArgumentException or an IO or XML error, is not matched and passes
            // through unwrapped.
            return exception is InstallationServiceException || exception is ExistingLocalSerialNumberException
                || exception is ClientServiceException || exception is InstallerServiceException
                || exception is InstallationRContactServiceException || exception is DeviceServiceException
                || exception is MemoryAreaServiceException || exception is CameraServiceException
                || exception is CommandChannelServiceException || exception is CommandDeviceServiceException
                || exception is ParameterSoftServiceException;
        }

        /// <summary>
        /// Being generic, the method returns the argument with its own type so the constructor can
        /// assign it directly; the class constraint allows the null test.
        /// </summary>
        private T CheckParameter<T>(T parameter, string name) where T : class
        {
            if (parameter == null)
            {
                string message = this.GetType().Name + " - The parameter '" + name + "' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException(name, "The parameter '" + name + "' is null");
            }
            return parameter;
        }

        #endregion
    }
}
