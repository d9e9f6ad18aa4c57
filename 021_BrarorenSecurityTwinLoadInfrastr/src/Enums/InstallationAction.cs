namespace Braroren.Security.TwinLoad.Infrastructure.Enums
{
    /// <summary>
    /// Action on the current installation, carried by InstallationActionEvent.
    /// </summary>
    public enum InstallationAction
    {
        /// <summary>
        /// No action. Listed first, so it is zero and the default.
        /// </summary>
        None,
        /// <summary>
        /// The user asks to apply the changes.
        /// </summary>
        Apply,
        /// <summary>
        /// The user asks to cancel the changes.
        /// </summary>
        Cancel,
        /// <summary>
        /// The current installation is being saved: every screen saves its changes.
        /// </summary>
        Save,
        SAVE_AS,
        /// <summary>
        /// The changes of the current installation are cancelled: every screen takes back its
        /// values.
        /// </summary>
        CancelEdit,
        /// <summary>
        /// The current installation has been saved.
        /// </summary>
        StatusSaved,
        AddressingDone,
        Copy,
        Paste,
        New,
        Open,
        Load,
        Restore,
        Modified,
        ModifiedAndGeneratedOccult,
        UploadConfiguration,
        OnUpdateFromDevice,
        ImportInstallation,
        ImportInstallationBySimpleCopy,
        ImportInstallationComplete,
        ImportInstallationLocked
    }
}
