/*
 * Exception carrying only a message, for a local serial number that already exists.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class ExistingLocalSerialNumberException : global::System.Exception
    {
        public ExistingLocalSerialNumberException(string message) : base(message) { }
    }
}
