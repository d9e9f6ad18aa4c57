/*
 * A serializable exception that has no message and no inner exception of its own.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class ConfigurationNotValidException : global::System.Exception
    {
        public ConfigurationNotValidException() { }
    }
}
