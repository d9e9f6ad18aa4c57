using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Objet métier de la zone mémoire des options usines de l'alarme confort (5100) base 5102
    /// </summary>
    [Services.ServicesContract.BusinessObject.TypeDeviceAttribute(TypeDevice.AlarmSystem)]
    [Services.ServicesContract.BusinessObject.DescriptorAttribute(20738)]
    [Services.ServicesContract.BusinessObject.TypeMemoryAreaAttribute(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaAlarmSystemFactoryOptions5102Bo : MemoryAreaAlarmSystemFactoryOptions4102Bo
    {
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="content">Contenu de la zone mémoire</param>
        public MemoryAreaAlarmSystemFactoryOptions5102Bo(byte[] content)
            : base(content)
        {

        }

        /// <summary>
        /// Constructeur par copie
        /// </summary>
        /// <param name="memoryArea">Zone mémoire du Device</param>
        public MemoryAreaAlarmSystemFactoryOptions5102Bo(Services.ServicesContract.BusinessObject.MemoryAreaBo memoryArea)
            : base(memoryArea)
        {

        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="parameters">Dictionnaire des champs de l'IHM</param>
        public MemoryAreaAlarmSystemFactoryOptions5102Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {

        }
    }
}
