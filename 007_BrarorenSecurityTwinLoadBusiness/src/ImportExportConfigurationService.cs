/*
 * Exports a device's selected memory areas to an XML typical-configuration file, imports such a
 * file back into a device, and restores a saved device's memory areas onto a current device.
 * Export fetches the device from the configuration service, picks the memory area types for its
 * device kind, hex-encodes each area and serializes the result with XmlSerializer. Import loads
 * the file, validates it against an embedded XSD and deserializes it. It then checks the
 * commercial reference, the descriptor, each area's descriptor and the area count against the
 * target device, and copies fields held by the device onto the imported areas. Import and
 * restoration both end in ApplyMemoryAreas, which writes contents into the device's memory blocks,
 * saves through the shared configuration service and then reloads it. Most methods log their call
 * at info level, and they log and then throw on invalid arguments.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportConfigurationService;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

    using log4net;

    using DeviceUtils = Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.DeviceUtils;

    #endregion

    /// <summary>
    /// Service Import/Export Configuration.
    /// </summary>
    public class ImportExportConfigurationService : IImportExportConfigurationService
    {
        #region Fields

        /// <summary>
        /// URI du fichier xsd de déclaration du format de fichier des configurations types.
        /// </summary>
        private const string XSD_TYPICAL_CONFIGURATION_URI = @"Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl.Validation.TypicalConfiguration.xsd";

        /// <summary>
        /// Le service de configuration.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Le logger de trace.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");
        /// <summary>
        /// Memory area types that are both compared and written during configuration restoration.
        /// CompareDevicesForConfigurationRestoration and RestoreConfiguration use this one list, so
        /// the check and the write always cover the same set. Unlike the typical-configuration
        /// path, the list includes the power supply, identification, protection, factory, hardware,
        /// installation and event log areas as well as the user parameters. Types that
        /// EnumHelperTypeMemoryArea marks as optional may be absent from both devices without
        /// failing the comparison.
        /// </summary>
        private static readonly IList<TypeMemoryArea> MEMORY_AREA_TYPES_FOR_CONFIGURATION_RESTORATION = 
            new List<TypeMemoryArea>() 
                {
                    TypeMemoryArea.MEMORY_AREA_TYPE_POWER_SUPPLY,
                    TypeMemoryArea.MEMORY_AREA_TYPE_DEVICE_IDENTIFICATION,
                    TypeMemoryArea.UserParameters,
                    TypeMemoryArea.MEMORY_AREA_TYPE_PARAMETERS_PROTECTIONS,
                    TypeMemoryArea.MEMORY_AREA_TYPE_FACTORY_PARAMETERS,
                    TypeMemoryArea.MEMORY_AREA_TYPE_HARDWARE_IDENTIFICATION,
                    TypeMemoryArea.MEMORY_AREA_TYPE_INSTALLATION_ID,
                    TypeMemoryArea.EventLog
                };

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the ImportExportConfigurationService class.
        /// </summary>
        /// <param name="configurationService">le service de configuration</param>
        public ImportExportConfigurationService(IConfigurationService configurationService)
        {
            // The service is required, because every export, import and apply step reads devices
            // from it or saves through it. A null is therefore logged and rejected here rather
            // than failing later as a NullReferenceException.
            if (configurationService == null)
            {
                string errorMessage = this.GetType().Name
                                      +
                                      " - Constructor 'ImportExportConfigurationService' - The parameter 'configurationService' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            this.m_ConfigurationService = configurationService;
        }

        #endregion

        #region Implementation of IImportExportConfigurationService

        /// <summary>
        /// Création d'une configuration type d'un appareil à partir de son adresse BusInova et de son type.
        /// Configuration écrite dans le fichier de nom fileName au format XML.
        /// </summary>
        /// <param name="addressInova">représente l'adresse BusInova de l'appareil</param>
        /// <param name="type">représente le type de l'appareil</param>
        /// <param name="fileName">le fichier cible</param>
        /// <param name="useSecondaryInformations">True pour utiliser les informations secondaires, False pour utiliser les
        /// informations premier niveau.</param>
        /// <exception cref="ArgumentNullException">Si un des paramètres est null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Si un des paramètres est hors limite.</exception>
        /// <exception cref="ArgumentException">Si un des paramètres est incorrect.</exception>
        public void CreateTypicalConfiguration(string addressInova, TypeDevice type, string fileName, bool useSecondaryInformations)
        {

            // Parameters are logged before they are validated. A null address or file name is
            // concatenated as an empty value, so it appears in the trace just before the error
            // that rejects it.
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name
                    + " - CreateTypicalConfiguration called with parameters[addressInova : " + addressInova + "] [type : " + type + "] [fileName : " + fileName + "].");
            }

            // The address and the file name are each rejected when null or when made only of
            // whitespace; Trim makes a value such as "   " count as empty. The device type is an
            // enum and is not checked here.
            if (addressInova == null)
            {
                string errorMessage = this.GetType().Name
                                      + " - Method CreateTypicalConfiguration - The parameter 'addressInova' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }

            if (addressInova.Trim() == string.Empty)
            {
                string errorMessage = this.GetType().Name
                                      + " - Method CreateTypicalConfiguration - The parameter 'addressInova' is empty.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
            }

            if (fileName == null)
            {
                string errorMessage = this.GetType().Name
                                      + " - Method CreateTypicalConfiguration - The parameter 'fileName' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("fileName", "The parameter 'fileName' is null");
            }

            if (fileName.Trim() == string.Empty)
            {
                string errorMessage = this.GetType().Name
                                      + " - Method CreateTypicalConfiguration - The parameter 'fileName' is empty.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentException("The parameter 'fileName' is empty", "fileName");
            }

            //Récupération de l'appareil correspondant.
            DeviceBo device = this.m_ConfigurationService.GetDevice(addressInova, type);

            // The type of the returned device is checked again against the requested one. When no
            // device is found or its type differs, the method returns without creating any file
            // and without raising an error.
            if (device != null && device.Type == type)
            {
                // The serializer is built for DeviceXmlTypicalConfigurationBo, the same root type
                // that DeserializeTypicalConfiguration reads back. The exported file therefore has
                // the shape the import deserializes, and the import also checks it against the
                // embedded XSD.
                XmlSerializer serializer = new XmlSerializer(typeof(DeviceXmlTypicalConfigurationBo));

                // Builds the object from the device's commercial reference, its descriptor and the
                // hex-encoded memory areas selected for its type. When useSecondaryInformations is
                // true and the device is a TT transmittor, the plug reference, the plug descriptor
                // and the plug user parameters are exported instead.
                var deviceXmlTypicalConfigurationBo = this.GetDeviceXmlTypicalConfigurationBo(device, useSecondaryInformations);

                // FileMode.Create truncates an existing file of the same name or creates a new
                // one. The using block releases the handle even if Serialize throws, and in that
                // case the file may hold partial output.
                using (Stream file = new FileStream(fileName, FileMode.Create))
                {
                    serializer.Serialize(file, deviceXmlTypicalConfigurationBo);
                    file.Close();
                }
            }
        }

        /// <summary>
        /// Importe une configuration type dans un appareil à partir de son adresse BusInova, de son type et du fichier
        /// source au format XML.
        /// </summary>
        /// <param name="addressInova">représente l'adresse BusInova de l'appareil</param>
        /// <param name="type">représente le type de l'appareil</param>
        /// <param name="fileName">le fichier source</param>
        /// <param name="useSecondaryInformations">True pour utiliser les informations secondaires, False pour utiliser les
        /// informations premier niveau.</param>
        /// <exception cref="TypicalConfigurationNotValidException">Si le fichier passé en paramètre n'est pas validé par le schéma de validation.</exception>
        /// <exception cref="ArgumentNullException">Si un des paramètres est null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Si un des paramètres est hors limite.</exception>
        /// <exception cref="ArgumentException">Si un des paramètres est incorrect.</exception>
        public void ImportTypicalConfiguration(string addressInova, TypeDevice type, string fileName, bool useSecondaryInformations)
        {
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name
                    + " - ImportTypicalConfiguration called with parameters[addressInova : " + addressInova + "] [type : " + type + "] [fileName : " + fileName + "].");
            }

            // Same argument rules as in CreateTypicalConfiguration. They run before the schema is
            // loaded or the file is opened, so a bad argument never touches the disk.
            if (addressInova == null)
            {
                string errorMessage = this.GetType().Name
                                      + " - Method ImportTypicalConfiguration - The parameter 'addressInova' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }

            if (addressInova.Trim() == string.Empty)
            {
                string errorMessage = this.GetType().Name
                                      + " - Method ImportTypicalConfiguration - The parameter 'addressInova' is empty.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
            }

            if (fileName == null)
            {
                string errorMessage = this.GetType().Name
                                      + " - Method ImportTypicalConfiguration - The parameter 'fileName' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("fileName", "The parameter 'fileName' is null");
            }

            if (fileName.Trim() == string.Empty)
            {
                string errorMessage = this.GetType().Name
                                      + " - Method ImportTypicalConfiguration - The parameter 'fileName' is empty.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentException("The parameter 'fileName' is empty", "fileName");
            }

            // The schema is loaded before the input file is read. A failure while reading the
            // embedded XSD therefore surfaces as ImportExportConfigurationServiceException before
            // the user's file is opened.
            var schema = this.LoadXsdFile();

            XDocument document;
            // Because DTD processing is prohibited, any DOCTYPE in the input makes XDocument.Load
            // throw XmlException. The null resolver stops the reader from fetching any external
            // resource that the file references.
            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (var reader = XmlReader.Create(fileName, readerSettings))
            {
                // The whole file is loaded once into an XDocument. The same tree is then
                // schema-validated and handed to the serializer, without reading the file a second
                // time.
                document = XDocument.Load(reader);
            }

            //Validate the if the specifie file is belongs to the xsd schema.
            if (this.ValideTypicalConfiguration(document, schema))
            {
                //Récupération de l'appareil correspondant.
                DeviceBo deviceSelected = this.m_ConfigurationService.GetDevice(addressInova, type);

                // Deserialization runs only after validation has passed, so XmlSerializer sees
                // only documents accepted by the schema. It returns null only when the document
                // has no root element.
                DeviceXmlTypicalConfigurationBo deviceXmlTypicalConfigurationBo = this.DeserializeTypicalConfiguration(document);

                // When the device is not found or nothing was deserialized, the method returns
                // without applying anything and without an error. Every mismatch below instead
                // logs a specific message and throws TypicalConfigurationNotValidException.
                if (deviceSelected != null && deviceXmlTypicalConfigurationBo != null)
                {
                    // Secondary (plug) information is used only when three things hold: it was
                    // requested, the device type is TT and the object is an ITransmittorDeviceBo.
                    // In every other case, including a non-TT device with the flag set, the
                    // device's own first-level reference and descriptor are compared.
                    bool isSecondaryMemoryAreaAccessible = useSecondaryInformations
                        && deviceSelected.Type == TypeDevice.TT
                        && deviceSelected is ITransmittorDeviceBo;

                    // The descriptor is formatted with X2, the same format
                    // GetDeviceXmlTypicalConfigurationBo uses on export, so the strings match
                    // exactly. For example, 10 becomes "0A" on both sides, and 0x1A3 becomes "1A3"
                    // because X2 only sets a minimum of two digits. The string comparison is
                    // ordinal, so a file holding "0a" fails.
                    string descriptorToCompare = isSecondaryMemoryAreaAccessible
                                      ? ((ITransmittorDeviceBo)deviceSelected).PlugUserParametersDescriptor
                                          .ToString("X2")
                                      : deviceSelected.Descriptor.ToString("X2");

                    // The file's commercial reference must equal the device's. The plug reference
                    // is chosen under the same secondary condition as the descriptor, so the
                    // reference and the descriptor always come from the same level of the device.
                    if (!((isSecondaryMemoryAreaAccessible)
                          ? ((ITransmittorDeviceBo)deviceSelected).CommercialReferencePlug
                          : deviceSelected.RefCom).Equals(deviceXmlTypicalConfigurationBo.RefCom))
                    {
                        string errorMessage = this.GetType()
                                              .Name
                                              +
                                              @" - Method ImportTypicalConfiguration - The RefCom for the two devices are not matching.";
                        ImportExportConfigurationService.m_Logger.Error(errorMessage);
                        throw new TypicalConfigurationNotValidException();
                    }

                    // The descriptor is checked after the reference, so a file for another product
                    // reports the reference mismatch first. Both failures raise the same exception
                    // and differ only in the logged message.
                    if (!descriptorToCompare.Equals(deviceXmlTypicalConfigurationBo.Descriptor))
                    {
                        string errorMessage = this.GetType()
                                              .Name
                                              +
                                              @" - Method ImportTypicalConfiguration - The descriptor for the two devices are not matching.";
                        ImportExportConfigurationService.m_Logger.Error(errorMessage);
                        throw new TypicalConfigurationNotValidException();
                    }

                    // Holds the imported areas keyed by memory area type, each one rebuilt from
                    // its hex content. A file that lists the same type twice makes Dictionary.Add
                    // throw ArgumentException. An entry with empty content is rejected by
                    // ConvertStringToByteArray.
                    IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreasConverted = new Dictionary<TypeMemoryArea, MemoryAreaBo>();
                    if (deviceXmlTypicalConfigurationBo.MemoryAreas != null &&
                        deviceXmlTypicalConfigurationBo.MemoryAreas.Items != null)
                    {
                        // GetTypeMemoryArea turns each entry's hex type string into the enum key;
                        // for example, "0A" gives the enum value 10. A number that the enum does
                        // not name is still cast and stored as a key.
                        deviceXmlTypicalConfigurationBo.MemoryAreas.Items.ToList()
                            .ForEach(
                                o =>
                                memoryAreasConverted.Add(GetTypeMemoryArea(o.Type), new MemoryAreaBo(ConvertStringToByteArray(o.Content))));
                    }

                    // The expected area types come from the same selection the export uses. A file
                    // written by CreateTypicalConfiguration for the same device kind and flag
                    // therefore lists at most these types.
                    var typeMemoryAreasToCompare = this.GetTypeMemoryAreasToSerialize(deviceSelected, useSecondaryInformations);

                    // The device's current blocks act as the reference side. Each expected area
                    // the device holds must also be in the file with an equal header descriptor,
                    // and an area missing from both sides is accepted only when its type is
                    // optional.
                    if (!this.CompareMemoryBlocksIdenticalDescriptors(deviceSelected.MemoryBlocks, memoryAreasConverted, typeMemoryAreasToCompare))
                    {
                        string errorMessage = this.GetType()
                                              .Name
                                              +
                                              @" - Method ImportTypicalConfiguration - The descriptor for the memory blocks are not matching.";
                        ImportExportConfigurationService.m_Logger.Error(errorMessage);
                        throw new TypicalConfigurationNotValidException();
                    }

                    // The count check catches extra entries that the per-type comparison never
                    // looks at. An AlarmSystem expects two areas, so a file holding those two plus
                    // a third fails here even though the comparison passed.
                    if (memoryAreasConverted.Count != typeMemoryAreasToCompare.Count)
                    {
                        string errorMessage = this.GetType()
                                              .Name
                                              +
                                              @" - Method ImportTypicalConfiguration - The memory area counts are not matching.";
                        ImportExportConfigurationService.m_Logger.Error(errorMessage);
                        throw new TypicalConfigurationNotValidException();
                    }

                    // This runs before ApplyMemoryAreas so the imported areas are first rewritten
                    // with values read from the target device. If the order were swapped, the
                    // device-held fields would be overwritten with the file's values.
                    this.ChangeDeviceSpecificalInformation(deviceSelected, memoryAreasConverted);
                    // Writes the imported contents into the device and saves through the
                    // configuration service. The returned success flag is not used by this method.
                    this.ApplyMemoryAreas(deviceSelected, memoryAreasConverted, typeMemoryAreasToCompare);
                }
            }
            else
            {
                // Reached when the validation handler received at least one message.
                // ValideTypicalConfiguration has already logged each individual message.
                string errorMessage = this.GetType()
                                      .Name + @" - Method ImportTypicalConfiguration - The typical configuration is not valid.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new TypicalConfigurationNotValidException();
            }
        }

        /// <summary>
        /// Compare les descripteurs des éléments d'identification et de VD2
        /// des deux appareils
        /// </summary>
        /// <param name="currentDevice">Appareil actuel</param>
        /// <param name="savedDevice">Appareil de sauvegarde</param>
        /// <exception cref="System.ArgumentNullException">Si un des paramètres est null.</exception>
        /// <returns>True si ok, false sinon.</returns>
        public bool CompareDevicesForConfigurationRestoration(DeviceBo currentDevice, DeviceBo savedDevice)
        {
            // Devices are turned into strings only when they are non-null, so logging never throws
            // before the null checks below run.
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name
                    + " - CompareDevicesForConfigurationRestoration called with parameters[currentDevice : " + ((currentDevice != null) ? currentDevice.ToString() : string.Empty) + "] [savedDevice : " + ((savedDevice != null) ? savedDevice.ToString() : string.Empty) + "] .");
            }

            if (currentDevice == null)
            {
                string errorMessage = this.GetType().Name
                                      + " - Method CompareDevicesForConfigurationRestoration - The parameter 'currentDevice' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("currentDevice", "The parameter 'currentDevice' is null");
            }

            if (savedDevice == null)
            {
                string errorMessage = this.GetType().Name
                                      + " - Method CompareDevicesForConfigurationRestoration - The parameter 'savedDevice' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("savedDevice", "The parameter 'savedDevice' is null");
            }


            // Starts false, so the result is true only when every nested condition holds: equal
            // descriptors, installation ids that are not equal, and matching header descriptors
            // for each restoration area.
            bool comparisonWentWell = false;
            if (currentDevice.Descriptor.Equals(savedDevice.Descriptor))
            {
                if (!currentDevice.InstallationId.Equals(savedDevice.InstallationId))
                {
                    // Uses the same fixed type list that RestoreConfiguration checks. For the same
                    // two devices, a true result here means the restoration's own descriptor check
                    // on those areas also passes.
                    comparisonWentWell = this.CompareMemoryBlocksIdenticalDescriptors(currentDevice.MemoryBlocks, savedDevice.MemoryBlocks, MEMORY_AREA_TYPES_FOR_CONFIGURATION_RESTORATION);
                }
            }
            return comparisonWentWell;
        }

        /// <summary>
        /// Applique une configuration sauvergardée à un appareil actuel
        /// </summary>
        /// <param name="currentDevice">Appareil actuel</param>
        /// <param name="savedDevice">Configuration sauvegardée</param>
        /// <returns>True si la configuration a été appliqué, sinon False.</returns>
        public bool RestoreConfiguration(DeviceBo currentDevice, DeviceBo savedDevice)
        {
            // The devices are concatenated directly, so a null device is logged as an empty value
            // before the null checks below reject it.
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name
                    + " - RestoreConfiguration called with parameters[currentDevice : " + currentDevice + "] [savedDevice : " + savedDevice + "] .");
            }

            if (currentDevice == null)
            {
                string errorMessage = this.GetType().Name
                                      + " - Method RestoreConfiguration - The parameter 'currentDevice' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("currentDevice", "The parameter 'currentDevice' is null");
            }

            if (savedDevice == null)
            {
                string errorMessage = this.GetType().Name
                                      + " - Method RestoreConfiguration - The parameter 'savedDevice' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("savedDevice", "The parameter 'savedDevice' is null");
            }

            // Unlike the comparison method, a descriptor mismatch here throws
            // ConfigurationNotValidException instead of returning false. Installation ids are not
            // consulted on this path.
            if (!currentDevice.Descriptor.Equals(savedDevice.Descriptor))
            {
                string errorMessage = this.GetType().Name
                                      + " - Method RestoreConfiguration - The descriptor for the two devices are not matching.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ConfigurationNotValidException();
            }

            // The saved blocks are copied into a new dictionary, so the saved device's own
            // collection is not the one handed to ApplyMemoryAreas; the MemoryAreaBo values are
            // the same object instances. When the saved device has no block collection, the
            // dictionary stays empty. The comparison then fails for any area the current device
            // holds and for any non-optional area it lacks.
            IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreasConverted = new Dictionary<TypeMemoryArea, MemoryAreaBo>();

            if (savedDevice.MemoryBlocks != null)
            {
                savedDevice.MemoryBlocks.ToList().ForEach(o =>
                    memoryAreasConverted.Add(o.Key, o.Value));
            }

            // The current device's blocks are the reference side, so an area the current device
            // has but the saved configuration lacks makes the check fail.
            if (!this.CompareMemoryBlocksIdenticalDescriptors(currentDevice.MemoryBlocks, memoryAreasConverted, MEMORY_AREA_TYPES_FOR_CONFIGURATION_RESTORATION))
            {
                string errorMessage = this.GetType()
                                      .Name
                                      +
                                      @" - Method RestoreConfiguration - The descriptor for the memory blocks are not matching.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ConfigurationNotValidException();
            }

            // Returns the save outcome of ApplyMemoryAreas, which is false when the configuration
            // service raised SavingFailed during the save.
            return this.ApplyMemoryAreas(currentDevice, memoryAreasConverted, MEMORY_AREA_TYPES_FOR_CONFIGURATION_RESTORATION);
        }

        #endregion

        #region Methods

        /// <summary>
        ///  Compare les descripteurs des blocs mémoire de deux appareils identiques.
        /// </summary>
        /// <param name="currentDeviceMemoryBlocks">les blocs mémoire (références) dans un dico.</param>
        /// <param name="savedDeviceMemoryBlocks">les blocs mémoire (ceux d'un appareil à paramétrer et importés par un fichier) dans un dico.</param> 
        /// <param name="memoryAreaTypesToCompare">Memory area to compare.</param>
        /// <returns>True si les blocs mémoire sont équivalents, false sinon.</returns>
        /// <exception cref="ArgumentNullException">Si un des paramètres est null.</exception>
        private bool CompareMemoryBlocksIdenticalDescriptors(IDictionary<TypeMemoryArea, MemoryAreaBo> currentDeviceMemoryBlocks, IDictionary<TypeMemoryArea, MemoryAreaBo> savedDeviceMemoryBlocks, IList<TypeMemoryArea> memoryAreaTypesToCompare)
        {
            // The three inline Func delegates only build the log text. They run only when info
            // logging is enabled, and each tolerates a null argument, so the null checks that
            // follow still decide the outcome.
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name
                    + @" - CompareMemoryBlocksIdenticalDescriptors called with parameters [currentDeviceMemoryBlocks {"
                    + new Func<string>(() =>
                    {
                        string result = string.Empty;
                        if (currentDeviceMemoryBlocks != null)
                        {
                            currentDeviceMemoryBlocks.Keys.ToList().ForEach(k =>
                                {
                                    result += "{key : " + k + ", value : " + currentDeviceMemoryBlocks[k] + "} ";
                                });
                        }

                        return result;
                    })() + "}] [savedDeviceMemoryBlocks {"
                    + new Func<string>(() =>
                    {
                        string result = string.Empty;
                        if (savedDeviceMemoryBlocks != null)
                        {
                            savedDeviceMemoryBlocks.Keys.ToList().ForEach(k =>
                                {
                                    result += "{key : " + k + ", value : " + savedDeviceMemoryBlocks[k] + "} ";
                                });
                        }

                        return result;
                    })() + "}] [memoryAreaTypesToCompare {"
                    + new Func<string>(() =>
                    {
                        string result = string.Empty;
                        if (memoryAreaTypesToCompare != null)
                        {
                            memoryAreaTypesToCompare.ToList().ForEach(i =>
                            {
                                result += "{" + i + "} ";
                            });
                        }

                        return result;
                    })() + "}].");
            }

            if (currentDeviceMemoryBlocks == null)
            {
                string errorMessage = this.GetType().Name + " - Method CompareMemoryBlocksIdenticalDescriptors - The parameter 'currentDeviceMemoryBlocks' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("currentDeviceMemoryBlocks", "The parameter 'currentDeviceMemoryBlocks' is null");
            }

            if (savedDeviceMemoryBlocks == null)
            {
                string errorMessage = this.GetType().Name + " - Method CompareMemoryBlocksIdenticalDescriptors - The parameter 'savedDeviceMemoryBlocks' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("savedDeviceMemoryBlocks", "The parameter 'savedDeviceMemoryBlocks' is null");
            }

            if (memoryAreaTypesToCompare == null)
            {
                string errorMessage = this.GetType().Name + " - Method CompareMemoryBlocksIdenticalDescriptors - The parameter 'memoryAreaTypesToCompare' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("memoryAreaTypesToCompare", "The parameter 'memoryAreaTypesToCompare' is null");
            }

            // Once false, the flag stays false. Later types are still visited, but only the branch
            // for an area missing from the saved side keeps logging; descriptor comparisons and
            // the optional check are skipped.
            bool isComparisonOk = true;

            foreach (TypeMemoryArea memoryAreaType in memoryAreaTypesToCompare)
            {
                MemoryAreaBo currentDeviceMemoryBlock;
                // TryGetValue leaves the out variable null when the type is absent. Presence on
                // each side is therefore read from the null checks below, not from the return
                // value.
                currentDeviceMemoryBlocks.TryGetValue(memoryAreaType, out currentDeviceMemoryBlock);
                MemoryAreaBo savedDeviceMemoryBlock;
                savedDeviceMemoryBlocks.TryGetValue(memoryAreaType, out savedDeviceMemoryBlock);

                // There are four cases per type. If both sides hold the area, the header
                // descriptors are compared; if only the current side holds it, the check fails; if
                // only the saved side holds it, it passes; if neither holds it, it fails unless
                // the type is optional. Example: UserParameters with descriptor 3 on both sides
                // plus an optional area absent from both gives true.
                if (currentDeviceMemoryBlock != null)
                {
                    if (savedDeviceMemoryBlock != null)
                    {
                        if (isComparisonOk)
                        {
                            // Only the header descriptors are compared, not the contents, so two
                            // areas with the same layout but different parameter values count as
                            // matching.
                            if (!currentDeviceMemoryBlock.Header.Descriptor.Equals(savedDeviceMemoryBlock.Header.Descriptor))
                            {
                                string errorMessage = this.GetType().Name + @" - Method CompareMemoryBlocksIdenticalDescriptors - For the type memory area " + memoryAreaType + ", the descriptors are not matching.";
                                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                                isComparisonOk = false;
                            }
                        }
                    }
                    else
                    {
                        // An area present on the reference device but absent from the saved or
                        // imported set always fails, even when its type is optional.
                        string errorMessage = this.GetType().Name + @" - Method CompareMemoryBlocksIdenticalDescriptors - For the type memory area " + memoryAreaType + ", the device saved has not the memory area corresponding.";
                        ImportExportConfigurationService.m_Logger.Error(errorMessage);
                        isComparisonOk = false;
                    }
                }
                else if (isComparisonOk && savedDeviceMemoryBlock == null && !EnumHelperTypeMemoryArea.IsOptional(memoryAreaType))
                {
                    // Reached when the reference device lacks the area. Absence on both sides
                    // fails only for non-optional types, while an area present only on the saved
                    // side passes without any comparison.
                    string errorMessage = this.GetType().Name + @" - Method CompareMemoryBlocksIdenticalDescriptors - For the type memory area " + memoryAreaType + ", the device saved has not the memory area corresponding.";
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    isComparisonOk = false;
                }
            }

            return isComparisonOk;
        }

        /// <summary>
        /// Apply the configuraiton services.
        /// </summary>
        /// <param name="deviceSelected">Device selected.</param>
        /// <param name="memoryAreaBoToApply">Memory area bo.</param>
        /// <param name="typeMemoryAreasToApply">Memory area types.</param>
        /// <returns>True if saving wents well, else false.</returns>
        private bool ApplyMemoryAreas(DeviceBo deviceSelected, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreaBoToApply, IEnumerable<TypeMemoryArea> typeMemoryAreasToApply)
        {
            // As in the comparison method, the log text is built only when info logging is
            // enabled, and a null argument is logged as empty before being rejected below.
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name
                    + " - ApplyMemoryAreas called with parameters[deviceSelected : " + ((deviceSelected != null) ? deviceSelected.ToString() : string.Empty) + "]  [memoryAreaBoToApply {"
                    + new Func<string>(() =>
                    {
                        string result = string.Empty;
                        if (memoryAreaBoToApply != null)
                        {
                            memoryAreaBoToApply.Keys.ToList().ForEach(k =>
                                {
                                    result += "{key : " + k + ", value : " + memoryAreaBoToApply[k] + "} ";
                                });
                        }

                        return result;
                    })() + "}] [typeMemoryAreasToApply {"
                    + new Func<string>(() =>
                    {
                        string result = string.Empty;
                        if (typeMemoryAreasToApply != null)
                        {
                            typeMemoryAreasToApply.ToList().ForEach(i=> 
                            {
                                result += "{" + i + "} ";                
                            });
                        }

                        return result;
                    })() + "}].");
            }


            if (deviceSelected == null)
            {
                string errorMessage = this.GetType().Name + " - Method ApplyMemoryAreas - The parameter 'deviceSelected' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("deviceSelected", "The parameter 'deviceSelected' is null");
            }

            if (memoryAreaBoToApply == null)
            {
                string errorMessage = this.GetType().Name + " - Method ApplyMemoryAreas - The parameter 'memoryAreaBoToApply' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("memoryAreaBoToApply", "The parameter 'memoryAreaBoToApply' is null");
            }

            if (typeMemoryAreasToApply == null)
            {
                string errorMessage = this.GetType().Name + " - Method ApplyMemoryAreas - The parameter 'typeMemoryAreasToApply' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("typeMemoryAreasToApply", "The parameter 'typeMemoryAreasToApply' is null");
            }

            // Stays true unless the SavingFailed handler runs during SaveConfiguration. The loop
            // that writes the areas never clears it.
            bool savingWentWell = true;

            /* Application des memory area sur l'appareil concerné */
            foreach (TypeMemoryArea typeMemoryArea in typeMemoryAreasToApply)
            {
                // There are three outcomes per type. When both the device and the input hold the
                // area, only its Content is replaced and the device keeps its own MemoryAreaBo and
                // header. When only the input holds it and the type is optional, a new area is
                // added. Otherwise nothing happens, so a missing non-optional area is skipped
                // without error. Types that are in the input but not in the list are never
                // applied.
                if (deviceSelected.MemoryBlocks.ContainsKey(typeMemoryArea) && memoryAreaBoToApply.ContainsKey(typeMemoryArea))
                {
                    // Copies the content of the input area onto the block the device already
                    // holds. The input area may be a versioned area rebuilt by
                    // ChangeDeviceSpecificalInformation.
                    deviceSelected.MemoryBlocks[typeMemoryArea].Content = memoryAreaBoToApply[typeMemoryArea].Content;
                }
                else if (memoryAreaBoToApply.ContainsKey(typeMemoryArea) && EnumHelperTypeMemoryArea.IsOptional(typeMemoryArea))
                {
                    // Wraps the input area in a new MemoryAreaBo through its two-argument
                    // constructor, rather than inserting the input instance itself.
                    var memoryArea = new MemoryAreaBo(memoryAreaBoToApply[typeMemoryArea], true);
                    // Adds the area through the dictionary's collection-of-pairs interface. The
                    // key cannot already exist at this point, because the first branch handles
                    // every key the device already has.
                    deviceSelected.MemoryBlocks.Add(new KeyValuePair<TypeMemoryArea, MemoryAreaBo>(typeMemoryArea, memoryArea));
                }
            }

            if (this.m_ConfigurationService != null)
            {
                // The handler captures savingWentWell, so a SavingFailed raised while the handler
                // is attached changes the value this method returns.
                Action savingFailedHandler = () =>
                    {
                        savingWentWell = false;
                    };

                // ArgumentNullException and ArgumentOutOfRangeException derive from
                // ArgumentException, so they must be caught before it. Each is wrapped in
                // ImportExportConfigurationServiceException. Any other exception type from the
                // save passes through unwrapped.
                try
                {
                    // The handler is attached just before the save and removed in finally, so it
                    // observes only this one save and does not keep the closure referenced by the
                    // service afterwards.
                    this.m_ConfigurationService.SavingFailed += savingFailedHandler;
                    this.m_ConfigurationService.SaveConfiguration();
                }
                catch (ArgumentNullException ex)
                {
                    string errorMessage = this.GetType().Name + " - Method ApplyMemoryAreas - An argument null exception occurs: " + ex.Message;
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    throw new ImportExportConfigurationServiceException(errorMessage, ex);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    string errorMessage = this.GetType().Name + " - Method ApplyMemoryAreas - An argument out of exception occurs: " + ex.Message;
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    throw new ImportExportConfigurationServiceException(errorMessage, ex);
                }
                catch (ArgumentException ex)
                {
                    string errorMessage = this.GetType().Name + " - Method ApplyMemoryAreas - An argument exception occurs: " + ex.Message;
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    throw new ImportExportConfigurationServiceException(errorMessage, ex);
                }
                finally
                {
                    // The handler is removed before reloading, so nothing the reload raises can
                    // change the result.
                    this.m_ConfigurationService.SavingFailed -= savingFailedHandler;

                    try
                    {
                        // This runs after every save attempt, whether it succeeded, reported
                        // failure or threw, so the service's configuration is always reloaded. An
                        // exception thrown from this block replaces any exception still
                        // propagating from the save. Here ConfigurationServiceException is also
                        // wrapped.
                        this.m_ConfigurationService.ReloadConfiguration();
                    }
                    catch (ArgumentNullException ex)
                    {
                        string errorMessage = this.GetType().Name + " - Method ApplyMemoryAreas - An argument null exception occurs: " + ex.Message;
                        ImportExportConfigurationService.m_Logger.Error(errorMessage);
                        throw new ImportExportConfigurationServiceException(errorMessage, ex);
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        string errorMessage = this.GetType().Name + " - Method ApplyMemoryAreas - An argument out of exception occurs: " + ex.Message;
                        ImportExportConfigurationService.m_Logger.Error(errorMessage);
                        throw new ImportExportConfigurationServiceException(errorMessage, ex);
                    }
                    catch (ArgumentException ex)
                    {
                        string errorMessage = this.GetType().Name + " - Method ApplyMemoryAreas - An argument exception occurs: " + ex.Message;
                        ImportExportConfigurationService.m_Logger.Error(errorMessage);
                        throw new ImportExportConfigurationServiceException(errorMessage, ex);
                    }
                    catch (ConfigurationServiceException ex)
                    {
                        string errorMessage = this.GetType().Name + " - Method ApplyMemoryAreas - A configuration service exception occurs: " + ex.Message;
                        ImportExportConfigurationService.m_Logger.Error(errorMessage);
                        throw new ImportExportConfigurationServiceException(errorMessage, ex);
                    }
                }
            }

            return savingWentWell;
        }

        /// <summary>
        /// Retourne un objet DeviceXmlTypicalConfigurationBo à partir d'un objet DeviceBo.
        /// </summary>
        /// <param name="device">l'objet device à convertir.</param>
        /// <param name="useSecondaryInformations">True pour utiliser les informations secondaires, False pour utiliser les
        /// informations premier niveau.en entrée.</param>
        /// <returns>un objet DeviceXmlTypicalConfigurationBo.</returns>
        /// <exception cref="ArgumentNullException">Si un des paramètres est null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Si un des paramètres est hors limite.</exception>
        /// <exception cref="ArgumentException">Si un des paramètres est incorrect.</exception>
        private DeviceXmlTypicalConfigurationBo GetDeviceXmlTypicalConfigurationBo(DeviceBo device, bool useSecondaryInformations)
        {
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name + " - GetDeviceXmlTypicalConfigurationBo called with parameters[device : "
                    + ((device != null) ? device.ToString() : string.Empty) + "] .");
            }

            if (device == null)
            {
                string errorMessage = this.GetType().Name + " - Method GetDeviceXmlTypicalConfigurationBo - The parameter 'device' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("device", "The parameter 'device' is null");
            }

            DeviceXmlTypicalConfigurationBo result;
            // Same secondary condition as in the import: the flag is set, the type is TT and the
            // object is an ITransmittorDeviceBo. The plug descriptor is written with X2 so the
            // import's X2 comparison matches it exactly.
            if (useSecondaryInformations && device.Type == TypeDevice.TT && device is ITransmittorDeviceBo)
            {
                var transmittorDevice = device as ITransmittorDeviceBo;
                // Passes true, which equals the flag in this branch, so
                // GetTypeMemoryAreasToSerialize picks the plug user parameters area for the TT.
                result = new DeviceXmlTypicalConfigurationBo()
                {
                    RefCom = transmittorDevice.CommercialReferencePlug,
                    Descriptor = transmittorDevice.PlugUserParametersDescriptor
                                .ToString("X2"),
                    MemoryAreas = this.GetMemoryAreasXmlTypicalConfigurationBo(device, true)
                };
            }
            else
            {
                // Covers every other device, including a TT without the flag, whose first-level
                // UserParameters area is exported. The flag is passed through, but only the TT
                // case in GetTypeMemoryAreasToSerialize reads it.
                result = new DeviceXmlTypicalConfigurationBo()
                {
                    RefCom = device.RefCom,
                    Descriptor = device.Descriptor.ToString("X2"),
                    MemoryAreas = this.GetMemoryAreasXmlTypicalConfigurationBo(device, useSecondaryInformations)
                };
            }

            return result;
        }

        /// <summary>
        /// Retourne un objet DeviceXmlTypicalConfigurationBo à partir d'un fichier XML.
        /// </summary>
        /// <param name="document">le document contenant les données.</param>
        /// <returns>un objet DeviceXmlTypicalConfigurationBo.</returns>
        /// <exception cref="ArgumentNullException">Si un des paramètres est null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Si un des paramètres est hors limite.</exception>
        /// <exception cref="ArgumentException">Si un des paramètres est incorrect.</exception>
        private DeviceXmlTypicalConfigurationBo DeserializeTypicalConfiguration(XDocument document)
        {
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name + " - DeserializeTypicalConfiguration called with parameters[document : "
                    + document.ToString() + "] .");
            }

            if (document == null)
            {
                string errorMessage = this.GetType().Name + " - Method DeserializeTypicalConfiguration - The parameter 'document' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("document", "The parameter 'document' is null");
            }

            DeviceXmlTypicalConfigurationBo deviceXmlTypicalConfigurationBo = null;

            // Create an instance of the XmlSerializer class;
            // specify the type of object to be deserialized.
            var serializer = new XmlSerializer(typeof(DeviceXmlTypicalConfigurationBo));
           
            // A document without a root element leaves the result null, which the import treats as
            // nothing to apply.
            if (document.Root != null)
            {
                // CreateReader starts at the root element, so XmlSerializer reads the already
                // validated tree directly. A root that does not map to
                // DeviceXmlTypicalConfigurationBo makes Deserialize throw
                // InvalidOperationException.
                using (var reader = document.Root.CreateReader())
                {
                    deviceXmlTypicalConfigurationBo = (DeviceXmlTypicalConfigurationBo)serializer.Deserialize(reader);
                }            
            }

            return deviceXmlTypicalConfigurationBo;
        }

        /// <summary>
        ///  Retourne un objet MemoryAreasXmlTypicalConfigurationBo correspondant aux différents memory area de l'appareil concerné.
        /// </summary>
        /// <param name="device">l'appareil concerné</param>
        /// <param name="useSecondaryInformations">True pour utiliser les informations secondaires, False pour utiliser les
        /// informations premier niveau.</param>
        /// <exception cref="ArgumentNullException">Si un des paramètres est null.</exception>
        /// <returns>un MemoryAreasXmlTypicalConfigurationBo.</returns>
        private MemoryAreasXmlTypicalConfigurationBo GetMemoryAreasXmlTypicalConfigurationBo(DeviceBo device, bool useSecondaryInformations)
        {
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name + " - GetMemoryAreasXmlTypicalConfigurationBo called with parameters[device : "
                    + ((device != null) ? device.ToString() : string.Empty) + "] .");
            }

            if (device == null)
            {
                string errorMessage = this.GetType().Name + " - Method GetMemoryAreasXmlTypicalConfigurationBo - The parameter 'device' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("device", "The parameter 'device' is null");
            }

            List<MemoryAreaXmlTypicalConfigurationBo> elements = new List<MemoryAreaXmlTypicalConfigurationBo>();

            // Each selected area becomes one XML entry, in the order in which the device's block
            // dictionary enumerates them. A device with no blocks, or with none of the selected
            // types, gives an empty Items array.
            this.GetMemoryAreas(device, useSecondaryInformations).ForEach(x => 
                    elements.Add(this.GetMemoryAreaXmlTypicalConfigurationBo(x)));

            return new MemoryAreasXmlTypicalConfigurationBo()
                {
                    Items = elements.ToArray()
                };            
        }

        /// <summary>
        /// Retourne un objet MemoryAreaXmlTypicalConfigurationBo à partir d'un objet MemoryAreaBo.
        /// </summary>
        /// <param name="memoryArea">le memory area à convertir.</param>
        /// <returns>un objet MemoryAreaXmlTypicalConfigurationBo.</returns>
        /// <exception cref="ArgumentNullException">Si un des paramètres est null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Si un des paramètres est hors limite.</exception>
        /// <exception cref="ArgumentException">Si un des paramètres est incorrect.</exception>
        private MemoryAreaXmlTypicalConfigurationBo GetMemoryAreaXmlTypicalConfigurationBo(MemoryAreaBo memoryArea)
        {
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name + " - GetMemoryAreaXmlTypicalConfigurationBo called with parameters[memoryArea : "
                    + ((memoryArea != null) ? memoryArea.ToString() : string.Empty) + "] .");
            }

            if (memoryArea == null)
            {
                string errorMessage = this.GetType().Name + " - Method GetMemoryAreaXmlTypicalConfigurationBo - The parameter 'memoryArea' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("memoryArea", "The parameter 'memoryArea' is null");
            }

            // Type is the enum value in hex with at least two digits; for example, 7 gives "07",
            // and GetTypeMemoryArea parses it back on import. Content is the space-separated hex
            // string built by GetContent.
            return new MemoryAreaXmlTypicalConfigurationBo()
                {
                    Type = ((memoryArea != null) ? ((int)memoryArea.Header.Type).ToString("X2") : string.Empty),
                    Content = this.GetContent(memoryArea)
                };
        }

        /// <summary>
        ///  Retourne la liste des types de memory area à serializer.
        /// </summary>
        /// <param name="device">l'appareil concerné</param>
        /// <param name="useSecondaryInformations">True pour utiliser les informations secondaires, False pour utiliser les
        /// informations premier niveau.</param>
        /// <exception cref="ArgumentNullException">Si le paramètre est null.</exception>
        /// <returns>une liste de TypeMemoryArea.</returns>
        private List<TypeMemoryArea> GetTypeMemoryAreasToSerialize(DeviceBo device, bool useSecondaryInformations)
        {
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name + " - GetTypeMemoryAreasToSerialize called with parameters[device : "
                    + ((device != null) ? device.ToString() : string.Empty) + "] .");
            }

            if (device == null)
            {
                string errorMessage = this.GetType().Name + " - Method GetTypeMemoryAreasToSerialize - The parameter 'device' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("device", "The parameter 'device' is null");
            }

            var typeMemoryAreas = new List<TypeMemoryArea>();

            // Chooses which memory areas a typical configuration carries for each device kind.
            // Kinds without a case, Detector among them, get an empty list, so their export has no
            // areas and their import requires a file with none.
            switch (device.Type)
            {
                // An alarm system carries two areas, so its import also requires exactly two
                // entries in the file.
                case TypeDevice.AlarmSystem:
                    typeMemoryAreas.Add(TypeMemoryArea.UserParameters);
                    typeMemoryAreas.Add(TypeMemoryArea.MEMORY_AREA_TYPE_PARAMETERS_PROTECTIONS);
                    break;
                case TypeDevice.Plug:
                    typeMemoryAreas.Add(TypeMemoryArea.UserParametersPlug);
                    break;
                // A TT carries a single area chosen by the flag: the plug user parameters when
                // secondary information is used, its own user parameters otherwise.
                case TypeDevice.TT:
                    typeMemoryAreas.Add(useSecondaryInformations ? TypeMemoryArea.UserParametersPlug : TypeMemoryArea.UserParameters);
                    break;
                // These device kinds share the single first-level user parameters area.
                case TypeDevice.Alarm:
                case TypeDevice.REPEATER:
                case TypeDevice.Command:
                case TypeDevice.EXIT:
                    typeMemoryAreas.Add(TypeMemoryArea.UserParameters);
                    break;
            }

            return typeMemoryAreas;
        }

        /// <summary>
        ///  Retourne un objet TypeMemoryArea à partir d'une chaîne de caractère.
        /// </summary>
        /// <param name="type">La chaîne de caractère représentant le typeMemoryArea.</param>
        /// <exception cref="ArgumentNullException">Si un des paramètres est null.</exception>
        /// <returns>un TypeMemoryArea.</returns>
        private TypeMemoryArea GetTypeMemoryArea(string type)
        {
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name + " - GetTypeMemoryArea called with parameters[type : " + type + "] .");
            }

            // A missing or blank type value in an imported entry is rejected before parsing.
            if (type == null)
            {
                string errorMessage = this.GetType().Name + " - Method GetTypeMemoryArea - The parameter 'type' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("type", "The parameter 'type' is null");
            }

            if (type.Trim() == string.Empty)
            {
                string errorMessage = this.GetType().Name + " - Method GetTypeMemoryArea - The parameter 'type' is empty.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentException("The parameter 'type' is empty", "type");
            }

            int result = 0;

            try
            {
                // Parses the type string in base 16; for example, "1F" gives 31, and a "0x" prefix
                // is also accepted by Convert. Parse failures, such as a non-hex character or more
                // digits than an int holds, are wrapped in
                // ImportExportConfigurationServiceException.
                result = Convert.ToInt32(type, 16);
            }
            catch (ArgumentException ex)
            {
                string errorMessage = this.GetType().Name + " - Method GetTypeMemoryArea - An argument exception occurs: " + ex.Message;
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ImportExportConfigurationServiceException(errorMessage, ex);
            }
            catch (FormatException ex)
            {
                string errorMessage = this.GetType().Name + " - Method GetTypeMemoryArea - A format exception occurs: " + ex.Message;
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ImportExportConfigurationServiceException(errorMessage, ex);
            }
            catch (OverflowException ex)
            {
                string errorMessage = this.GetType().Name + " - Method GetTypeMemoryArea - A overflow exception occurs: " + ex.Message;
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ImportExportConfigurationServiceException(errorMessage, ex);
            }

            // The cast does not check whether the enum defines the value, so any parsed number
            // becomes a TypeMemoryArea.
            return (TypeMemoryArea)result;
        }

        /// <summary>
        /// Retourne la liste des memory area d'un appareil.
        /// </summary>
        /// <param name="device">le device à récupérer.</param>
        /// <param name="useSecondaryInformations">True pour utiliser les informations secondaires, False pour utiliser les
        /// informations premier niveau.</param>
        /// <exception cref="ArgumentNullException">Si le paramètre est null.</exception>
        /// <returns>Un objet List<MemoryAreaBo>.</returns>
        private List<MemoryAreaBo> GetMemoryAreas(DeviceBo device, bool useSecondaryInformations)
        {
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name + " - GetMemoryAreas called with parameters[device : "
                    + ((device != null) ? device.ToString() : string.Empty) + "] .");
            }

            if (device == null)
            {
                string errorMessage = this.GetType().Name + " - Method GetMemoryAreas - The parameter 'device' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("device", "The parameter 'device' is null");
            }

            List<MemoryAreaBo> result = new List<MemoryAreaBo>();

            // Uses the same type selection as the import's comparison, so export and import agree
            // on which areas belong to a typical configuration.
            List<TypeMemoryArea> typeMemoryAreas = this.GetTypeMemoryAreasToSerialize(device, useSecondaryInformations);

            if (device.MemoryBlocks != null)
            {
                // Keeps the device's areas whose key is among the selected types. A selected type
                // the device lacks is simply absent from the result, and a null block collection
                // gives an empty list.
                result = device.MemoryBlocks.Where(o => typeMemoryAreas.Contains(o.Key)).Select(o => o.Value).ToList();
            }

            return result;
        }

        /// <summary>
        ///  Retourne l'objet MemoryAreaBo sous forme de chaine de caractère.
        /// </summary>
        /// <param name="memoryArea">le memory area à récupéré.</param>
        /// <exception cref="ArgumentNullException">Si le paramètre est null.</exception>
        /// <returns>une chaine de caractère.</returns>
        private string GetContent(MemoryAreaBo memoryArea)
        {
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name + " - GetContent called with parameters[memoryArea : "
                    + ((memoryArea != null) ? memoryArea.ToString() : string.Empty) + "] .");
            }

            if (memoryArea == null)
            {
                string errorMessage = this.GetType().Name + " - Method GetContent - The parameter 'memoryArea' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("memoryArea", "The parameter 'memoryArea' is null");
            }

            string result = string.Empty;

            // An area without content is exported as an empty string. On import,
            // ConvertStringToByteArray rejects that empty value as an empty parameter.
            if (memoryArea.HasContent)
            {
                var contents = new StringBuilder();
                for (int i = 0; i < memoryArea.Content.Length; i++)
                {
                    // Each byte becomes two uppercase hex digits in invariant culture, followed by
                    // a space. For example, {0x0A, 0xFF, 0x03} builds "0A FF 03 ", and the Trim
                    // below removes the trailing space.
                    contents.Append(memoryArea.Content[i].ToString("X2", CultureInfo.InvariantCulture) + " ");
                }

                result = contents.ToString().Trim();
            }

            return result;
        }

        /// <summary>
        /// Retourne l'équivalant du "content" (en caractère ASCII qui doit être en fait sous forme d'hexa)
        /// en tableau de byte.
        /// </summary>
        /// <param name="content">le contenu.</param>
        /// <returns>un tableau de byte.</returns>
        /// <exception cref="ArgumentNullException">Si le paramètre est null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Si un des paramètres est hors limite.</exception>
        /// <exception cref="ArgumentException">Si un des paramètres est incorrect.</exception>
        private byte[] ConvertStringToByteArray(string content)
        {
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name + " - ConvertStringToByteArray called with parameters[content : "
                    + content + "] .");
            }

            // A missing or blank content value is rejected before any parsing. An empty area
            // therefore cannot pass through import, even though export can write one.
            if (content == null)
            {
                string errorMessage = this.GetType().Name + " - Method ConvertStringToByteArray - The parameter 'content' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("content", "The parameter 'content' is null");
            }

            if (content.Trim() == string.Empty)
            {
                string errorMessage = this.GetType().Name + " - Method ConvertStringToByteArray - The parameter 'content' is empty.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentException("The parameter 'content' is empty", "content");
            }

            // Removes spaces and line breaks, so "0A FF 03" and content wrapped across lines in
            // the XML both parse to the same bytes. Tabs and other whitespace are kept and make
            // the byte parse fail.
            string cleanedContent = content.Replace(" ", "").Replace("\r\n", "").Replace("\r", "").Replace("\n", "");

            int numberChars = cleanedContent.Length;
            // Two hex characters make one byte, so the array has half the cleaned length; for
            // example, "0AFF03" has six characters and gives three bytes.
            byte[] bytes = new byte[numberChars / 2];

            for (int i = 0; i < numberChars; i += 2)
            {
                try
                {
                    // With an odd length, the last Substring runs past the end and throws
                    // ArgumentOutOfRangeException, which the ArgumentException clause catches and
                    // wraps. For example, "0AF" fails at its third character. Non-hex pairs such
                    // as "G1" fail with FormatException.
                    bytes[i / 2] = Convert.ToByte(cleanedContent.Substring(i, 2), 16);
                }
                catch (ArgumentException ex)
                {
                    string errorMessage = this.GetType().Name + " - Method ConvertStringToByteArray - An argument exception occurs: " + ex.Message;
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    throw new ImportExportConfigurationServiceException(errorMessage, ex);
                }
                catch (FormatException ex)
                {
                    string errorMessage = this.GetType().Name + " - Method ConvertStringToByteArray - A format exception occurs: " + ex.Message;
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    throw new ImportExportConfigurationServiceException(errorMessage, ex);
                }
                catch (OverflowException ex)
                {
                    string errorMessage = this.GetType().Name + " - Method ConvertStringToByteArray - A overflow exception occurs: " + ex.Message;
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    throw new ImportExportConfigurationServiceException(errorMessage, ex);
                }
            }

            return bytes;
        }

        /// <summary>
        /// Charge le fichier xsd.
        /// </summary>
        /// <returns>XmlSchemaSet.</returns>
        /// <exception cref="ImportExportConfigurationServiceException">En cas d'exception technique.</exception>
        private XmlSchemaSet LoadXsdFile()
        {
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name + " - LoadXsdFile called.");
            }

            XmlSchemaSet schema = new XmlSchemaSet();

            if (!string.IsNullOrEmpty(XSD_TYPICAL_CONFIGURATION_URI))
            {
                // The XSD is read from the embedded resources of the assembly returned by
                // Assembly.GetCallingAssembly, under the fixed resource name held in the constant.
                Assembly assembly = Assembly.GetCallingAssembly();
                try
                {
                    using (var xsdTypicalConfigurationAsStream = assembly.GetManifestResourceStream(XSD_TYPICAL_CONFIGURATION_URI))
                    {
                        // When the resource is not found, the set stays empty and is still
                        // returned. No exception is raised for a missing schema, and validation
                        // then runs against an empty set.
                        if (xsdTypicalConfigurationAsStream != null)
                        {
                            // With a null validation handler, XmlSchema.Read throws
                            // XmlSchemaException for a malformed schema, and that exception is
                            // wrapped below.
                            var xmlSchema = XmlSchema.Read(xsdTypicalConfigurationAsStream, null);
                            if (xmlSchema != null)
                            {
                                schema.Add(xmlSchema);
                            }
                        }
                    }
                }
                catch (ArgumentNullException ex)
                {
                    string errorMessage = this.GetType().Name + " - Method LoadXsdFile - An argument null exception occurs: " + ex.Message;
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    throw new ImportExportConfigurationServiceException(errorMessage, ex);
                }
                catch (ArgumentException ex)
                {
                    string errorMessage = this.GetType().Name + " - Method LoadXsdFile - An argument exception occurs: " + ex.Message;
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    throw new ImportExportConfigurationServiceException(errorMessage, ex);
                }
                catch (FileLoadException ex)
                {
                    string errorMessage = this.GetType().Name + " - Method LoadXsdFile - A file load exception occurs: " + ex.Message;
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    throw new ImportExportConfigurationServiceException(errorMessage, ex);
                }
                catch(FileNotFoundException ex)
                {
                    string errorMessage = this.GetType().Name + " - Method LoadXsdFile - A file not found exception occurs: " + ex.Message;
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    throw new ImportExportConfigurationServiceException(errorMessage, ex);
                }
                catch (BadImageFormatException ex)
                {
                    string errorMessage = this.GetType().Name + " - Method LoadXsdFile - A bad image format exception occurs: " + ex.Message;
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    throw new ImportExportConfigurationServiceException(errorMessage, ex);
                }
                catch (NotImplementedException ex)
                {
                    string errorMessage = this.GetType().Name + " - Method LoadXsdFile - A not implemented exception occurs: " + ex.Message;
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    throw new ImportExportConfigurationServiceException(errorMessage, ex);
                }
                catch (XmlSchemaException ex)
                {
                    string errorMessage = this.GetType().Name + " - Method LoadXsdFile - A xml schema exception exception occurs: " + ex.Message;
                    ImportExportConfigurationService.m_Logger.Error(errorMessage);
                    throw new ImportExportConfigurationServiceException(errorMessage, ex);
                }
            }

            return schema;
        }

        /// <summary>
        /// Valide le fichier de la configuration type.
        /// </summary>
        /// <param name="document">le document à valider.</param>
        /// <param name="schema">le schéma.</param>
        /// <returns>true, si ok.</returns>
        /// <exception cref="ArgumentNullException">Si un des paramètres est null.</exception>
        private bool ValideTypicalConfiguration(XDocument document, XmlSchemaSet schema)
        {
            if (ImportExportConfigurationService.m_Logger.IsInfoEnabled)
            {
                ImportExportConfigurationService.m_Logger.Info(
                    this.GetType().Name + " - ValideTypicalConfiguration called.");
            }

            if (document == null)
            {
                string errorMessage = this.GetType().Name + " - Method ValideTypicalConfiguration - The parameter 'document' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("document", "The parameter 'document' is null");
            }

            if (schema == null)
            {
                string errorMessage = this.GetType().Name + " - Method ValideTypicalConfiguration - The parameter 'schema' is null.";
                ImportExportConfigurationService.m_Logger.Error(errorMessage);
                throw new ArgumentNullException("schema", "The parameter 'schema' is null");
            }

            bool isValid = true;
            // XDocument.Validate calls the handler for each problem instead of throwing. The
            // handler logs the message and marks the document invalid whatever the event's
            // severity, so warnings also make the import fail.
            document.Validate(schema, (o, e) =>
                {
                    m_Logger.Error(e.Message);
                    isValid = false;
                });

            return isValid;
        }

        /// <summary>
        /// Methods to change the device specific information who is not sent.
        /// </summary>
        /// <param name="deviceSelected">Device selected.</param>
        /// <param name="memoryAreaBoToApply">Memory area bo.</param>
        private void ChangeDeviceSpecificalInformation(DeviceBo deviceSelected, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreaBoToApply)
        {
            // Copies values read from the target device onto the imported areas in the dictionary,
            // choosing one handler by the device's runtime type. Null arguments, or a device that
            // matches no branch, leave the dictionary unchanged.
            if (deviceSelected != null && memoryAreaBoToApply != null)
            {
                // Pluggable devices get the plug handler first, and a pluggable device that is
                // also a transmittor then gets the transmittor handler on its UserParameters
                // entry. In the chain below, IAlarmSystemDeviceBo is checked before
                // IAlarmDeviceBo, so a device implementing both only takes the alarm system
                // branch.
                if (deviceSelected is IPluggableDevice003Bo)
                {
                    this.ChangePlugSpecificalInformation(deviceSelected as IPluggableDevice003Bo, memoryAreaBoToApply);
                    if (deviceSelected is ITransmittorDeviceBo)
                    {
                        this.ChangeTransmittorSpecificalInformation(deviceSelected as ITransmittorDeviceBo, memoryAreaBoToApply);
                    }
                }
                else
                {
                    if (deviceSelected is IAlarmSystemDeviceBo)
                    {
                        this.ChangeAlarmSystemSpecificalInformation(deviceSelected as IAlarmSystemDeviceBo, memoryAreaBoToApply);
                    }
                    else if (deviceSelected is IAlarmDeviceBo)
                    {
                        this.ChangeAlarmSpecificalInformation(deviceSelected as IAlarmDeviceBo, memoryAreaBoToApply);
                    }
                    else if (deviceSelected is CommandDevice601Bo)
                    {
                        this.ChangeCommandSpecificalInformation(deviceSelected as CommandDevice601Bo, memoryAreaBoToApply);
                    }
                    else if (deviceSelected is DetectorDevice704Bo)
                    {
                        this.ChangeDetectorSpecificalInformation(deviceSelected as DetectorDevice704Bo, memoryAreaBoToApply);
                    }
                }
            }
        }

        /// <summary>
        /// Change the specifical information for a plug device.
        /// </summary>
        /// <param name="deviceWithHiddenData">Device with hidden data.</param>
        /// <param name="memoryAreaBoToApply">Memory area bo.</param>
        private void ChangePlugSpecificalInformation(IPluggableDevice003Bo deviceWithHiddenData, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreaBoToApply)
        {
            MemoryAreaBo memoryAreaBo;
            // Does nothing when the import holds no plug user parameters area, for example a TT
            // imported without the secondary flag.
            if (memoryAreaBoToApply.TryGetValue(TypeMemoryArea.UserParametersPlug, out memoryAreaBo))
            {
                // Rebuilds the raw imported area as its versioned plug parameters type so that
                // individual fields can be set. The direct cast requires the returned object to be
                // a MemoryAreaPlugUserParameters003Bo or derived from it; any other type raises
                // InvalidCastException.
                var versionedMemoryArea = (MemoryAreaPlugUserParameters003Bo)DeviceUtils.GetVersionedMemoryArea(TypeDevice.Plug, memoryAreaBo, TypeMemoryArea.UserParametersPlug, memoryAreaBo.Loaded);
                if (versionedMemoryArea != null && deviceWithHiddenData != null)
                {
                    // Each assignment takes its value from the target device. Firmware version,
                    // vocal language, correspondents, download access, alarm routing, GSM codes
                    // and monitor address and ports therefore keep the device's values, whatever
                    // the file holds for them.
                    versionedMemoryArea.PlugFirmwareSoftwareVersion =
                        deviceWithHiddenData.PlugFirmwareSoftwareVersion;
                    versionedMemoryArea.PlugVocalLanguage =
                        deviceWithHiddenData.PlugVocalLanguage;
                    versionedMemoryArea.RemoteMonitoringCall =
                        deviceWithHiddenData.RemoteMonitoringCall;
                    versionedMemoryArea.SetCorrespondent(
                        NumberCorrespondent.Correspondent1,
                        deviceWithHiddenData.Correspondent1);
                    versionedMemoryArea.SetCorrespondent(
                        NumberCorrespondent.Correspondent2,
                        deviceWithHiddenData.Correspondent2);
                    versionedMemoryArea.SetCorrespondent(
                        NumberCorrespondent.Correspondent3,
                        deviceWithHiddenData.Correspondent3);
                    versionedMemoryArea.SetCorrespondent(
                        NumberCorrespondent.Correspondent4,
                        deviceWithHiddenData.Correspondent4);
                    versionedMemoryArea.SetCorrespondent(
                        NumberCorrespondent.Correspondent5,
                        deviceWithHiddenData.Correspondent5);
                    versionedMemoryArea.SetCorrespondent(
                        NumberCorrespondent.Correspondent6,
                        deviceWithHiddenData.Correspondent6);
                    versionedMemoryArea.SetCorrespondent(
                        NumberCorrespondent.Correspondent7,
                        deviceWithHiddenData.Correspondent7);
                    versionedMemoryArea.SetCorrespondent(
                        NumberCorrespondent.Correspondent8,
                        deviceWithHiddenData.Correspondent8);
                    versionedMemoryArea.SetCorrespondentSystem(
                        deviceWithHiddenData.CorrespondentSystem);
                    versionedMemoryArea.CorrespondentService =
                        deviceWithHiddenData.CorrespondentService;
                    versionedMemoryArea.DownloadAccessInstaller =
                        deviceWithHiddenData.DownloadAccessInstaller;
                    versionedMemoryArea.DownloadAccessMonitoringOperator =
                        deviceWithHiddenData.DownloadAccessMonitoringOperator;
                    versionedMemoryArea.DownloadAccessClient =
                        deviceWithHiddenData.DownloadAccessClient;
                 
                    versionedMemoryArea.AlarmMovieSaving =
                        deviceWithHiddenData.AlarmMovieSaving;

                    versionedMemoryArea.AlarmRouting =
                        deviceWithHiddenData.AlarmRouting;

                    versionedMemoryArea.GSMPINCode =
                        deviceWithHiddenData.GSMPINCode;

                    versionedMemoryArea.GSMPUKCode =
                        deviceWithHiddenData.GSMPUKCode;

                    versionedMemoryArea.AutomaticTimeAdjustement =
                        deviceWithHiddenData.AutomaticTimeAdjustement;

                    versionedMemoryArea.AutomaticConnexionToMonitor =
                        deviceWithHiddenData.AutomaticConnexionToMonitor;

                    versionedMemoryArea.AddressMonitor =
                        deviceWithHiddenData.AddressMonitor;

                    versionedMemoryArea.IpPortMonitor =
                        deviceWithHiddenData.IpPortMonitor;

                    versionedMemoryArea.ViewcomIpPortMonitor =
                        deviceWithHiddenData.ViewcomIpPortMonitor;

                    // Passes the area and the device through as-casts, so the extended fields are
                    // copied only when both are at least at the 1003 level; otherwise the call
                    // does nothing.
                    ChangePlugSpecificalInformationExtendedx1003(versionedMemoryArea as MemoryAreaPlugUserParameters1003Bo, deviceWithHiddenData as IPluggableDevice1003Bo);

                    // The versioned area replaces the raw entry, so ApplyMemoryAreas reads the
                    // Content of the modified area.
                    memoryAreaBoToApply[TypeMemoryArea.UserParametersPlug] = versionedMemoryArea;
                }
            }
        }

        /// <summary>
        /// Change the specifical information for a plug device.
        /// </summary>
        /// <param name="versionedMemoryArea">Memory area.</param>
        /// <param name="deviceWithHiddenData">Device with hidden data.</param>
        private void ChangePlugSpecificalInformationExtendedx1003(MemoryAreaPlugUserParameters1003Bo versionedMemoryArea, IPluggableDevice1003Bo deviceWithHiddenData)
        {
            // Moves from the 1003 level to the 2003 level with the same as-cast pattern. An area
            // or device that reaches 1003 but not 2003 ends the chain with nothing more copied.
            if (versionedMemoryArea != null && deviceWithHiddenData != null)
            {
                this.ChangePlugSpecificalInformationExtendedx2003(versionedMemoryArea as MemoryAreaPlugUserParameters2003Bo, deviceWithHiddenData as IPluggableDevice2003Bo);
            }
        }

        /// <summary>
        /// Change the specifical information for a plug device.
        /// </summary>
        /// <param name="versionedMemoryArea">Memory area.</param>
        /// <param name="deviceWithHiddenData">Device with hidden data.</param>
        private void ChangePlugSpecificalInformationExtendedx2003(MemoryAreaPlugUserParameters2003Bo versionedMemoryArea, IPluggableDevice2003Bo deviceWithHiddenData)
        {
            if (versionedMemoryArea != null && deviceWithHiddenData != null)
            {
                // Keeps the device's Vds2465 encryption key number, its key and its GSM jamming
                // detection setting instead of the file's values.
                versionedMemoryArea.Vds2465EncryptionKeyNumber = deviceWithHiddenData.Vds2465EncryptionKeyNumber;
                versionedMemoryArea.Vds2465EncryptionKey = deviceWithHiddenData.Vds2465EncryptionKey;
                versionedMemoryArea.GSMJammingDetection = deviceWithHiddenData.GSMJammingDetection;
            }
        }

        /// <summary>
        /// Change the specifical information for a alarm system device.
        /// </summary>
        /// <param name="deviceWithHiddenData">Device with hidden data.</param>
        /// <param name="memoryAreaBoToApply">Memory area bo.</param>
        private void ChangeAlarmSystemSpecificalInformation(IAlarmSystemDeviceBo deviceWithHiddenData, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreaBoToApply)
        {
            MemoryAreaBo memoryAreaBo;
            // Same pattern as the plug handler but on the UserParameters entry: the area is
            // rebuilt with a direct cast to the 103 alarm system version, and nothing happens when
            // the entry is absent.
            if (memoryAreaBoToApply.TryGetValue(TypeMemoryArea.UserParameters, out memoryAreaBo))
            {
                var versionedMemoryArea = (MemoryAreaAlarmSystemUserParameters103Bo)DeviceUtils.GetVersionedMemoryArea(TypeDevice.AlarmSystem, memoryAreaBo, TypeMemoryArea.UserParameters, memoryAreaBo.Loaded);
                if (versionedMemoryArea != null && deviceWithHiddenData != null)
                {
                    // For each of the eight exits, copies the active zones on exit closed from the
                    // device, so these zone links are never taken from the file.
                    versionedMemoryArea.SetActiveZonesOnExitClosed(NumberExit.Exit1, deviceWithHiddenData.GetActiveZonesOnExitClosed(NumberExit.Exit1));
                    versionedMemoryArea.SetActiveZonesOnExitClosed(NumberExit.Exit2, deviceWithHiddenData.GetActiveZonesOnExitClosed(NumberExit.Exit2));
                    versionedMemoryArea.SetActiveZonesOnExitClosed(NumberExit.Exit3, deviceWithHiddenData.GetActiveZonesOnExitClosed(NumberExit.Exit3));
                    versionedMemoryArea.SetActiveZonesOnExitClosed(NumberExit.Exit4, deviceWithHiddenData.GetActiveZonesOnExitClosed(NumberExit.Exit4));
                    versionedMemoryArea.SetActiveZonesOnExitClosed(NumberExit.Exit5, deviceWithHiddenData.GetActiveZonesOnExitClosed(NumberExit.Exit5));
                    versionedMemoryArea.SetActiveZonesOnExitClosed(NumberExit.Exit6, deviceWithHiddenData.GetActiveZonesOnExitClosed(NumberExit.Exit6));
                    versionedMemoryArea.SetActiveZonesOnExitClosed(NumberExit.Exit7, deviceWithHiddenData.GetActiveZonesOnExitClosed(NumberExit.Exit7));
                    versionedMemoryArea.SetActiveZonesOnExitClosed(NumberExit.Exit8, deviceWithHiddenData.GetActiveZonesOnExitClosed(NumberExit.Exit8));
                    // The eight personalized group values, the personalized product count, the
                    // access code length and the four access code sets are likewise taken from the
                    // device.
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group1, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group1));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group2, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group2));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group3, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group3));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group4, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group4));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group5, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group5));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group6, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group6));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group7, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group7));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group8, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group8));
                    versionedMemoryArea.PersonnalizedProductsNumber = deviceWithHiddenData.PersonnalizedProductsNumber;
                    versionedMemoryArea.AccessCodesLength = deviceWithHiddenData.AccessCodesLength;
                    versionedMemoryArea.SetAccessCodeSetValue(AccessCodeTypes.USER_HIGH_LEVEL, deviceWithHiddenData.GetAccessCodeSetValue(AccessCodeTypes.USER_HIGH_LEVEL));
                    versionedMemoryArea.SetAccessCodeSetValue(AccessCodeTypes.USER_NORMAL_LEVEL, deviceWithHiddenData.GetAccessCodeSetValue(AccessCodeTypes.USER_NORMAL_LEVEL));
                    versionedMemoryArea.SetAccessCodeSetValue(AccessCodeTypes.ENGINEER, deviceWithHiddenData.GetAccessCodeSetValue(AccessCodeTypes.ENGINEER));
                    versionedMemoryArea.SetAccessCodeSetValue(AccessCodeTypes.MENU_ACCESS, deviceWithHiddenData.GetAccessCodeSetValue(AccessCodeTypes.MENU_ACCESS));

                    // Replaces the raw entry so ApplyMemoryAreas writes the modified area.
                    memoryAreaBoToApply[TypeMemoryArea.UserParameters] = versionedMemoryArea;
                }
            }
        }

        /// <summary>
        /// Change the specifical information for a transmittor device.
        /// </summary>
        /// <param name="deviceWithHiddenData">Device with hidden data.</param>
        /// <param name="memoryAreaBoToApply">Memory area bo.</param>
        private void ChangeTransmittorSpecificalInformation(ITransmittorDeviceBo deviceWithHiddenData, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreaBoToApply)
        {
            MemoryAreaBo memoryAreaBo;
            if (memoryAreaBoToApply.TryGetValue(TypeMemoryArea.UserParameters, out memoryAreaBo))
            {
                // For a transmittor, the UserParameters entry is rebuilt with a direct cast to the
                // 207 version. This handler runs after the plug handler and acts only when the
                // import holds a UserParameters entry.
                var versionedMemoryArea = (MemoryAreaTransmittorUserParameters207Bo)DeviceUtils.GetVersionedMemoryArea(TypeDevice.TT, memoryAreaBo, TypeMemoryArea.UserParameters, memoryAreaBo.Loaded);
                if (versionedMemoryArea != null && deviceWithHiddenData != null)
                {
                    // Group values, product count, access code length and the four access code
                    // sets keep the transmittor's values, as for the alarm system.
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group1, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group1));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group2, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group2));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group3, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group3));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group4, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group4));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group5, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group5));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group6, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group6));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group7, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group7));
                    versionedMemoryArea.SetPersonnalizedGroupValue(NumberGroup.Group8, deviceWithHiddenData.GetPersonnalizedGroupValue(NumberGroup.Group8));
                    versionedMemoryArea.PersonnalizedProductsNumber = deviceWithHiddenData.PersonnalizedProductsNumber;
                    versionedMemoryArea.AccessCodesLength = deviceWithHiddenData.AccessCodesLength;
                    versionedMemoryArea.SetAccessCodeSetValue(AccessCodeTypes.USER_HIGH_LEVEL, deviceWithHiddenData.GetAccessCodeSetValue(AccessCodeTypes.USER_HIGH_LEVEL));
                    versionedMemoryArea.SetAccessCodeSetValue(AccessCodeTypes.USER_NORMAL_LEVEL, deviceWithHiddenData.GetAccessCodeSetValue(AccessCodeTypes.USER_NORMAL_LEVEL));
                    versionedMemoryArea.SetAccessCodeSetValue(AccessCodeTypes.ENGINEER, deviceWithHiddenData.GetAccessCodeSetValue(AccessCodeTypes.ENGINEER));
                    versionedMemoryArea.SetAccessCodeSetValue(AccessCodeTypes.MENU_ACCESS, deviceWithHiddenData.GetAccessCodeSetValue(AccessCodeTypes.MENU_ACCESS));

                    // Replaces the raw entry so ApplyMemoryAreas writes the modified transmittor
                    // area.
                    memoryAreaBoToApply[TypeMemoryArea.UserParameters] = versionedMemoryArea;
                }
            }
        }

        /// <summary>
        /// Change the specifical information for a alarm device.
        /// </summary>
        /// <param name="deviceWithHiddenData">Device with hidden data.</param>
        /// <param name="memoryAreaBoToApply">Memory area bo.</param>
        private void ChangeAlarmSpecificalInformation(IAlarmDeviceBo deviceWithHiddenData, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreaBoToApply)
        {
            MemoryAreaBo memoryAreaBo;
            if (memoryAreaBoToApply.TryGetValue(TypeMemoryArea.UserParameters, out memoryAreaBo))
            {
                // The alarm area is rebuilt with a direct cast to the 300 version, and nothing
                // happens when the UserParameters entry is absent.
                var versionedMemoryArea = (MemoryAreaAlarmUserParameters300Bo)DeviceUtils.GetVersionedMemoryArea(TypeDevice.Alarm, memoryAreaBo, TypeMemoryArea.UserParameters, memoryAreaBo.Loaded);
                if (versionedMemoryArea != null && deviceWithHiddenData != null)
                {
                    // Only the function mode is kept from the device; every other field of the
                    // imported area comes from the file.
                    versionedMemoryArea.AlarmFunctionMode = deviceWithHiddenData.AlarmFunctionMode;

                    memoryAreaBoToApply[TypeMemoryArea.UserParameters] = versionedMemoryArea;
                }
            }
        }

        /// <summary>
        /// Change the specifical information for a command device.
        /// </summary>
        /// <param name="deviceWithHiddenData">Device with hidden data.</param>
        /// <param name="memoryAreaBoToApply">Memory area bo.</param>
        private void ChangeCommandSpecificalInformation(CommandDevice601Bo deviceWithHiddenData, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreaBoToApply)
        {
            MemoryAreaBo memoryAreaBo;
            if (memoryAreaBoToApply.TryGetValue(TypeMemoryArea.UserParameters, out memoryAreaBo))
            {
                // The command area is rebuilt with a direct cast to the 601 version. Only the
                // access code length is kept from the device.
                var versionedMemoryArea = (MemoryAreaCommandUserParameters601Bo)DeviceUtils.GetVersionedMemoryArea(TypeDevice.Command, memoryAreaBo, TypeMemoryArea.UserParameters, memoryAreaBo.Loaded);
                if (versionedMemoryArea != null && deviceWithHiddenData != null)
                {
                    versionedMemoryArea.AccessCodesLength = deviceWithHiddenData.AccessCodesLength;

                    memoryAreaBoToApply[TypeMemoryArea.UserParameters] = versionedMemoryArea;
                }
            }
        }

        /// <summary>
        /// Change the specifical information for a detector device.
        /// </summary>
        /// <param name="deviceWithHiddenData">Device with hidden data.</param>
        /// <param name="memoryAreaBoToApply">Memory area bo.</param>
        private void ChangeDetectorSpecificalInformation(DetectorDevice704Bo deviceWithHiddenData, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreaBoToApply)
        {
            MemoryAreaBo memoryAreaBo;
            if (memoryAreaBoToApply.TryGetValue(TypeMemoryArea.UserParameters, out memoryAreaBo))
            {
                // The detector area is rebuilt with a direct cast to the 704 version. Only the
                // group affectation is kept from the device.
                var versionedMemoryArea = (MemoryAreaDetectorUserParameters704Bo)DeviceUtils.GetVersionedMemoryArea(TypeDevice.Detector, memoryAreaBo, TypeMemoryArea.UserParameters, memoryAreaBo.Loaded);
                if (versionedMemoryArea != null && deviceWithHiddenData != null)
                {
                    versionedMemoryArea.GroupAffectation = deviceWithHiddenData.GroupAffectation;

                    memoryAreaBoToApply[TypeMemoryArea.UserParameters] = versionedMemoryArea;
                }
            }
        }

        #endregion
    }
}
