using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Zones d'état - Learning alarm system 1100 box.
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(0x00001100)]
    [TypeMemoryArea(TypeMemoryArea.Learning)]
    public class MemoryAreaAlarmSystemLearning1100Bo : MemoryAreaAlarmSystemLearning100Bo
    {
        #region Constantes
        /// <summary>
        /// The learning alarmsystem info2 address constant.
        /// </summary>
        protected const int LEARNING_ALARMSYSTEM_INFO2_ADDR = 19;

        /// <summary>
        /// Indique si il y a un nouveau message vocal.
        /// </summary>
        protected const int LEARNING_ALARMSYSTEM_INFO2_NEWVOCALMESSAGE_BIT = 3;
        #endregion

        #region Properties
        /// <summary>
        /// Obtient ou définit indicateur pour nouveau message vocal.
        /// </summary>
        /// <value>
        /// <c>true</c>s'il y a un nouveau message vocal; sinon, <c>false</c>.
        /// </value>
        public bool NewVocalMessage
        {
            // Reads bit 3 of the byte at offset 19 of the memory area. Bit numbering and the range
            // check on the offset belong to GetBit in the base type, so an area shorter than 20
            // bytes fails there and not here.
            get { return GetBit(MemoryAreaAlarmSystemLearning1100Bo.LEARNING_ALARMSYSTEM_INFO2_ADDR, MemoryAreaAlarmSystemLearning1100Bo.LEARNING_ALARMSYSTEM_INFO2_NEWVOCALMESSAGE_BIT); }
            // Changes only bit 3 of byte 19 through SetBit, so the other flags stored in that byte
            // should keep their values. Because the address and bit are protected constants, a
            // derived layout that moves this flag has to declare its own constants and not reuse
            // these.
            set { SetBit(MemoryAreaAlarmSystemLearning1100Bo.LEARNING_ALARMSYSTEM_INFO2_ADDR, MemoryAreaAlarmSystemLearning1100Bo.LEARNING_ALARMSYSTEM_INFO2_NEWVOCALMESSAGE_BIT, value); }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaAlarmSystemLearning1100Bo"/> class.
        /// </summary>
        /// <param name="content">Un tableau d'octets contenant le contenu de la zone mémoire.</param>
        public MemoryAreaAlarmSystemLearning1100Bo(byte[] content)
            : base(content)
        { 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaAlarmSystemLearning1100Bo"/> class.
        /// </summary>
        /// <param name="memoryArea">Un objet <see cref="Business.Services.ServicesContract.BusinessObject.MemoryAreaBo"/> représentant la zone mémoire.</param>
        public MemoryAreaAlarmSystemLearning1100Bo(MemoryAreaBo memoryArea)
            : base(memoryArea) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaAlarmSystemLearning1100Bo"/> class.
        /// </summary>
        /// <param name="parameters">Le dictionnaire des valeurs.</param>
        public MemoryAreaAlarmSystemLearning1100Bo(IDictionary<string, object> parameters) : this(GetParameterMemoryArea(parameters)) { }
        #endregion
    }
}
