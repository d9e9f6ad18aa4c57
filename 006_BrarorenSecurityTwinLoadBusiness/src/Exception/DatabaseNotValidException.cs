/*
 * Thrown by ImportExportDatabaseService when a file cannot be read as a catalog; its inner
 * exception may be null.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class DatabaseNotValidException : global::System.Exception
    {
        public DatabaseNotValidException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
