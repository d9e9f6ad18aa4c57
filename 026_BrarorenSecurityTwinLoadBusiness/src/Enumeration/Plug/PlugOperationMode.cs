namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
    /// <summary>
    /// Names operation modes 0 to 4. Principal and Backup take implicit values 0 and 1.
    /// </summary>
    public enum PlugOperationMode
    {
        Principal,
        Backup,
        None = 2,
        Data = 3,
        Voice = 4
    }
}
