using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Objet métier de la zone mémoire des options usines de l'alarme confort (5100) base 6102
    /// </summary>
    [Services.ServicesContract.BusinessObject.TypeDeviceAttribute(TypeDevice.AlarmSystem)]
    [Services.ServicesContract.BusinessObject.DescriptorAttribute(24834)]
    [Services.ServicesContract.BusinessObject.TypeMemoryAreaAttribute(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaAlarmSystemFactoryOptions6102Bo : MemoryAreaAlarmSystemFactoryOptions5102Bo
    {
        #region Variables locales

        /// <summary>
        /// Adresse de la version du logiciel Transcap (version majeure)
        /// </summary>
        protected const int FACTOOP_ALARMSYSTEM_TRANSCAPVERSION_MAJOR_ADDR = 61;

        /// <summary>
        /// Adresse de la version du logiciel Transcap (version mineure)
        /// </summary>
        protected const int FACTOOP_ALARMSYSTEM_TRANSCAPVERSION_MINOR_ADDR = 62;

        /// <summary>
        /// Adresse de la version du logiciel Transcap (version build)
        /// </summary>
        protected const int FACTOOP_ALARMSYSTEM_TRANSCAPVERSION_BUILD_ADDR = 63;

        #endregion

        /// <summary>
        /// Version du logiciel Transcap
        /// </summary>
        public override Version NewTranscapSoftwareVersion
        {
            // A new Version object is built on each read from the current content, so changes to
            // the bytes show on the next read.
            get
            {
                // The three bytes at addresses 61, 62 and 63 become major, minor and build in that
                // order, for example bytes 2, 5, 17 give version 2.5.17. Each byte is 0 to 255, so
                // none of the parts can be negative and the Version constructor accepts them.
                return new Version(GetByte(FACTOOP_ALARMSYSTEM_TRANSCAPVERSION_MAJOR_ADDR),
                                   GetByte(FACTOOP_ALARMSYSTEM_TRANSCAPVERSION_MINOR_ADDR),
                                   GetByte(FACTOOP_ALARMSYSTEM_TRANSCAPVERSION_BUILD_ADDR));
            }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="content">Contenu de la zone mémoire</param>
        public MemoryAreaAlarmSystemFactoryOptions6102Bo(byte[] content)
            : base(content)
        {

        }

        /// <summary>
        /// Constructeur par copie
        /// </summary>
        /// <param name="memoryArea">Zone mémoire du Device</param>
        public MemoryAreaAlarmSystemFactoryOptions6102Bo(Services.ServicesContract.BusinessObject.MemoryAreaBo memoryArea)
            : base(memoryArea)
        {

        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="parameters">Dictionnaire des champs de l'IHM</param>
        public MemoryAreaAlarmSystemFactoryOptions6102Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {

        }
    }
}
