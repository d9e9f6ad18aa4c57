/*
 * Names a single memory area on a TypeDevice field.
 * EnumHelperTypeDevice.GetTypeMemoryAreaForDescriptor returns it, or TypeMemoryArea.Unknown when
 * the field carries none.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute
{
    [AttributeUsage(AttributeTargets.Field)]
    class TypeMemoryAreaForDescriptorAttribute : global::System.Attribute
    {
        #region variables membres

        /// <summary>
        /// Set only through the constructor or the property setter; a field holds at most one
        /// instance because AllowMultiple is not enabled.
        /// </summary>
        private TypeMemoryArea m_TypeMemoryAreaForDescriptor;

        #endregion

        #region propri√©t√©s

        public TypeMemoryArea TypeMemoryAreaForDescriptor
        {
            get { return m_TypeMemoryAreaForDescriptor; }
            set { m_TypeMemoryAreaForDescriptor = value; }
        }

        #endregion

        #region constructeurs

        public TypeMemoryAreaForDescriptorAttribute(TypeMemoryArea type)
        {
            m_TypeMemoryAreaForDescriptor = type;
        }

        #endregion
    }
}
