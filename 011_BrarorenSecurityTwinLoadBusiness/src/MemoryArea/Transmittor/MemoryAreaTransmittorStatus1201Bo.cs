using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;


namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
  /// <summary>
  /// The descriptor 4609 is 0x1201. This layout adds a real battery presence bit in the same
  /// configuration byte that the 0x201 layout uses for module presence.
  /// </summary>
  [TypeDevice(TypeDevice.TT)]
  [Descriptor(4609)]
  [TypeMemoryArea(TypeMemoryArea.Status)]
  public class MemoryAreaTransmittorStatus1201Bo : MemoryAreaTransmittorStatus201Bo

  {
    /// <summary >Représente le bit de la présence de la pile sur le statut de la configuration du transmetteur.</summary >
    protected const int LEARNING_TRANSMITTOR_CONFIG_BATTERY_PRESENCE_BIT = 3;

    #region BO Properties

    /// <summary >Présence de la pile.</summary >
    override public Boolean BatteryPresence
    {
      // Bit 3 of the configuration byte at offset 17 replaces the fixed true of the 0x201 layout.
      get { return GetBit(LEARNING_TRANSMITTOR_CONFIG_ADDR, LEARNING_TRANSMITTOR_CONFIG_BATTERY_PRESENCE_BIT); }
    }

    /// <summary>Cstr du bo</summary>
    /// <param name="content"></param>
    public MemoryAreaTransmittorStatus1201Bo(Byte[] content)
      : base(content)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="memoryArea"></param>
    public MemoryAreaTransmittorStatus1201Bo(MemoryAreaBo memoryArea)
      : base(memoryArea)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="parameters"></param>
    public MemoryAreaTransmittorStatus1201Bo(IDictionary<String, Object> parameters)
      : this(GetParameterMemoryArea(parameters))
    { }
    #endregion
  }
}
