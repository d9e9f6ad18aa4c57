namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    #region Using Directives

    using Enumeration;
    using Exception;
    using System;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// <para>BO de la zone mémoire d'enregistrement des paramètres utilisateur du système d'alarme.</para>
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaAlarmSystemUserParametersBo : MemoryAreaBo
    {
        #region Constructor

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="MemoryAreaAlarmSystemUserParametersBo" />.</para>
        /// </summary>
        /// <param name="content">
        /// <para>Contenu du header.</para>
        /// </param>
        public MemoryAreaAlarmSystemUserParametersBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="MemoryAreaAlarmSystemUserParametersBo" />.</para>
        /// </summary>
        /// <param name="memoryArea">
        /// <para>Zone mémoire.</para>
        /// </param>
        public MemoryAreaAlarmSystemUserParametersBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // A null area is not checked here and is left to the base constructor.
            if (memoryArea != null)
            {
                // Refuses an area whose header is missing or whose type is not UserParameters,
                // logging before throwing.
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.UserParameters)
                {
                    string message = GetType().Name + " - Constructor MemoryAreaAlarmSystemUserParametersBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="MemoryAreaAlarmSystemUserParametersBo" />.</para>
        /// </summary>
        /// <param name="parameters">
        /// <para>Liste des paramètres.</para>
        /// </param>
        public MemoryAreaAlarmSystemUserParametersBo(IDictionary<string, object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
