namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract
{
    /// <summary>
    /// Thrown by <see cref="IReportService"/> when the installation report cannot be generated.
    /// </summary>
    [global::System.Serializable]
    public class ReportServiceException : global::System.Exception
    {
        public ReportServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
