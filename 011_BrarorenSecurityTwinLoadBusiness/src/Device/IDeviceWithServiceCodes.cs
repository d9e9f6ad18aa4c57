using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device
{
    /// <summary>
    /// Access codes, service codes and the identity data needed to handle them on a device.
    /// </summary>
    public interface IDeviceWithServiceCodes
    {
        #region Internal

        /// <summary>
        /// Internal flag about how the handbadge display is shown; it is not part of the device
        /// data.
        /// </summary>
        bool IsHandbadgeExtendedDisplay { get; }

        #endregion Internal

        #region Data

        /// <summary>
        /// Gets the address inova.
        /// </summary>
        /// <value>The address inova.</value>
        string AddressInova { get; }

        /// <summary>
        /// Gets the ref code with checksum.
        /// </summary>
        /// <value>The ref code with checksum.</value>
        string RefCode { get; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        TypeDevice Type { get; }


        /// <summary>
        /// Position of the device within the alarm system, alongside its address and type.
        /// </summary>
        int DeviceIndex { get; }

        /// <summary>
        /// IsEdited and Loaded give the device state as seen by the configuration tool.
        /// </summary>
        bool IsEdited { get; }

        /// <summary>
        /// True once the device data has been loaded.
        /// </summary>
        bool Loaded { get; }

        /// <summary>
        /// Length of the access codes; callers should keep it between AccessCodesLengthMin and
        /// AccessCodesLengthMax.
        /// </summary>
        byte AccessCodesLength { get; set; }

        #endregion Data
        
        #region Action

        /// <summary>
        /// Gets the access code.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        string GetAccessCode(AccessCodeTypes type);

        /// <summary>
        /// Gets a value indicating whether [access code is default].
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>
        /// 	<c>true</c> if [access code is default]; otherwise, <c>false</c>.
        /// </returns>
        bool GetAccessCodeIsDefault(AccessCodeTypes type);

        /// <summary>
        /// Gets the access code default.
        /// </summary>
        /// <returns></returns>
        string GetAccessCodeDefault(AccessCodeTypes type);

        /// <summary>
        /// Gets the access code default.
        /// </summary>
        /// <returns></returns>
        string GetAccessCodeDefault(AccessCodeTypes accessCodeTypes, int length); 

        /// <summary>
        /// Sets the access code.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="code">The code.</param>
        void SetAccessCode(AccessCodeTypes type, string code);

        /// <summary>
        /// Gets the service codes.
        /// </summary>
        /// <returns></returns>
        IList<AlarmSystemServiceCode> GetServiceCodes();

        /// <summary>
        /// Sets the service code.
        /// </summary>
        /// <param name="serviceCodes">The service codes.</param>
        void SetServiceCodes(IList<AlarmSystemServiceCode> serviceCodes);

        /// <summary>
        /// Deletes the service code.
        /// </summary>
        /// <param name="connectedServiceCodeIndex">Index of the connected service code.</param>
        void DeleteServiceCode(int connectedServiceCodeIndex);

        /// <summary>
        /// Deletes all service codes.
        /// </summary>
        void DeleteAllServiceCodes();

        /// <summary>
        /// Gets the connected service code reference.
        /// </summary>
        /// <param name="connectedServiceCodeIndex">Index of the connected service code.</param>
        /// <returns></returns>
        int GetConnectedServiceCodeRefCode(int connectedServiceCodeIndex);

        /// <summary>
        /// Gets the service code serial number.
        /// </summary>
        /// <param name="serviceCode">The service code.</param>
        /// <returns></returns>
        string GetServiceCodeSerialNumber(AlarmSystemServiceCode serviceCode);

        /// <summary>
        /// Lower bound for AccessCodesLength on this device.
        /// </summary>
        byte AccessCodesLengthMin();

        /// <summary>
        /// Upper bound for AccessCodesLength on this device.
        /// </summary>
        byte AccessCodesLengthMax();
        #endregion
    }
}
