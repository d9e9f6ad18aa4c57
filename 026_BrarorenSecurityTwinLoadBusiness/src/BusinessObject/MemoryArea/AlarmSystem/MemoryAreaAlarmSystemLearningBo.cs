namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    #region Using Directives

    using Enumeration;
    using Exception;
    using System;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// <para>BO de la zone mémoire d'enregistrement des périphériques radios du système d'alarme.</para>
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.Learning)]
    public class MemoryAreaAlarmSystemLearningBo : MemoryAreaBo
    {
        #region Constructor

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="MemoryAreaAlarmSystemLearningBo" />.</para>
        /// </summary>
        /// <param name="content">
        /// <para>Contenu du header.</para>
        /// </param>
        public MemoryAreaAlarmSystemLearningBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="MemoryAreaAlarmSystemLearningBo" />.</para>
        /// </summary>
        /// <param name="memoryArea">
        /// <para>Zone mémoire.</para>
        /// </param>
        public MemoryAreaAlarmSystemLearningBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // A null area is handed to the base without the type check.
            if (memoryArea != null)
            {
                // Only a Learning area with a header is accepted; anything else throws
                // MemoryAreaException.
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.Learning)
                {
                    string message = GetType().Name + " - Constructor MemoryAreaAlarmSystemLearningBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="MemoryAreaAlarmSystemLearningBo" />.</para>
        /// </summary>
        /// <param name="parameters">
        /// <para>Liste des paramètres.</para>
        /// </param>
        public MemoryAreaAlarmSystemLearningBo(IDictionary<string, object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
