/*
 * Holds one function key setting made of an access type, a function, a relay and a group
 * container, and refuses a null group container when constructed. The first three values can be
 * reassigned later, while Groups has only a private setter. Equality and the hash code both use
 * all four values, so two settings that compare equal also hash alike.
 */
using System;
using log4net;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Command;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command
{
    public class CommandFunctionKeyConfiguration
    {
        #region Logs

        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea");

        #endregion

        #region Attributes

        private AlarmSystemFunctionKeyAccessType m_AccessType;
        private CommandFunctionKey m_Function;
        private GateFunctionKeyRelay m_Relay;
        private BinaryZoneContainer m_Groups;

        #endregion

        #region Accessors

        public AlarmSystemFunctionKeyAccessType AccessType { get { return m_AccessType; } set { m_AccessType = value; } }

        public CommandFunctionKey Function { get { return m_Function; } set { m_Function = value; } }

        public GateFunctionKeyRelay Relay { get { return m_Relay; } set { m_Relay = value; } }

        public BinaryZoneContainer Groups
        {
            get
            {
                return m_Groups;
            }
            // Builds a new BinaryZoneContainer from value.Content instead of keeping the given
            // instance, and reading Content fails if value is null.
            private set
            {
                m_Groups = new BinaryZoneContainer(value.Content);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Groups is checked before any field is set. The given container is kept as the same
        /// instance, unlike in the private setter.
        /// </summary>
        public CommandFunctionKeyConfiguration(AlarmSystemFunctionKeyAccessType accessType, CommandFunctionKey function, GateFunctionKeyRelay relay, BinaryZoneContainer groups)
        {
            if (groups == null)
            {
                string message = GetType().Name + " - Constructor CommandFunctionKeyConfiguration - The parameter 'groups' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("groups", "The parameter 'groups' is null");
            }

            m_AccessType = accessType;
            m_Function = function;
            m_Relay = relay;
            m_Groups = groups;
        }

        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            CommandFunctionKeyConfiguration memoryArea = obj as CommandFunctionKeyConfiguration;
            // The local is typed as CommandFunctionKeyConfiguration, so this call binds to the
            // typed overload below instead of recursing. A null obj, or one of another type,
            // arrives there as null and gives false.
            return Equals(memoryArea);
        }

        public bool Equals(CommandFunctionKeyConfiguration functionKeyConfiguration)
        {
            if (functionKeyConfiguration == null)
            {
                return false;
            }
            // The && chain stops at the first mismatch. Groups is tested for null before its
            // Equals is called, and comparing the containers is left to BinaryZoneContainer.
            return AccessType.Equals(functionKeyConfiguration.AccessType) &&
                   Function.Equals(functionKeyConfiguration.Function) &&
                   Relay.Equals(functionKeyConfiguration.Relay) &&
                   (Groups != null) && Groups.Equals(functionKeyConfiguration.Groups);
        }

        public override int GetHashCode()
        {
            // Multiplication binds before XOR, so this computes (397 * AccessType hash) ^ Function
            // hash ^ Relay hash ^ Groups hash.
            return 397 * AccessType.GetHashCode() ^ Function.GetHashCode() ^ Relay.GetHashCode() ^ Groups.GetHashCode();
        }   
    
        #endregion
    }
}
