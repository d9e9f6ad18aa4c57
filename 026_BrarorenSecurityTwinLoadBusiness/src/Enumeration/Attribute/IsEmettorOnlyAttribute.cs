/*
 * Marks an enum field with a boolean flag, kept in m_IsEmettorOnly.
 * EnumHelperTypeDevice.IsEmettorOnly reads it back for TypeDevice values and treats a field
 * without it as false.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute
{
    /// <summary>
    /// A field takes at most one of these, because AllowMultiple is left at its default of false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    class IsEmettorOnlyAttribute : global::System.Attribute
    {
        #region variables membres

        private bool m_IsEmettorOnly;

        #endregion

        #region propri√©t√©s

        public bool IsEmettorOnly
        {
            get { return m_IsEmettorOnly; }
            set { m_IsEmettorOnly = value; }
        }

        #endregion

        #region constructeurs

        public IsEmettorOnlyAttribute(bool isEmettorOnly)
        {
            m_IsEmettorOnly = isEmettorOnly;
        }

        #endregion
    }
}
