/*
 * ImportExportDatabaseService throws this serializable exception to wrap data service exceptions
 * raised while exporting, reading or importing a file.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class ImportExportDatabaseServiceException : global::System.Exception
    {
        public ImportExportDatabaseServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
