using System;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
	/// <summary>
    /// Represents the <see cref="EnumHelperType"/> class extension.
    /// </summary>
    public static class EnumHelperType
    {
        /// <summary>
        /// Gets the type of the device attribut.
        /// </summary>
        /// <param name="type">The Device type.</param>
        /// <returns></returns>
        public static TypeDevice GetTypeDeviceAttribut(this Type type)
        {
            // A null type falls through to Unknown instead of throwing, so callers always get a
            // TypeDevice back.
            if (type != null)
            {
                // Only attributes declared directly on this type are read (inherit is false), so a
                // subclass without its own TypeDeviceAttribute yields Unknown even if its base
                // declares one.
                object[] attributes = type.GetCustomAttributes(typeof(TypeDeviceAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    // The attribute allows multiple uses; only the first one returned is taken.
                    return ((TypeDeviceAttribute)attributes[0]).TypeDevice;
                }
            }

            return TypeDevice.Unknown;
        }
    }
}
