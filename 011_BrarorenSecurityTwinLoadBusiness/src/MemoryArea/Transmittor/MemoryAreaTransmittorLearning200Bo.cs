using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;


namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
  /// <summary>
  /// The descriptor 512 is 0x200. This type only adds the group ID code on top of the base learning
  /// area.
  /// </summary>
  [TypeDevice(TypeDevice.TT)]
  [Descriptor(512)]
  [TypeMemoryArea(TypeMemoryArea.Learning)]
  public class MemoryAreaTransmittorLearning200Bo : MemoryAreaTransmittorLearningBo
  {
    /// <summary >Représente l'adresse du début de la zone INOVA ID code du grouppe.</summary >
    protected const int LEARNING_ALARMSYSTEM_INOVAID_START = 22;

    /// <summary >Représente la taille de la zone INOVA ID code du grouppe.</summary >
    protected const int LEARNING_ALARMSYSTEM_INOVAID_LENGTH = 3;

    #region Bo Properties

    /// <summary>INOVA ID code du grouppe.</summary>
    public Byte[] AlarmSystemInovaId
    {
      // Returns the 3 bytes at offsets 22, 23 and 24, so the area must hold at least 25 bytes.
      get { return GetBytes(LEARNING_ALARMSYSTEM_INOVAID_START, LEARNING_ALARMSYSTEM_INOVAID_LENGTH); }
    }
    #endregion

    /// <summary>Cstr du bo</summary>
    /// <param name="content"></param>
    public MemoryAreaTransmittorLearning200Bo(Byte[] content)
      : base(content)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="memoryArea"></param>
    public MemoryAreaTransmittorLearning200Bo(MemoryAreaBo memoryArea)
      : base(memoryArea)
    { }

    /// <summary>Cstr du bo</summary>
    /// <param name="parameters"></param>
    public MemoryAreaTransmittorLearning200Bo(IDictionary<String, Object> parameters)
      : this(GetParameterMemoryArea(parameters))
    { }
  }
}
