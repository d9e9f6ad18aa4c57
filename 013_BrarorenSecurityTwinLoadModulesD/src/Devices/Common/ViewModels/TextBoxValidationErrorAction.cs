namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    /// <summary>
    /// What a validated text field does with a refused input.
    /// </summary>
    public enum TextBoxValidationErrorAction
    {
        /// <summary>Goes back to the last accepted value.</summary>
        Undo,
        /// <summary>Cuts the input to what is accepted.</summary>
        Clip,
        /// <summary>Puts back the value the field had before editing.</summary>
        Restore,
        /// <summary>Keeps the focus in the field while the input is refused.</summary>
        StayFocusIfErrorExists
    }
}
