using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;


namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
  /// <summary>
  /// The descriptor 12802 is 0x3202. From this layout on, the transcap version is a three-part
  /// version rather than a single number.
  /// </summary>
  [TypeDevice(TypeDevice.TT)]
  [Descriptor(12802)]
  [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
  public class MemoryAreaTransmittorFactoryOptions3202Bo : MemoryAreaTransmittorFactoryOptions2202Bo

  {
    /// <summary >Représente l'adresse  de la version majeur du transcap.</summary >
    protected const int FACTOOP_TRANSMITTOR_TRANSCAPVERSION_MAJOR_ADDR = 33;

    /// <summary >Représente l'adresse de la version mineure du transcap.</summary >
    protected const int FACTOOP_TRANSMITTOR_TRANSCAPVERSION_MINOR_ADDR = 34;

    /// <summary >Représente l'adresse du build du transcap.</summary >
    protected const int FACTOOP_TRANSMITTOR_TRANSCAPVERSION_BUILD_ADDR = 35;

    #region BO Properties

    /// <summary>Version du logiciel du transcap.</summary>
    public override Version NewTranscapSoftwareVersion
    {
      // These are three single bytes at offsets 33 to 35, so the area needs at least 36 bytes.
      // Unlike the inherited TranscapSoftwareVersion, no exception is caught here. The inherited
      // two-byte number still reads offsets 33 and 34, the same bytes as major and minor.
      get { return new Version(this.GetByte(FACTOOP_TRANSMITTOR_TRANSCAPVERSION_MAJOR_ADDR), this.GetByte(FACTOOP_TRANSMITTOR_TRANSCAPVERSION_MINOR_ADDR), this.GetByte(FACTOOP_TRANSMITTOR_TRANSCAPVERSION_BUILD_ADDR)); }
    }
    #endregion

    /// <summary>Cstr du bo</summary>
    /// <param name="content"></param>
    public MemoryAreaTransmittorFactoryOptions3202Bo(Byte[] content)
      : base(content)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="memoryArea"></param>
    public MemoryAreaTransmittorFactoryOptions3202Bo(MemoryAreaBo memoryArea)
      : base(memoryArea)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="parameters"></param>
    public MemoryAreaTransmittorFactoryOptions3202Bo(IDictionary<String, Object> parameters)
      : this(GetParameterMemoryArea(parameters))
    { }
  }
}
