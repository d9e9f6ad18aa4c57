namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    /// <summary>
    /// Values of <see cref="GenericCodeParameterViewModel.ActivationState"/> (positions in its
    /// ActivationStateChoices): a service code is off or on.
    /// </summary>
    public static class ActivationStateGenericCode
    {
        public const int Off = 0;

        public const int On = 1;
    }
}
