namespace Braroren.Security.TwinLoad.Infrastructure.Enums
{
    /// <summary>
    /// Action asked by the user from the ribbon or a screen, carried by UserActionEvent.
    /// </summary>
    public enum UserAction
    {
        Apply,
        Cancel,
        Copy,
        Paste
    }
}
