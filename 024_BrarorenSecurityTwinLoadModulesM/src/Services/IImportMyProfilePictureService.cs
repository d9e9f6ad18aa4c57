namespace Braroren.Security.TwinLoad.Modules.MyProfile.Services
{
    /// <summary>
    /// Provides methods to import a new picture for the user profile
    /// </summary>
    public interface IImportMyProfilePictureService
    {
        /// <summary>
        /// Returns the chosen picture as bytes, or null if nothing was imported.
        /// </summary>
        byte[] ImportMyProfilePicture();
    }
}
