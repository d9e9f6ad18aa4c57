using System;
using System.Reflection;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    /// <summary>
    /// Introduce a custome attribute to be used to flag a <see cref="PropertyInfo "/> indicating
    /// the lock parameter to use to set its visibility.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class ParameterLockingAttribute : Attribute
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject");

        /// <summary>
        /// Gets the name of the parameter that is supposed to be locking.
        /// </summary>
        public string ParameterLocking { get; private set; }

        /// <summary>
        /// Representes the <see cref="TypeMemoryArea"/> of the data to find the parameter locking.
        /// </summary>
        public TypeMemoryArea TypeMemoryAreaOption { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterLockingAttribute"/> class.
        /// </summary>
        /// <param name="parameterLocking">The name of the parameter that is supposed to be locking.</param>
        /// <param name="typeMemoryArea">Represents the <see cref="TypeMemoryArea"/> of the parameter locking.</param>
        public ParameterLockingAttribute(string parameterLocking, TypeMemoryArea typeMemoryArea)
        {
            // An empty name is rejected when the attribute is constructed. Reflection builds
            // attributes on demand, so the exception surfaces from GetCustomAttributes on the
            // decorated member.
            if (string.IsNullOrEmpty(parameterLocking))
            {
                string fullErrorMessage = this.GetType().Name + " - Constructor - The parameter 'parameterLocking' is null or empty.";
                m_Logger.Error(fullErrorMessage);
                throw new ArgumentException("The parameter 'parameterLocking' is null or empty.");
            }

            // The name is resolved later, by reflection, against the memory area object for
            // TypeMemoryAreaOption. A typo is not detected here and simply makes the parameter not
            // visible.
            ParameterLocking = parameterLocking;
            TypeMemoryAreaOption = typeMemoryArea;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterLockingAttribute"/> class.
        /// </summary>
        /// <param name="parameterLocking">The name of the parameter that is supposed to be locking. The option
        /// parameter is take as default <see cref="TypeMemoryArea"/>.</param>
        public ParameterLockingAttribute(string parameterLocking)
            : this(parameterLocking, TypeMemoryArea.FactoryOptions)
        {
        }
    }
}
