/*
 * Thrown by ImportExportDatabaseService when a file's base version is above the database's, with a
 * null inner exception.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class DatabaseTooRecentException : global::System.Exception
    {
        public DatabaseTooRecentException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
