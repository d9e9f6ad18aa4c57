/*
 * Exception for command channel service failures, carrying a message and, with the two-argument
 * constructor, the causing exception as InnerException.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class CommandChannelServiceException : global::System.Exception
    {
        public CommandChannelServiceException(string message) : base(message) { }
        public CommandChannelServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
