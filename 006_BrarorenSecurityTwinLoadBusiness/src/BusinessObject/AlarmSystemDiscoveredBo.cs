/*
 * Describes a discovered alarm system: the installation it belongs to, its local serial number,
 * whether it is known, and an access code with a flag for whether that code is saved. A short form
 * of the serial is derived on demand from its last characters, and ICloneable gives a shallow
 * copy.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject
{
    public class AlarmSystemDiscoveredBo : ICloneable
    {
        #region Constantes

        /// <summary>
        /// Number of trailing characters that PartialLocalSerialNumber keeps.
        /// </summary>
        private const int PARTIAL_LOCAL_SERIAL_NUMBER_LENGTH = 6;

        #endregion Constantes

        #region Properties

        public Guid InstallationId { get; set; }

        public string InstallationName { get; set; }

        public string LocalSerialNumber { get; set; }

        public string PartialLocalSerialNumber
        {
            get
            {
                // The start index is the length minus six, so "ABC123456789" (12 characters)
                // starts at index 6 and yields "456789". A null serial, or one shorter than six
                // characters, throws here because the start index would be negative.
                return LocalSerialNumber.Substring(
                            LocalSerialNumber.Length - PARTIAL_LOCAL_SERIAL_NUMBER_LENGTH,
                            PARTIAL_LOCAL_SERIAL_NUMBER_LENGTH
                        );
            }
        }

        public bool IsKnown { get; set; }

        /// <summary>
        /// Gets the access code
        /// </summary>
        public string AccessCode { get; private set; }

        public bool IsAccessCodeSaved { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Every value is stored as given, with no checks, and the one-argument constructor routes
        /// through here.
        /// </summary>
        public AlarmSystemDiscoveredBo(Guid installationId, string installationName, string localSerialNumber, bool isKnown, string accessCode, bool isAccessCodeSaved)
        {
            InstallationId = installationId;
            InstallationName = installationName;
            LocalSerialNumber = localSerialNumber;
            IsKnown = isKnown;
            AccessCode = accessCode;
            IsAccessCodeSaved = isAccessCodeSaved;
        }

        /// <summary>
        /// Constructor to use to create an AlarmSystemDiscoveredBo in database building.
        /// </summary>
        public AlarmSystemDiscoveredBo(string localSerialNumber)
            : this(Guid.Empty, null, localSerialNumber, false, null, false)
        {
        }

        #endregion Constructors

        #region ICloneable Membres

        /// <summary>
        /// Creates a shallow copy of the current object.
        /// </summary>
        /// <returns>Objet AlarmSystemDiscoveredBo</returns>
        public object Clone()
        {
            // Every field is a Guid, a bool or an immutable string, so this shallow copy can be
            // changed without affecting the source object.
            return this.MemberwiseClone();
        }
        #endregion
    }
}
