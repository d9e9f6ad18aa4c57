namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Enumeration
{
    /// <summary>
    /// What a combo box selector does with the check boxes associated with the selected value.
    /// </summary>
    public enum ComboBoxSelectorAssociatedCheckboxBehavior
    {
        /// <summary>The associated boxes are checked.</summary>
        Checked,
        /// <summary>The associated boxes are unchecked.</summary>
        Unchecked,
        /// <summary>The associated boxes are left as they are.</summary>
        Nothing
    }
}
