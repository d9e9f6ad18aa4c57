using System;

namespace Braroren.Security.TwinLoad.Helpers.Framework
{
    /// <summary>
    /// Information about the .NET Framework the program runs on.
    /// </summary>
    public static class FrameworkHelper
    {
        /// <summary>
        /// Tells whether the running framework is version 4.5 or later: the type
        /// System.Reflection.ReflectionContext only exists from 4.5 on.
        /// </summary>
        public static bool GetIs45DotVersion()
        {
            return Type.GetType("System.Reflection.ReflectionContext", false) != null;
        }
    }
}
