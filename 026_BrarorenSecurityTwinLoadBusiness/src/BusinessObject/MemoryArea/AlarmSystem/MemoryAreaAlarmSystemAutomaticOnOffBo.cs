namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    #region Using Directives

    using Enumeration;
    using Exception;
    using System;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// <para>BO de la zone mémoire de mise en marche et arrêt automatiques du système d'alarme.</para>
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.AutomaticOnOff)]
    public class MemoryAreaAlarmSystemAutomaticOnOffBo : MemoryAreaBo
    {
        #region Constructor

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="MemoryAreaAlarmSystemAutomaticOnOffBo" />.</para>
        /// </summary>
        /// <param name="content">
        /// <para>Contenu du header.</para>
        /// </param>
        public MemoryAreaAlarmSystemAutomaticOnOffBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="MemoryAreaAlarmSystemAutomaticOnOffBo" />.</para>
        /// </summary>
        /// <param name="memoryArea">
        /// <para>Zone mémoire.</para>
        /// </param>
        public MemoryAreaAlarmSystemAutomaticOnOffBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // A null area skips the check and goes to the base constructor as is.
            if (memoryArea != null)
            {
                // Only an area whose header type is AutomaticOnOff is accepted; a missing header
                // also throws.
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.AutomaticOnOff)
                {
                    string message = GetType().Name + " - Constructor MemoryAreaAlarmSystemAutomaticOnOffBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="MemoryAreaAlarmSystemAutomaticOnOffBo" />.</para>
        /// </summary>
        /// <param name="parameters">
        /// <para>Liste des paramètres.</para>
        /// </param>
        public MemoryAreaAlarmSystemAutomaticOnOffBo(IDictionary<string, object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
