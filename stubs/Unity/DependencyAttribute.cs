// Stand-in for Unity 2 (Microsoft.Practices.Unity.DependencyAttribute): names the registration a
// constructor parameter is resolved from.
using System;

namespace Microsoft.Practices.Unity
{
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class DependencyAttribute : Attribute
    {
        public DependencyAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Name of the registration to resolve.
        /// </summary>
        public string Name { get; private set; }
    }
}
