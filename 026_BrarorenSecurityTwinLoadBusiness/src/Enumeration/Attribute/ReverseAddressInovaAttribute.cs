/*
 * Stores a boolean flag on an enum field, read back by EnumHelperTypeDevice.ReverseAddressInova
 * for TypeDevice values.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute
{
    [AttributeUsage(AttributeTargets.Field)]
    class ReverseAddressInovaAttribute : global::System.Attribute
    {
        #region variables membres

        /// <summary>
        /// Backing store written by both the constructor and the setter; the helper reads a field
        /// that lacks this attribute as false.
        /// </summary>
        private bool m_ReverseAddressInova;

        #endregion

        #region propri√©t√©s

        public bool ReverseAddressInova
        {
            get { return m_ReverseAddressInova; }
            set { m_ReverseAddressInova = value; }
        }

        #endregion

        #region constructeurs

        public ReverseAddressInovaAttribute(bool reverseAddressInova)
        {
            m_ReverseAddressInova = reverseAddressInova;
        }

        #endregion
    }
}
