namespace Braroren.Security.TwinLoad.Communication.Concrete.Onvif.CustomCredentials
{
    /// <summary>
    /// How the password is put in the WS-Security UsernameToken.
    /// </summary>
    public enum OnvifPasswordOption
    {
        SendNone,
        SendPlainText,
        SendHashed
    }

    /// <summary>
    /// How a hashed password (digest) is encoded in the UsernameToken.
    /// </summary>
    public enum OnvifPasswordEncoding
    {
        Base64,
        HexBinary
    }

    /// <summary>
    /// Represents the credentials used to call the services of an Onvif device.
    /// </summary>
    public class OnvifDeviceCredentials
    {
        /// <summary>
        /// The credentials of an anonymous request over HTTP (no UsernameToken is sent).
        /// </summary>
        public static readonly OnvifDeviceCredentials EmptyCredentials = new OnvifDeviceCredentials(string.Empty, string.Empty);

        /// <summary>
        /// The credentials of an anonymous request over HTTPS (no UsernameToken is sent).
        /// </summary>
        public static readonly OnvifDeviceCredentials EmptySecuredCredentials = new OnvifDeviceCredentials(string.Empty, string.Empty) { IsSecureConnection = true };

        /// <summary>
        /// Gets the login of the Onvif device.
        /// </summary>
        public string Username { get; private set; }

        /// <summary>
        /// Gets the password of the Onvif device.
        /// </summary>
        public string Password { get; private set; }

        /// <summary>
        /// Gets how the password is sent: a digest.
        /// </summary>
        public OnvifPasswordOption PasswordOption { get; private set; }

        /// <summary>
        /// Gets the encoding of the digest: Base64.
        /// </summary>
        public OnvifPasswordEncoding EncodingType { get; private set; }

        /// <summary>
        /// Gets a value telling whether HTTPS is used; HTTP by default.
        /// </summary>
        public bool IsSecureConnection { get; private set; }

        /// <summary>
        /// Instanciates the credentials of an Onvif device.
        /// </summary>
        /// <param name="login">The login of the Onvif device.</param>
        /// <param name="password">The password of the Onvif device.</param>
        public OnvifDeviceCredentials(string login, string password)
        {
            this.Username = login;
            this.Password = password;
            this.PasswordOption = OnvifPasswordOption.SendHashed;
            this.EncodingType = OnvifPasswordEncoding.Base64;
            this.IsSecureConnection = false;
        }
    }
}
