/*
 * A serializable exception built from a message only, without an inner exception.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class SystemNotCompatibleException : global::System.Exception
    {
        public SystemNotCompatibleException(string message) : base(message) { }
    }
}
