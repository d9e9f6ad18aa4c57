/*
 * Declares a factory-options memory area that adds no members of its own. It inherits everything
 * from MemoryAreaTransmittorFactoryOptions1202Bo, including the two-byte transcap version at
 * offset 33, which logs and returns 0 on MemoryAreaException. Its constructors only forward to the
 * base, and the dictionary one first goes through GetParameterMemoryArea.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;


namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
  /// <summary>
  /// Descriptor 8706 is 0x2202 in hex, matching the class-name suffix, just as 514, 4610 and 12802
  /// do for the sibling classes.
  /// </summary>
  [TypeDevice(TypeDevice.TT)]
  [Descriptor(8706)]
  [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
  public class MemoryAreaTransmittorFactoryOptions2202Bo : MemoryAreaTransmittorFactoryOptions1202Bo

  {

    /// <summary>Cstr du bo</summary>
    /// <param name="content"></param>
    public MemoryAreaTransmittorFactoryOptions2202Bo(Byte[] content)
      : base(content)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="memoryArea"></param>
    public MemoryAreaTransmittorFactoryOptions2202Bo(MemoryAreaBo memoryArea)
      : base(memoryArea)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="parameters"></param>
    public MemoryAreaTransmittorFactoryOptions2202Bo(IDictionary<String, Object> parameters)
      : this(GetParameterMemoryArea(parameters))
    { }
  }
}
