namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
	using System;
	using System.Collections.Generic;

	#region Interface

	/// <summary>
	/// IDeviceService
	/// </summary>
	public interface IDeviceService : IService
	{
		#region Methodes

		/// <summary>
		/// Adds the specified device using transaction.
		/// </summary>
		/// <param name="device">The device.</param>
		void Add(DeviceBo device);

		/// <summary>
		/// Used by the function import home for added the specified device using transaction.
		/// </summary>
		/// <param name="device">The device.</param>
		void AddFromImport(DeviceBo device);
		
		/// <summary>
		/// Removes the specified device using transaction.
		/// </summary>
		/// <param name="device">The device.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Remove(DeviceBo device, bool commitTransaction);

		/// <summary>
		/// Removes the specified device using transaction.
		/// </summary>
		/// <param name="device">The device.</param>
		void Remove(DeviceBo device);

		/// <summary>
		/// Finds the devices by installation id and type device.
		/// </summary>
		/// <param name="installationId">The installation id.</param>
		/// <param name="type">The device type.</param>
		/// <returns>
		/// A list of device
		/// </returns>
		IList<DeviceBo> FindByInstallationIdAndTypeDevice(Guid installationId, TypeDevice type);

		/// <summary>
		/// Finds the devices by installation id and type device and display address.
		/// </summary>
		/// <param name="installationId">The installation id.</param>
		/// <param name="type">The device type.</param>
		/// <param name="addressInova">The addressInova to display.</param>
		/// <returns>
		/// A list of device
		/// </returns>
		IList<DeviceBo> FindByInstallationIdAndTypeDeviceAndAddressInova(Guid installationId, TypeDevice type, string addressInova);

		/// <summary>
		/// Finds the devices by installation id and type devices.
		/// </summary>
		/// <param name="installationId">The installation id.</param>
		/// <param name="types">The devices types.</param>
		/// <returns>
		/// A list of device
		/// </returns>
		IList<DeviceBo> FindByInstallationIdAndTypeDevices(Guid installationId, IList<TypeDevice> types);

		/// <summary>
		/// Finds the devices by installation id and types device and display address.
		/// </summary>
		/// <param name="installationId">The installation id.</param>
		/// <param name="types">The devices types.</param>
		/// <param name="addressInova">The addressInova to display.</param>
		/// <returns>
		/// A list of device
		/// </returns>
		IList<DeviceBo> FindByInstallationIdAndTypeDevicesAndAddressInova(Guid installationId, IList<TypeDevice> types, string addressInova);

		/// <summary>
		/// Finds the devices by installation id.
		/// </summary>
		/// <param name="installationId">The installation id.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		/// <returns>
		/// A list of device
		/// </returns>
		IList<DeviceBo> FindByInstallationId(Guid installationId, bool commitTransaction);

		/// <summary>
		/// Finds the devices by installation id.
		/// </summary>
		/// <param name="installationId">The installation id.</param>
		/// <returns>
		/// A list of device
		/// </returns>
		IList<DeviceBo> FindByInstallationId(Guid installationId);

		/// <summary>
		/// Finds the devices by coded reference.
		/// </summary>
		/// <param name="codedReference">The coded reference.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		/// <returns>
		/// A list of device
		/// </returns>
		IList<DeviceBo> FindByCodedReference(string codedReference, bool commitTransaction);

		/// <summary>
		/// Finds the devices by coded reference.
		/// </summary>
		/// <param name="codedReference">The coded reference.</param>
		/// <returns>
		/// A list of device
		/// </returns>
		IList<DeviceBo> FindByCodedReference(string codedReference);

		/// <summary>
		/// Sets the specified device using transaction.
		/// </summary>
		/// <param name="device">The device.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		/// <param name="memoryAreas">List of memoryAreas to update with the device</param>
		void Set(DeviceBo device, bool commitTransaction, IList<MemoryAreaBo> memoryAreas);

		/// <summary>
		/// Sets the specified device using transaction.
		/// </summary>
		/// <param name="device">The device.</param>
		void Set(DeviceBo device, IList<MemoryAreaBo> memoryAreas);

		#endregion
	}

	#endregion Interface
}
