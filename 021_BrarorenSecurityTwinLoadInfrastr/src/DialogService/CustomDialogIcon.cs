namespace Braroren.Security.TwinLoad.Infrastructure.Services.DialogService
{
    /// <summary>
    /// Enumeration of the display content
    /// </summary>
    public enum CustomDialogIcon
    {
        /// <summary>
        /// Listed first, so it is zero and the enum's default value.
        /// </summary>
        None,
        Information,
        Question,
        Exclamation,
        Stop,
        Warning
    }
}
