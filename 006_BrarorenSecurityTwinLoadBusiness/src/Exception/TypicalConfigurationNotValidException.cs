/*
 * A serializable exception that carries no message and no inner exception.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class TypicalConfigurationNotValidException : global::System.Exception
    {
        public TypicalConfigurationNotValidException() { }
    }
}
