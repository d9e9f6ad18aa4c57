using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;


namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
  /// <summary>
  /// The descriptor 513 is 0x201. RTC, GSM and IP module presence share the byte at offset 17, in
  /// bits 0, 1 and 2. Bit 3 is left for battery presence in later layouts.
  /// </summary>
  [TypeDevice(TypeDevice.TT)]
  [Descriptor(513)]
  [TypeMemoryArea(TypeMemoryArea.Status)]
  public class MemoryAreaTransmittorStatus201Bo : MemoryAreaTransmittorStatusBo

  {
    /// <summary >Représente l'adresse du début du statut de la configuration du transmetteur.</summary >
    protected const int LEARNING_TRANSMITTOR_CONFIG_ADDR = 17;

    /// <summary >Représente le bit de la présence du module rtc sur le statut de la configuration du transmetteur.</summary >
    protected const int LEARNING_TRANSMITTOR_CONFIG_PLUGRTC_BIT = 0;

    /// <summary >Représente le bit de la présence du module GSM sur le statut de la configuration du transmetteur.</summary >
    protected const int LEARNING_TRANSMITTOR_CONFIG_PLUGGSM_BIT = 1;

    /// <summary >Représente le bit de la présence du module IP sur le statut de la configuration du transmetteur.</summary >
    protected const int LEARNING_TRANSMITTOR_CONFIG_PLUGIP_BIT = 2;

    #region BO Properties

    /// <summary>Présence du module RTC.</summary>
    public Boolean PlugRTC
    {
      // Bit 0, the least significant bit of the byte at offset 17.
      get { return GetBit(LEARNING_TRANSMITTOR_CONFIG_ADDR, LEARNING_TRANSMITTOR_CONFIG_PLUGRTC_BIT); }
    }

    /// <summary >Présence du module GSM.</summary >
    public Boolean PlugGSM
    {
      // Bit 1 of the byte at offset 17.
      get { return GetBit(LEARNING_TRANSMITTOR_CONFIG_ADDR, LEARNING_TRANSMITTOR_CONFIG_PLUGGSM_BIT); }
    }

    /// <summary >Présence du module IP.</summary >
    public Boolean PlugIP
    {
      // Bit 2 of the byte at offset 17.
      get { return GetBit(LEARNING_TRANSMITTOR_CONFIG_ADDR, LEARNING_TRANSMITTOR_CONFIG_PLUGIP_BIT); }
    }

    /// <summary >Présence de la pile.</summary >
    virtual public Boolean BatteryPresence
    {
      // This layout has no battery bit, so the battery is always reported as present. The 0x1201
      // layout overrides this with bit 3 of the configuration byte.
      get { return true; }
    }
    #endregion

    /// <summary>Cstr du bo</summary>
    /// <param name="content"></param>
    public MemoryAreaTransmittorStatus201Bo(Byte[] content)
      : base(content)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="memoryArea"></param>
    public MemoryAreaTransmittorStatus201Bo(MemoryAreaBo memoryArea)
      : base(memoryArea)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="parameters"></param>
    public MemoryAreaTransmittorStatus201Bo(IDictionary<String, Object> parameters)
      : this(GetParameterMemoryArea(parameters))
    { }
  }
}
