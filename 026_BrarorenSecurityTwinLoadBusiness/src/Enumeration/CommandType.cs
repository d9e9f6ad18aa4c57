namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
    /// <summary>
    /// CommandType
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// Standard 0
        /// </summary>
        Standard0 = 0,

        /// <summary>
        /// Standard 1
        /// </summary>
        Standard1 = 1,

        /// <summary>
        /// Keyboard
        /// </summary>
        Keyboard = 2,

        /// <summary>
        /// Keyboard and detector
        /// </summary>
        KeyboardAndDetector = 3,

        /// <summary>
        /// Remote control
        /// </summary>
        RemoteControl = 4,
        LAC_X = 5,
        RTC = 6
    }
}
