/*
 * A serializable exception built from a message alone, or from a message and the exception it
 * wraps.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class ConfigurationServiceException : global::System.Exception
    {
        public ConfigurationServiceException(string message) : base(message) { }
        public ConfigurationServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
