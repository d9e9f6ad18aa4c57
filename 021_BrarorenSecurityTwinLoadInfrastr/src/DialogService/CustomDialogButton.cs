namespace Braroren.Security.TwinLoad.Infrastructure.Services.DialogService
{
    /// <summary>
    /// Buttons shown by a message dialog.
    /// </summary>
    public enum CustomDialogButton
    {
        /// <summary>
        /// Listed first, so it is zero and the default.
        /// </summary>
        OK,
        OKCancel,
        YesNo,
        YesNoCancel
    }
}
