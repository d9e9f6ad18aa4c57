using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;


namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
  /// <summary>
  /// The descriptor is the version suffix read in hex: 4610 is 0x1202. This layout adds a transcap
  /// version to the 0x202 factory options and keeps every address of the base.
  /// </summary>
  [TypeDevice(TypeDevice.TT)]
  [Descriptor(4610)]
  [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
  public class MemoryAreaTransmittorFactoryOptions1202Bo : MemoryAreaTransmittorFactoryOptions202Bo

  {
    /// <summary >Représente l'adresse du début de la version du logiciel du transcap.</summary >
    protected const int FACTOOP_TRANSMITTOR_TRANSCAPVERSION_START = 33;

    /// <summary >Représente le taille de la version du logiciel du transcap.</summary >
    protected const int FACTOOP_TRANSMITTOR_TRANSCAPVERSION_LENGTH = 2;

    #region BO Properties

    /// <summary>Version du logiciel du transcap.</summary>
    public override int TranscapSoftwareVersion
    {
      // Reads two bytes starting at offset 33, so the area must hold at least 35 bytes (offsets 0
      // to 34).
      get
      {
        try
        {
          return GetNumberFromBytes(FACTOOP_TRANSMITTOR_TRANSCAPVERSION_START, FACTOOP_TRANSMITTOR_TRANSCAPVERSION_LENGTH);
        }
        catch (MemoryAreaException)
        {
          // A too-short area is logged rather than rethrown. Callers then see a version of 0, the
          // same value the 0x202 layout reports when it has no transcap version at all.
          MemoryAreaBo.m_Logger.Error(GetType().Name + " - TranscapSoftwareVersion throws an exception because the transmittor's hardware memory is too short for its firmware version");

          return 0;
        }

      }
    }

    #endregion

    /// <summary>Cstr du bo</summary>
    /// <param name="content"></param>
    public MemoryAreaTransmittorFactoryOptions1202Bo(Byte[] content)
      : base(content)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="memoryArea"></param>
    public MemoryAreaTransmittorFactoryOptions1202Bo(MemoryAreaBo memoryArea)
      : base(memoryArea)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="parameters"></param>
    public MemoryAreaTransmittorFactoryOptions1202Bo(IDictionary<String, Object> parameters)
      : this(GetParameterMemoryArea(parameters))
    { }
  }
}
