/*
 * Holds one input-card relay setting: an activation type, the events that switch the relay on and
 * off, and a byte activation duration. Equality and hashing cover all four fields, so two
 * instances with the same settings compare equal and hash alike.
 */
using System;
using log4net;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.InputCard
{
    /// <remarks>
    /// spec carte entrée VF_9964270_Ind3_Scenarios.xlsx, onglet MemoryArea
    /// </remarks>
    public class InputCardRelayConfiguration
    {
        public InputCardRelayActivationType ActivationType
        {
            get { return m_ActivationType; }
            set { m_ActivationType = value; }
        }
        public InputCardRelayConfigurationOnEvent OnTriggerEvent
        {
            get { return m_OnTriggerEvent; }
            set { m_OnTriggerEvent = value; }
        }
        public InputCardRelayConfigurationOffEvent OffTriggerEvent
        {
            get { return m_OffTriggerEvent; }
            set { m_OffTriggerEvent = value; }
        }
        /// <summary>
        /// Stored as a byte, so the value runs from 0 to 255.
        /// </summary>
        public byte ActivationDuration
        {
            get { return m_ActivationDuration; }
            set { m_ActivationDuration = value; }
        }

        private InputCardRelayActivationType m_ActivationType;
        private InputCardRelayConfigurationOnEvent m_OnTriggerEvent;
        private InputCardRelayConfigurationOffEvent m_OffTriggerEvent;
        private byte m_ActivationDuration;

        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea");

        /// <summary>
        /// Every field is set here, and there is no parameterless constructor.
        /// </summary>
        public InputCardRelayConfiguration(InputCardRelayActivationType activationType, InputCardRelayConfigurationOnEvent onTriggerEvent, InputCardRelayConfigurationOffEvent offTriggerEvent, byte activationDuration)
        {
            m_ActivationType = activationType;
            m_OnTriggerEvent = onTriggerEvent;
            m_OffTriggerEvent = offTriggerEvent;
            m_ActivationDuration = activationDuration;
        }

        public override bool Equals(object obj)
        {
            InputCardRelayConfiguration relayConfiguration = obj as InputCardRelayConfiguration;
            // The as cast turns null or any non-matching type into null, which the typed overload
            // answers with false.
            return Equals(relayConfiguration);
        }

        public bool Equals(InputCardRelayConfiguration relayConfiguration)
        {
            //Check for null
            if (relayConfiguration == null)
            {
                return false;
            }

            // All four fields must be equal, and the enum and byte Equals methods compare values.
            return ActivationType.Equals(relayConfiguration.ActivationType)
                && OnTriggerEvent.Equals(relayConfiguration.OnTriggerEvent)
                && OffTriggerEvent.Equals(relayConfiguration.OffTriggerEvent)
                && ActivationDuration.Equals(relayConfiguration.ActivationDuration);
        }

        public override int GetHashCode()
        {
            // Using ^ operator (exclusive OR) for a better hash policy
            return 397 * ActivationType.GetHashCode() ^ OnTriggerEvent.GetHashCode() ^ OffTriggerEvent.GetHashCode() ^ ActivationDuration.GetHashCode();
        }
    }
}
