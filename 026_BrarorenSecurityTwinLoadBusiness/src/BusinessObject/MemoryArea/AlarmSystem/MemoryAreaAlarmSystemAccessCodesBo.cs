namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    #region Using Directives

    using Enumeration;
    using Exception;
    using System;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// <para>BO de la zone mémoire d'enregistrement des codes d'accès du système d'alarme.</para>
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.AccessCodes)]
    public class MemoryAreaAlarmSystemAccessCodesBo : MemoryAreaBo
    {
        #region Constructor

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="MemoryAreaAlarmSystemAccessCodesBo" />.</para>
        /// </summary>
        /// <param name="content">
        /// <para>Contenu du header.</para>
        /// </param>
        public MemoryAreaAlarmSystemAccessCodesBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="MemoryAreaAlarmSystemAccessCodesBo" />.</para>
        /// </summary>
        /// <param name="memoryArea">
        /// <para>Zone mémoire.</para>
        /// </param>
        public MemoryAreaAlarmSystemAccessCodesBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // A null area is passed on to the base without a type check here.
            if (memoryArea != null)
            {
                // Refuses an area whose header is missing or has a different type, so the object
                // always holds an access-codes area.
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.AccessCodes)
                {
                    string message = GetType().Name + " - Constructor MemoryAreaAlarmSystemAccessCodesBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="MemoryAreaAlarmSystemAccessCodesBo" />.</para>
        /// </summary>
        /// <param name="parameters">
        /// <para>Liste des paramètres.</para>
        /// </param>
        public MemoryAreaAlarmSystemAccessCodesBo(IDictionary<string, object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
