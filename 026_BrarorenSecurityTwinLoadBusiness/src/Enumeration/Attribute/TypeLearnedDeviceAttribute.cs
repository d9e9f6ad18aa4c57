/*
 * Tags a class, not an enum field, with the TypeDevice it stands for.
 * EnumHelperAlarmSystemLearnedDeviceBo.GetTypeLearnedDevice reads it from the runtime type of a
 * learned-device object.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute
{
    /// <summary>
    /// Inherited = true lets a subclass without its own tag report its base class's device type,
    /// and AllowMultiple = false keeps the count to one per class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    class TypeLearnedDeviceAttribute : global::System.Attribute
    {
        #region variables membres

        private TypeDevice m_TypeLearnedDevice;

        #endregion

        #region propri√©t√©s

        public TypeDevice TypeLearnedDevice
        {
            get { return m_TypeLearnedDevice; }
            set { m_TypeLearnedDevice = value; }
        }

        #endregion

        #region constructeurs

        public TypeLearnedDeviceAttribute(TypeDevice typeLearnedDevice)
        {
            m_TypeLearnedDevice = typeLearnedDevice;
        }

        #endregion
    }
}
