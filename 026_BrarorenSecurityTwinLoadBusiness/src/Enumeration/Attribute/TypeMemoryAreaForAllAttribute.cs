/*
 * Names one memory area on a TypeDevice field, with one attribute per area.
 * EnumHelperTypeDevice.GetTypeMemoryAreaForAll gathers every instance on the field into a list.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute
{
    /// <summary>
    /// AllowMultiple is what lets a single device field name several areas; without it only one
    /// area could be attached.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    class TypeMemoryAreaForAllAttribute : global::System.Attribute
    {
        #region variables membres

        private TypeMemoryArea m_TypeMemoryAreaForAll;

        #endregion

        #region propri√©t√©s

        public TypeMemoryArea TypeMemoryAreaForAll
        {
            get { return m_TypeMemoryAreaForAll; }
            set { m_TypeMemoryAreaForAll = value; }
        }

        #endregion


        #region constructeurs

        public TypeMemoryAreaForAllAttribute(TypeMemoryArea type)
        {
            m_TypeMemoryAreaForAll = type;
        }

        #endregion
    }
}
