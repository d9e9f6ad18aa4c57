namespace Braroren.Security.TwinLoad.Infrastructure.Services.DialogService
{
    /// <summary>
    /// Enumeration of the results of the display content
    /// </summary>
    public enum CustomDialogResult
    {
        /// <summary>
        /// Zero and the default, so an unset result reads as None.
        /// </summary>
        None,
        Ok,
        Cancel,
        Yes,
        No
    }
}
