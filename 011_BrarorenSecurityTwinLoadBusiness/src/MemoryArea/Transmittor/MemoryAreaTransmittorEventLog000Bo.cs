using System.Collections.Generic;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
    /// <summary>
    /// Représente la zone mémoire d'un émetteur 200-3-012 contenant la date du dernier évènement du journal.
    /// </summary>
    [TypeDevice(TypeDevice.TT)]
    [Descriptor(0x0000)]
    [TypeMemoryArea(TypeMemoryArea.EventLog)]
    public class MemoryAreaTransmittorEventLog000Bo : MemoryAreaTransmittorEventLogBo
    {
        #region Constructeur

        /// <param name="content">Le contenu de la zone mémoire.</param>
        public MemoryAreaTransmittorEventLog000Bo(byte[] content) : base(content) { }

        /// <param name="memoryArea">La zone mémoire.</param>
        public MemoryAreaTransmittorEventLog000Bo(MemoryAreaBo memoryArea) : base(memoryArea) { }

        /// <param name="parameters">Les paramètres.</param>
        public MemoryAreaTransmittorEventLog000Bo(IDictionary<string, object> parameters)
          : this(GetParameterMemoryArea(parameters)) { }

        #endregion
    }
}
