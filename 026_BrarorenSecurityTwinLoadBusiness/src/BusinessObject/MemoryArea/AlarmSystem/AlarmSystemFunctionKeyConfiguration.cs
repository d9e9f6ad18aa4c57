using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business class representing the configuration of a function key.
    /// </summary>
    public class AlarmSystemFunctionKeyConfiguration
    {
        // Alarm System Function Key Configuration Logger
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea");

        /// <summary>
        /// Permission to access for uninstalled badge.
        ///
        /// Size : 1 byte.
        /// Possible values : AlarmSystemFunctionKeyAccessType.On = 0,
        /// AlarmSystemFunctionKeyAccessType.Off = 1
        /// </summary>
        private AlarmSystemFunctionKeyAccessType m_AccessType;

        /// <summary>
        /// Corresponding to function key.
        ///
        /// Size : 1 byte.
        /// Possible values : AlarmSystemFunctionKey.Partial = 0,
        /// AlarmSystemFunctionKey.Total = 1,
        /// AlarmSystemFunctionKey.Relayer = 2
        /// </summary>
        private AlarmSystemFunctionKey m_Function;

        /// <summary>
        /// Corresponding of the function keys.
        /// Bit set to one if zone activated by associated function key
        /// Contains a binary zone container object
        ///
        /// Size : 1 byte.
        /// </summary>
        private BinaryZoneContainer m_Groups;

        /// <summary>
        /// The access type
        /// </summary>
        public AlarmSystemFunctionKeyAccessType AccessType
        {
            get { return m_AccessType; }
            // AccessType and Function can be changed after construction, which changes the results
            // of Equals and GetHashCode. Changing them while the object is a key in a hash set or
            // dictionary loses it there.
            set { m_AccessType = value; }
        }

        /// <summary>
        /// The function key
        /// </summary>
        public AlarmSystemFunctionKey Function
        {
            get { return m_Function; }
            set { m_Function = value; }
        }

        /// <summary>
        /// The groups
        /// </summary>
        public BinaryZoneContainer Groups
        {
            get { return m_Groups; }
            // The setter is private and copies from value.Content. After construction, Groups can
            // only change through the container instance that was passed in.
            private set { m_Groups = new BinaryZoneContainer(value.Content); }
        }

        /// <summary>
        /// Constructor of AlarmSystemFunctionKeyConfiguration.
        /// </summary>
        /// <param name="accessType">Access type.</param>
        /// <param name="function">Function.</param>
        /// <param name="groups">Groups.</param>
        public AlarmSystemFunctionKeyConfiguration(AlarmSystemFunctionKeyAccessType accessType, AlarmSystemFunctionKey function, BinaryZoneContainer groups)
        {
            // Check if the 'groups' parameter is null
            if (groups == null)
            {
                String message = GetType().Name + " - Constructor AlarmSystemFunctionKeyConfiguration - The parameter 'groups' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("groups", "The parameter 'groups' is null");
            }

            m_AccessType = accessType;
            m_Function = function;
            // The caller's container is stored by reference, with no copy.
            m_Groups = groups;
        }

        public override Boolean Equals(Object obj)
        {
            AlarmSystemFunctionKeyConfiguration alarmSystemFunctionKeyObj = obj as AlarmSystemFunctionKeyConfiguration;

            return Equals(alarmSystemFunctionKeyObj);
        }

        public Boolean Equals(AlarmSystemFunctionKeyConfiguration functionKeyConfiguration)
        {
            // If it is a null reference return false
            if (functionKeyConfiguration == null)
            {
                return false;
            }

            // Equality requires the same access type, the same function and equal group
            // containers.
            return (AccessType.Equals(functionKeyConfiguration.AccessType)
                    && Function.Equals(functionKeyConfiguration.Function)
                    && Groups != null && Groups.Equals(functionKeyConfiguration.Groups));
        }

        public override Int32 GetHashCode()
        {
            // The hash covers the same fields as Equals, so equal configurations produce equal
            // hashes.
            return (397 * AccessType.GetHashCode()) ^ Function.GetHashCode() ^ Groups.GetHashCode();
        }
    }
}
