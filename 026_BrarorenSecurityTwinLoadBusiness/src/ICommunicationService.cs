namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using System;
    using System.Collections.Generic;

    #region Interface

    /// <summary>
    /// ICommunicationService
    /// </summary>
    public interface ICommunicationService : IService
    {
        #region Evenements

        /// <summary>
        /// Fires when an action is aborted.
        /// </summary>
        event Action<IActionCommunicationBo> ActionAborted;

        /// <summary>
        /// Fires when an action is done.
        /// </summary>
        event Action<IActionCommunicationBo> ActionDone;

        /// <summary>
        /// Fires when the service is connecting.
        /// </summary>
        event Action Connecting;

        /// <summary>
        /// Fires when the connection is made.
        /// </summary>
        event Action Connected;

        /// <summary>
        /// Fires when the service is disconnecting.
        /// </summary>
        event Action Disconnecting;

        /// <summary>
        /// Fires when the connection is terminated.
        /// </summary>
        event Action Disconnected;

        #endregion Evenements

        #region Proprietes

        /// <summary>
        /// Gets the user type of the connected.
        /// </summary>
        /// <value>The user type of the connected.</value>
        CommunicationUserType UserTypeConnected
        {
            // Only a getter is declared, so callers learn who the panel session is acting as but
            // cannot change it; Unknow (-1) is the value for no known user.
            get;
        }

		/// <summary>
		/// Indicates the type of communication.
		/// </summary>
		CommunicationType Type
		{
			// None (-1) is the value for no communication set; Dongle (0) and WebService (1) match
			// the type passed to Open.
			get;
		}

		/// <summary>
		/// Indicates the current state of the communication.
		/// </summary>
		CommunicationState State
		{
			// Connecting, Connected, Disconnecting and Disconnected match the Connecting,
			// Connected, Disconnecting and Disconnected events, so a handler can read this state
			// when its event fires.
			get;
		}

        #endregion Proprietes

        #region Methodes

        /// <summary>
        /// Opens a communication session with specified parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>
        /// A communication session
        /// </returns>
        CommunicationSession Open(Dictionary<string, object> parameters, CommunicationType communicationType);

        /// <summary>
        /// Closes this instance.
        /// </summary>
        void Close();

        /// <summary>
        /// Encapsulates a read action.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="memoryAreaType">Type of the memory area.</param>
        /// <param name="intervalPendingRequest">The interval between two pending requests.</param>
        /// <param name="numberPendingRequest">The maximum number of pending requests.</param>
        /// <param name="timeOutSessionSec">The session timeout in seconds.</param>
        /// <returns>Action of reading.</returns>
        ReadActionCommunicationBo Read(byte[] address, TypeMemoryArea memoryAreaType, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec);

        /// <summary>
        /// Encapsulates a write action for a memory area.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="memoryAreaType">Type of the memory area.</param>
        /// <param name="data">The data.</param>
        /// <param name="intervalPendingRequest">The interval between two pending requests.</param>
        /// <param name="numberPendingRequest">The maximum number of pending requests.</param>
        /// <param name="timeOutSessionSec">The session timeout in seconds.</param>
        /// <returns>Action of writing.</returns>
        WriteActionCommunicationBo Write(byte[] address, TypeMemoryArea memoryAreaType, MemoryAreaBo data, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec);

        /// <summary>
        /// Encapsulates a write action for an array of byte.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="memoryAreaType">Type of the memory area.</param>
        /// <param name="data">The array of byte.</param>
        /// <param name="intervalPendingRequest">The interval between two pending requests.</param>
        /// <param name="numberPendingRequest">The maximum number of pending requests.</param>
        /// <param name="timeOutSessionSec">The session timeout in seconds.</param>
        /// <returns>Action of writing.</returns>
        WriteActionCommunicationBo Write(byte[] address, TypeMemoryArea memoryAreaType, byte[] data, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec);

        /// <summary>
        /// Encapsulates a send command action.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="intervalPendingRequest">The interval between two pending requests.</param>
        /// <param name="numberPendingRequest">The maximum number of pending requests.</param>
        /// <param name="timeOutSessionSec">The session timeout in seconds.</param>
        /// <returns>Action of sending command.</returns>
        SendCommandActionCommunicationBo SendCommand(string command, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec);

        /// <summary>
        /// Encapsulates a send command action.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>Action of sending command.</returns>
        SendCommandActionCommunicationBo SendCommand(string command);

        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <returns>date of TwinLoad</returns>
        DateTime GetDate();

        /// <summary>
        /// Sets the date.
        /// </summary>
        /// <param name="date">The date.</param>
        void SetDate(DateTime date);

        /// <summary>
		/// Converts the local serial number to an Inova address without AO and shift.
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		/// <returns>
        /// An Inova adresse
        /// </returns>
        byte[] ConvertLocalSerialNumberToAddressInova(string serialNumber);

        /// <summary>
        /// Converts the base address to a reference address.
        /// </summary>
        /// <param name="baseAddress">The base address.</param>
        /// <returns>
        /// A reference address
        /// </returns>
        byte[] ConvertToAddressReference(string baseAddress);

        /// <summary>
        /// Gets the displayed serial number.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <returns>Serial number displayed</returns>
        string GetSerialNumberDisplayed(string serialNumber);

        /// <summary>
        /// Gets the serial number used for communication.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <returns>Serial number used for communication</returns>
        string GetSerialNumberUsed(string serialNumber);
        #endregion Methodes
    }

    #endregion Interface
}
