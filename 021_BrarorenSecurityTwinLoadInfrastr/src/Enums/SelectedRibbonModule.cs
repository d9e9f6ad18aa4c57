namespace Braroren.Security.TwinLoad.Infrastructure.Enums
{
    /// <summary>
    /// Module chosen in the main ribbon.
    /// </summary>
    public enum SelectedRibbonModule
    {
        Installations,
        Clients,
        Profile,
        Configuration
    }
}
