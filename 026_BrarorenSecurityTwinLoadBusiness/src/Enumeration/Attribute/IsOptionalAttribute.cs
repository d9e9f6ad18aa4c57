/*
 * Pairs an optional flag with a TypeDevice, so one enum field can give a different answer for each
 * device type. EnumHelperTypeMemoryArea.IsOptional returns the flag of the first instance whose
 * TypeDevice matches.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute
{
    /// <summary>
    /// AllowMultiple lets a field stack several of these, one per device type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    class IsOptionalAttribute : global::System.Attribute
    {
        #region propriét

        public bool IsOptional { get; set; }
        public TypeDevice TypeDevice { get; set; }

        #endregion

        #region constructeurs

        /// <summary>
        /// The one-argument form binds the flag to TypeDevice.Unknown, which is the device the
        /// parameterless IsOptional overload looks up.
        /// </summary>
        public IsOptionalAttribute(bool isOptional)
            : this(isOptional, TypeDevice.Unknown)
        {
        }

        public IsOptionalAttribute(bool isOptional, TypeDevice typeDevice)
        {
            this.IsOptional = isOptional;
            this.TypeDevice = typeDevice;
        }

        #endregion
    }
}
