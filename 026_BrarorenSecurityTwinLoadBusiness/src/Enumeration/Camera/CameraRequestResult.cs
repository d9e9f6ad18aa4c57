/*
 * Request results numbered 0 to 3. Ok200 is 2 and Unauthorized401 is 1; the values are not HTTP
 * status numbers.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Camera
{
    public enum CameraRequestResult
    {
        Unknown = 0,
        Unauthorized401,
        Ok200,
        NotConfigured = 3
    }
}
