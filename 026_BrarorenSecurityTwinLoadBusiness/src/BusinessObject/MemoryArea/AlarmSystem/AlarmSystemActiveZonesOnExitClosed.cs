using System;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business class representing the zones activated when this detector's detection state is closed.
    /// </summary>
    public class AlarmSystemActiveZonesOnExitClosed
    {
        // Alarm System Active Zones On Exit Closed Logger
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea");

        /// <summary>
        /// Detector number.
        ///
        /// Size: 1 byte
        /// Possible values: 1 to 240
        /// </summary>
        private readonly Int32 m_DetectorNumber;

        /// <summary>
        /// Bit set to 1 if zone associated to this detector.
        /// Contains a binary zone container object
        ///
        /// Size: 1 byte
        /// Possible value: 0x00 - Zone not associated
        /// 0x01 - Zone associated
        /// </summary>
        private BinaryZoneContainer m_AssociatedZones;

        /// <summary>
        /// The Detector number
        /// </summary>
        public Int32 DetectorNumber
        {
            get { return m_DetectorNumber; }
        }

        /// <summary>
        /// The associated zones
        /// </summary>
        public BinaryZoneContainer AssociatedZones
        {
            get { return m_AssociatedZones; }
            // The setter stores a new container built from value.Content, not the caller's
            // instance. The constructor, however, stores its argument directly.
            private set { m_AssociatedZones = new BinaryZoneContainer(value.Content); }
        }

        /// <summary>
        /// Constructor of AlarmSystemActiveZonesOnExitClosed.
        /// </summary>
        /// <param name="detectorNumber">Detector number.</param>
        /// <param name="associatedZones">Associated zones on exit closed.</param>
        public AlarmSystemActiveZonesOnExitClosed(Int32 detectorNumber, BinaryZoneContainer associatedZones)
        {
            // Check if the 'associatedZones' parameter is null
            if (associatedZones == null)
            {
                String message = GetType().Name + " - Constructor AlarmSystemActiveZonesOnExitClosed - The parameter 'associatedZones' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("associatedZones", "The parameter 'associatedZones' is null");
            }
            
            m_DetectorNumber = detectorNumber;
            // The caller's container is kept by reference, with no copy made, so changes the
            // caller makes later show through AssociatedZones.
            m_AssociatedZones = associatedZones;
        }

        public override Boolean Equals(Object obj)
        {
            AlarmSystemActiveZonesOnExitClosed alarmActiveZonesOnExitClosedObj = obj as AlarmSystemActiveZonesOnExitClosed;

            // A non-matching type becomes null through "as", so the typed overload returns false
            // for it.
            return Equals(alarmActiveZonesOnExitClosedObj);
        }

        public Boolean Equals(AlarmSystemActiveZonesOnExitClosed activeZonesOnExitClosed)
        {
            // If it is a null reference return false
            if (activeZonesOnExitClosed == null)
            {
                return false;
            }

            // Two instances are equal only when the detector numbers match and the zone containers
            // compare equal.
            return (DetectorNumber.Equals(activeZonesOnExitClosed.DetectorNumber)
                && AssociatedZones != null && AssociatedZones.Equals(activeZonesOnExitClosed.AssociatedZones));
        }

        public override Int32 GetHashCode()
        {
            // GetHashCode must stay consistent with Equals, so it uses the same two fields.
            // Multiplying by 397 keeps the detector number from cancelling against the zones in
            // the XOR.
            return (397 * DetectorNumber.GetHashCode()) ^ AssociatedZones.GetHashCode();
        }
    }
}
