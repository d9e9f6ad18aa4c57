/*
 * Exception carrying only a message, for an access outside a memory area's bounds.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class MemoryAreaOutOfBoundsException : global::System.Exception
    {
        public MemoryAreaOutOfBoundsException(string message) : base(message) { }
    }
}
