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
        No,
        /// <summary>
        /// A launching dialog finished with errors.
        /// </summary>
        Error,
        /// <summary>
        /// A launching dialog finished with exceptions.
        /// </summary>
        Exception,
        /// <summary>
        /// The dialog was closed with its close button.
        /// </summary>
        Close,
        Warning,
        Upgrade,
        /// <summary>
        /// The import choice dialog asks for the copy of an old client database.
        /// </summary>
        ImportOldClient
    }
}
