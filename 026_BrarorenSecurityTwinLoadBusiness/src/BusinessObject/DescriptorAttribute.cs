using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    /// <summary>
    /// Represents the descriptor to which a <see cref="DeviceBo"/> class correspond.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class DescriptorAttribute : Attribute
    {
        /// <summary>
        /// Gets the descriptor corresponding to this attribute.
        /// </summary>
        public int Descriptor { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DescriptorAttribute"/> class.
        /// </summary>
        /// <param name="descriptor">The descriptor.</param>
        public DescriptorAttribute(int descriptor)
        {
            // Any int is accepted. DeviceBo carries 65535 as its own descriptor, and subclasses
            // inherit that unless they declare their own.
            Descriptor = descriptor;
        }
    }
}
