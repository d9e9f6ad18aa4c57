/*
 * Carries a boolean flag on a TypeDevice field, returned by
 * EnumHelperTypeDevice.UseAddressInovaAlarmSystem. A field without this attribute is treated as
 * false.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute
{
    [AttributeUsage(AttributeTargets.Field)]
    class UseAddressInovaAlarmSystemAttribute : global::System.Attribute
    {
        #region variables membres

        /// <summary>
        /// Backing store shared by the constructor and the property, which reads and writes it
        /// directly.
        /// </summary>
        private bool m_UseAddressInovaAlarmSystem;

        #endregion

        #region propri√©t√©s

        public bool UseAddressInovaAlarmSystem
        {
            get { return m_UseAddressInovaAlarmSystem; }
            set { m_UseAddressInovaAlarmSystem = value; }
        }

        #endregion

        #region constructeurs

        public UseAddressInovaAlarmSystemAttribute(bool useAddressInovaAlarmSystem)
        {
            m_UseAddressInovaAlarmSystem = useAddressInovaAlarmSystem;
        }

        #endregion
    }
}
