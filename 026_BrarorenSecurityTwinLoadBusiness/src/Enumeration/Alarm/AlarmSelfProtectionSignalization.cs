namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm
{
    /// <summary>
    /// Always is 0 and is the default. Armed limits the contact check to when the system is armed;
    /// the note explains that the older label "Only when armed" did not describe this correctly.
    /// </summary>
    public enum AlarmSelfProtectionSignalization
    {
        /// <summary>
        /// (by default): The function is always performed for the authorized access to the management menu only.
        /// To make it compulsory to deactivate or activate, the self-protection function needs to be performed to switch to the following step.
        /// </summary>
        Always = 0,
        /// <summary>
        /// (older name was "Only when armed" but this is wrong): If this parameter is active, the contact checking is performed only if
        /// the system is armed (The contact checking corresponds to the disconnection contact of the traffic light during
        /// its activation)
        /// </summary>
        Armed = 1,
        Disabled = 2,
        MomentaryCycles = 3,
        UninterruptedCycle = 4
    }
}
