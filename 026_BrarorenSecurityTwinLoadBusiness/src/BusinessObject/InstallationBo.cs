using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    /// <summary>
    /// Represents an installation object.
    /// </summary>
    public class InstallationBo
    {
        #region Fields

        /// <summary>
        /// Represents the local serial number.
        /// </summary>
        private string m_LocalSerialNumber = null;

        /// <summary>
        /// Represents the remote serial number.
        /// </summary>
        private string m_RemoteSerialNumber = null;
        
        #endregion

        #region Properties

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        public Guid Id { get; private set; }

        /// <summary>
        /// Gets or sets the device identifier.
        /// </summary>
        public Guid? DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the local serial number.
        /// </summary>
        public string LocalSerialNumber
        {
            get
            {
                // The backing field starts as null and is always set through the setter, so the
                // stored value is upper-case.
                return m_LocalSerialNumber;
            }

            set
            {
                // The setter throws on null, because ToUpperInvariant is called on it. Values are
                // stored upper-case using the invariant culture, so comparisons with stored
                // serials are case-insensitive in effect.
                m_LocalSerialNumber = value.ToUpperInvariant();
            }
        }

        /// <summary>
        /// Gets or sets the local code video.
        /// </summary>
        /// <value>
        /// The local code video.
        /// </value>
        public string LocalCodeVideo { get; set; }

        /// <summary>
        /// Gets or sets the remote serial number.
        /// </summary>
        /// <value>
        /// The remote serial number.
        /// </value>
        public string RemoteSerialNumber
        {
            get
            {
                return m_RemoteSerialNumber;
            }

            set
            {
                // The same rule as the local serial applies: null throws, and values are stored
                // upper-case.
                m_RemoteSerialNumber = value.ToUpperInvariant();
            }
        }

        /// <summary>
        /// Gets or sets the remote code video.
        /// </summary>
        /// <value>
        /// The remote code video.
        /// </value>
        public string RemoteCodeVideo { get; set; }

        /// <summary>
        /// Gets or sets the access code.
        /// </summary>
        /// <value>
        /// The access code.
        /// </value>
        public string AccessCode { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates whether the access code of an installation should be automatically displayed.
        /// </summary>
        public bool DisplayAccessCode { get; set; }

        /// <summary>
        /// Gets or sets the type of the access.
        /// </summary>
        /// <value>
        /// The type of the access.
        /// </value>
        public byte AccessType { get; set; }

        /// <summary>
        /// Gets or sets the date reminder.
        /// </summary>
        /// <value>
        /// The date reminder.
        /// </value>
        public DateTime? DateReminder { get; set; }

        /// <summary>
        /// Gets or sets the reminder note.
        /// </summary>
        /// <value>
        /// The reminder note.
        /// </value>
        public string ReminderNote { get; set; }

        /// <summary>
        /// Gets or sets the date last connection.
        /// </summary>
        /// <value>
        /// The date last connection.
        /// </value>
        public DateTime? DateLastConnection { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationBo"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        /// <param name="localSerialNumber">The local serial number.</param>
        /// <param name="localCodeVideo">The local code video.</param>
        /// <param name="remoteSerialNumber">The remote serial number.</param>
        /// <param name="remoteCodeVideo">The remote code video.</param>
        /// <param name="accessCode">The access code.</param>
        /// <param name="displayAccessCode">If set to true, the access code of the installation should be automatically displayed when an update is detected.</param>
        /// <param name="accessType">Type of the access.</param>
        /// <param name="dateReminder">The date reminder.</param>
        /// <param name="reminderNote">The reminder note.</param>
        /// <param name="dateLastConnection">The date last connection.</param>
        public InstallationBo(Guid id, Guid? deviceId, string name, string description, string localSerialNumber, string localCodeVideo, string remoteSerialNumber, string remoteCodeVideo, string accessCode, bool displayAccessCode, byte accessType, DateTime? dateReminder, string reminderNote, DateTime? dateLastConnection)
        {
            Id = id;
            DeviceId = deviceId;
            Name = name;
            Description = description;
            // Both serial numbers go through their setters, so a null serial makes construction
            // throw.
            LocalSerialNumber = localSerialNumber;
            LocalCodeVideo = localCodeVideo;
            RemoteSerialNumber = remoteSerialNumber;
            RemoteCodeVideo = remoteCodeVideo;
            AccessCode = accessCode;
            DisplayAccessCode = displayAccessCode;
            AccessType = accessType;
            DateReminder = dateReminder;
            ReminderNote = reminderNote;
            DateLastConnection = dateLastConnection;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationBo"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="serialNumber">The Serial Number.</param>
        /// <param name="accessCode">The Access Code.</param>
        /// <param name="displayAccessCode">If set to true, the access code of the installation should be automatically displayed when an update is detected.</param>
        public InstallationBo(string name, string serialNumber, string accessCode, bool displayAccessCode)
            : this(Guid.NewGuid(), null, name, null, serialNumber, null, serialNumber, null, accessCode, displayAccessCode, 0, null, null, null)
        {
        }

        #endregion
    }
}
