// Stand-in for Unity 2 (Microsoft.Practices.Unity.ResolverOverride, ParameterOverride): values given at
// Resolve time, handed on to Unity 5's overrides.
namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// A value given to one resolution in place of what the container would build.
    /// </summary>
    public abstract class ResolverOverride
    {
        /// <summary>
        /// The Unity 5 override doing the same.
        /// </summary>
        internal abstract global::Unity.Resolution.ResolverOverride ToInner();
    }

    /// <summary>
    /// Gives <c>value</c> to every constructor parameter named <c>parameterName</c> met while
    /// building the requested object.
    /// </summary>
    public class ParameterOverride : ResolverOverride
    {
        private readonly string m_ParameterName;
        private readonly object m_Value;

        public ParameterOverride(string parameterName, object parameterValue)
        {
            m_ParameterName = parameterName;
            m_Value = parameterValue;
        }

        internal override global::Unity.Resolution.ResolverOverride ToInner()
        {
            return new global::Unity.Resolution.ParameterOverride(m_ParameterName, m_Value);
        }
    }
}
