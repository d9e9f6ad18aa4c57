namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    /// <summary>
    /// Inside this namespace "Exception" names the namespace itself, hence global::System.Exception.
    /// </summary>
    [global::System.Serializable]
    public class MemoryAreaException : global::System.Exception
    {
        public MemoryAreaException(string message) : base(message) { }
        public MemoryAreaException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
