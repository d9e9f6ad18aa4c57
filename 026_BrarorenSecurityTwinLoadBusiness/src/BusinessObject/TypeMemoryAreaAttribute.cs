using System;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    /// <summary>
    /// Represents the <see cref="TypeMemoryArea"/> to which a class correspond.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class TypeMemoryAreaAttribute : Attribute
    {
        /// <summary>
        /// Gets the type memory area corresponding to this attribute.
        /// </summary>
        public TypeMemoryArea TypeMemoryArea { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeMemoryAreaAttribute"/> class.
        /// </summary>
        /// <param name="typeMemoryArea">Thetype memory area.</param>
        public TypeMemoryAreaAttribute(TypeMemoryArea typeMemoryArea)
        {
            // The value is kept as given; no check is made that it is a defined member of the
            // enumeration.
            TypeMemoryArea = typeMemoryArea;
        }
    }
}
