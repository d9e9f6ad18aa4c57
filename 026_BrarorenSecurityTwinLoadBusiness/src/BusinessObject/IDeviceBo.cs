namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
	using System;
	using System.Collections.Generic;

	#region Interface

	/// <summary>
	/// IDeviceBo
	/// </summary>
	public interface IDeviceBo
	{
		#region Proprietes

		/// <summary>
		/// Gets the id.
		/// </summary>
		/// <value>
		/// The id.
		/// </value>
		Guid Id
		{
			get;
		}

		/// <summary>
		/// Gets the installation id.
		/// </summary>
		/// <value>
		/// The installation id.
		/// </value>
		Guid InstallationId
		{
			get;
		}

		/// <summary>
		/// Gets the name of the device.
		/// </summary> 
		/// <value>
		/// The name.
		/// </value>
		string Name
		{
			get;
		}

		/// <summary>
		/// Gets the coded reference.
		/// </summary>
		/// <value>
		/// The coded reference (integer).
		/// </value>
		int CodedReference
		{
			// This is an int, while IDeviceService.FindByCodedReference takes a string, so a
			// caller has to convert between the two when it looks a device up.
			get;
		}

		/// <summary>
		/// Gets the address inova.
		/// </summary>
		/// <value>
		/// The address inova.
		/// </value>
		string AddressInova
		{
			// IDeviceService filters devices by this string in its "AndAddressInova" finders; it
			// is a different value from the byte[] address that
			// ConvertLocalSerialNumberToAddressInova returns.
			get;
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>
		/// The description.
		/// </value>
		string Description
		{
			get;
		}

		/// <summary>
		/// Gets the serial number.
		/// </summary>
		/// <value>
		/// The serial number.
		/// </value>
		string SerialNumber
		{
			get;
		}

		/// <summary>
		/// Gets the soft version.
		/// </summary>
		/// <value>
		/// The soft version.
		/// </value>
		string SoftVersion
		{
			get;
		}

		/// <summary>
		/// Gets the stack radio version.
		/// </summary>
		/// <value>
		/// The stack radio version.
		/// </value>
		string StackRadioVersion
		{
			get;
		}

		/// <summary>
		/// Gets the date garantee.
		/// </summary>
		/// <value>
		/// The date garantee.
		/// </value>
		Nullable<DateTime> DateGarantee
		{
			// Null means no guarantee date has been set.
			get;
		}

		/// <summary>
		/// Gets the garantee declared.
		/// </summary>
		/// <value>
		/// The garantee declared.
		/// </value>
		bool GaranteeDeclared
		{
			get;
		}
		/// <summary>
		/// Gets the reference commercial
		/// </summary>
		/// <value>
		/// The value of reference commercial
		/// </value>
		string RefCom
		{
			get;
		}

		/// <summary>
		///  Gets the RefCode
		/// </summary>
		/// <value>
		/// The RefCode
		/// </value>
		string RefCode
		{
			get;
		}

		/// <summary>
		/// Gets the Descriptor
		/// </summary>
		/// <value>
		/// The Descriptor
		/// </value>
		int Descriptor
		{
			get;
		}

        /// <summary>
        /// Commercial reference
        /// </summary>
        string CommercialReference
        {
            get;
        }

        /// <summary>
        /// List for commercial designations
        /// </summary>
        IDictionary<string, string> CommercialDesignations
        {
            get;
        }

		/// <summary>
		/// Gets the memory blocks.
		/// </summary>
		/// <value>
		/// The memory blocks.
		/// </value>
		IDictionary<TypeMemoryArea, MemoryAreaBo> MemoryBlocks
		{
			// There is one entry per TypeMemoryArea, so a device holds at most one MemoryAreaBo
			// for each area type.
			get;
		}

		/// <summary>
		/// Gets the type of the device.
		/// </summary>
		/// <value>
		/// The type of the device.
		/// </value>
		TypeDevice Type
		{
			get;
		}

		/// <summary>
		/// Gets the index of the device representing the order displayed on twinloadInstallation
		/// </summary>
		int DeviceIndex
		{
			// This index sets the order in which devices are displayed; it is a different value
			// from DeviceNumber.
			get;
		}

		/// <summary>
		/// Gets the device number for several products having product RefCode
		/// </summary>
		int DeviceNumber
		{
			// This number tells apart several devices that share the same RefCode.
			get;
		}

		/// <summary>
		/// Gets the is edited.
		/// </summary>
		/// <value>The is edited.</value>
		bool IsEdited
		{
			get;
		}

        /// <summary>
        /// Gets the Loaded
        /// </summary>
        bool Loaded
        {
            get;
        }

        /// <summary>
        /// Gets the date of the last login.
        /// </summary>
        DateTime DateLastLogin
        {
            get;
        }

        #endregion Proprietes
    }

    #endregion Interface
}
