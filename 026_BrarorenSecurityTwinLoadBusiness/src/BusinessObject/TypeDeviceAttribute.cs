using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    /// <summary>
    /// Represents the <see cref="TypeDevice"/> used by a <see cref="IDeviceBo"/> implementation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class TypeDeviceAttribute : Attribute
    {
        /// <summary>
        /// Gets the TypeDevice corresponding to this attribute.
        /// </summary>
        public TypeDevice TypeDevice { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeDeviceAttribute"/> class.
        /// </summary>
        /// <param name="typeDevice">The device type.</param>
        public TypeDeviceAttribute(TypeDevice typeDevice)
        {
            // AllowMultiple is true, but EnumHelperType.GetTypeDeviceAttribut reads only the first
            // attribute declared directly on the class.
            TypeDevice = typeDevice;
        }
    }
}
