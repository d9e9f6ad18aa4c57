/*
 * Holds one Inorec relay setting as a Mode and a Canal value. Value equality covers both fields,
 * so instances can be compared or used as keys.
 */
using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Inorec;
using log4net;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec
{
    public class InorecRelayConfiguration
    {
        public InorecRelayConfigurationMode Mode
        {
            get { return m_Mode; }
            set { m_Mode = value; }
        }
        public InorecRelayConfigurationCanal Canal
        {
            get { return m_Canal; }
            set { m_Canal = value; }
        }

        /// <summary>
        /// The only constructor overwrites both fields, so these initial values never survive
        /// construction.
        /// </summary>
        private InorecRelayConfigurationMode m_Mode = InorecRelayConfigurationMode.RelayOnOff;
        private InorecRelayConfigurationCanal m_Canal = InorecRelayConfigurationCanal.ArmedOnOff;

        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea");

        public InorecRelayConfiguration(InorecRelayConfigurationMode mode, InorecRelayConfigurationCanal canal)
        {
            m_Mode = mode;
            m_Canal = canal;
        }

        public override bool Equals(object obj)
        {
            InorecRelayConfiguration relayConfiguration = obj as InorecRelayConfiguration;
            // The as cast turns null or any other type into null, so the typed overload returns
            // false.
            return Equals(relayConfiguration);
        }

        public bool Equals(InorecRelayConfiguration relayConfiguration)
        {
            //Check for null
            if (relayConfiguration == null)
            {
                return false;
            }

            // Both fields must match, and these are the same two fields the hash uses, so equal
            // objects hash alike.
            return Mode.Equals(relayConfiguration.Mode)
                && Canal.Equals(relayConfiguration.Canal);
        }

        public override int GetHashCode()
        {
            // Using ^ operator (exclusive OR) for a better hash policy
            return 397 * Mode.GetHashCode() ^ Canal.GetHashCode();
        }
    }
}
