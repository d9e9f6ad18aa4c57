using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;


namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
  /// <summary>
  /// The descriptor 514 is 0x202, the suffix of the class name. Later layouts (0x1202, 0x2202,
  /// 0x3202) derive from this one, so its addresses and bit numbers must stay valid for all of
  /// them.
  /// </summary>
  [TypeDevice(TypeDevice.TT)]
  [Descriptor(514)]
  [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
  public class MemoryAreaTransmittorFactoryOptions202Bo : MemoryAreaTransmittorFactoryOptionsBo
  {
    /// <summary >Représente l'adresse de la version majeure du logiciel.</summary >
    protected const int FACTOOP_TRANSMITTOR_FIRMWAREVERSION_MAJOR_ADDR = 16;

    /// <summary >Représente l'adresse de la version mineure du logiciel.</summary >
    protected const int FACTOOP_TRANSMITTOR_FIRMWAREVERSION_MINOR_ADDR = 17;

    /// <summary >Représente l'adresse du build du logiciel.</summary >
    protected const int FACTOOP_TRANSMITTOR_FIRMWAREVERSION_BUILD_ADDR = 18;

    /// <summary >Représente l'adresse de la zone parameterslock1.</summary >
    protected const int FACTOOP_TRANSMITTOR_PARAMETERSLOCKS1_ADDR = 29;

    /// <summary >Représente le bit du verrou de la bi-bande.</summary >
    protected const int FACTOOP_TRANSMITTOR_PARAMETERSLOCKS1_DUALBANDCONTROL_BIT = 0;

    /// <summary >Représente le bit du verrou de la signalisation de la LED bleu.</summary >
    protected const int FACTOOP_TRANSMITTOR_PARAMETERSLOCKS1_BLUELEDSIGNALIZATION_BIT = 1;

    /// <summary >Représente le bit du verrou de la configuration des touches de fonction.</summary >
    protected const int FACTOOP_TRANSMITTOR_PARAMETERSLOCKS1_FUNCTIONKEYCONFIGURATION_BIT = 3;

    /// <summary >Représente le bit du verrou de la langue vocale.</summary >
    protected const int FACTOOP_TRANSMITTOR_PARAMETERSLOCKS1_VOCALLANGUAGE_BIT = 4;

    /// <summary >Représente l'adresse de la zone parameterslock2.</summary >
    protected const int FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_ADDR = 30;

    /// <summary >Représente le bit du verrou de la longueur des codes d'accés.</summary >
    protected const int FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_ACCESSCODESLENGTH_BIT = 0;

    /// <summary >Représente le bit du verrou du niveau d'indication sonore.</summary >
    protected const int FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_SOUNDINDICATIONLEVEL_BIT = 1;

    /// <summary >Représente le bit du verrou du système antimasque.</summary >
    protected const int FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_ANTIMASKSYSTEM_BIT = 2;

    /// <summary >Représente le bit du verrou du système antiarrachement.</summary >
    protected const int FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_RADIOANTITAMPERSYSTEM_BIT = 3;

    /// <summary >Représente le bit du verrou des commutations de lignes.</summary >
    protected const int FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_LINESWITCHING_BIT = 4;

    /// <summary >Représente le bit du verrou de la gestion des anomalies radio.</summary >
    protected const int FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_RADIOANOMALYHANDLING_BIT = 5;

    /// <summary >Représente le bit du verrou de l'autorisation de transmission en mode installation.</summary >
    protected const int FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_INSTALLATIONMODEAPTRANSMISSIONAUTORISATION_BIT = 7;
    #region BO Properties

    /// <summary >Version du logiciel du transmetteur.</summary >
    public Version FirmwareSoftwareVersion
    {
      // Each part of the version is one raw byte at offsets 16, 17 and 18. For example, bytes 2,
      // 5, 11 give 2.5.11, and no part can exceed 255.
      get { return new Version(GetByte(FACTOOP_TRANSMITTOR_FIRMWAREVERSION_MAJOR_ADDR), GetByte(FACTOOP_TRANSMITTOR_FIRMWAREVERSION_MINOR_ADDR), GetByte(FACTOOP_TRANSMITTOR_FIRMWAREVERSION_BUILD_ADDR)); }
    }

    /// <summary >Verrou du contrôle bi-bande.</summary >
    public Boolean DualBandControlLock
    {
      // The four lock properties of parameterslock1 share the byte at offset 29. Bit 0 is the
      // least significant one, and bit 2 of this byte is not mapped here.
      get { return GetBit(FACTOOP_TRANSMITTOR_PARAMETERSLOCKS1_ADDR, FACTOOP_TRANSMITTOR_PARAMETERSLOCKS1_DUALBANDCONTROL_BIT); }
    }

    /// <summary >Verrou de la signalisation de la LED bleu.</summary >
    public Boolean BlueLEDSignalizationLock
    {
      // Bit 1 of the byte at offset 29.
      get { return GetBit(FACTOOP_TRANSMITTOR_PARAMETERSLOCKS1_ADDR, FACTOOP_TRANSMITTOR_PARAMETERSLOCKS1_BLUELEDSIGNALIZATION_BIT); }
    }

    /// <summary >Verrou de la configuration des touches de fonction.</summary >
    public Boolean FunctionKeyConfigurationLock
    {
      // Bit 3 of the byte at offset 29.
      get { return GetBit(FACTOOP_TRANSMITTOR_PARAMETERSLOCKS1_ADDR, FACTOOP_TRANSMITTOR_PARAMETERSLOCKS1_FUNCTIONKEYCONFIGURATION_BIT); }
    }

    /// <summary >Verrou de la langue vocale.</summary >
    public Boolean VocalLanguageLock
    {
      // Bit 4 of the byte at offset 29.
      get { return GetBit(FACTOOP_TRANSMITTOR_PARAMETERSLOCKS1_ADDR, FACTOOP_TRANSMITTOR_PARAMETERSLOCKS1_VOCALLANGUAGE_BIT); }
    }

    /// <summary >Verrou de la longueur des codes d'accés.</summary >
    public Boolean AccessCodesLengthLock
    {
      // The seven lock properties of parameterslock2 share the byte at offset 30. Bits 0 to 5 and
      // bit 7 are mapped, and bit 6 is not.
      get { return GetBit(FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_ADDR, FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_ACCESSCODESLENGTH_BIT); }
    }

    /// <summary >Verrou du niveau d'indication sonore.</summary >
    public Boolean SoundIndicationLevelLock
    {
      // Bit 1 of the byte at offset 30.
      get { return GetBit(FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_ADDR, FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_SOUNDINDICATIONLEVEL_BIT); }
    }

    /// <summary >Verrou du système antimasque.</summary >
    public Boolean AntiMaskSystemLock
    {
      // Bit 2 of the byte at offset 30.
      get { return GetBit(FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_ADDR, FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_ANTIMASKSYSTEM_BIT); }
    }

    /// <summary >Verrou du système antiarrachement.</summary >
    public Boolean RadioAntiTamperSystemLock
    {
      // Bit 3 of the byte at offset 30.
      get { return GetBit(FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_ADDR, FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_RADIOANTITAMPERSYSTEM_BIT); }
    }

    /// <summary >Verrou de la commutation de lignes.</summary >
    public Boolean LineSwitchingLock
    {
      // Bit 4 of the byte at offset 30.
      get { return GetBit(FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_ADDR, FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_LINESWITCHING_BIT); }
    }

    /// <summary >Verrou de la gestion des anomalies radio.</summary >
    public Boolean RadioAnomalyHandlingLock
    {
      // Bit 5 of the byte at offset 30.
      get { return GetBit(FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_ADDR, FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_RADIOANOMALYHANDLING_BIT); }
    }

    /// <summary >Verrou de la gestion des autorisations de transferer en mode installation.</summary >
    public Boolean InstallationModeAPTransmissionAutorisationLock
    {
      // Bit 7, the highest bit of the byte at offset 30.
      get { return GetBit(FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_ADDR, FACTOOP_TRANSMITTOR_PARAMETERSLOCKS2_INSTALLATIONMODEAPTRANSMISSIONAUTORISATION_BIT); }
    }

    /// <summary>
    /// This layout stores no transcap version, so it reports 0. The 0x1202 layout overrides it with
    /// a value read from memory.
    /// </summary>
    virtual public Int32 TranscapSoftwareVersion
    {
      get { return 0; }
    }

    /// <summary>
    /// Unless a subclass overrides it, this builds 0.n.0 from the numeric transcap version n. For
    /// example, 300 gives 0.300.0, and a missing version gives 0.0.0.
    /// </summary>
    virtual public Version NewTranscapSoftwareVersion
    {
      // This goes through the virtual property, so a subclass that reads a real value gets it here
      // without overriding this property too.
      get { return new Version(0, this.TranscapSoftwareVersion, 0); }
    }
    #endregion


    /// <summary>Cstr du bo</summary>
    /// <param name="content"></param>
    public MemoryAreaTransmittorFactoryOptions202Bo(Byte[] content)
      : base(content)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="memoryArea"></param>
    public MemoryAreaTransmittorFactoryOptions202Bo(MemoryAreaBo memoryArea)
      : base(memoryArea)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="parameters"></param>
    public MemoryAreaTransmittorFactoryOptions202Bo(IDictionary<String, Object> parameters)
      : this(GetParameterMemoryArea(parameters))
    { }
  }
}
