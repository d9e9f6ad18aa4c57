/*
 * A serializable exception that carries a message together with the inner exception it wraps, and
 * nothing else.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class ImportExportConfigurationServiceException : global::System.Exception
    {
        public ImportExportConfigurationServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
