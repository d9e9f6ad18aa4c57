/*
 * Holds the four exclusion zones of a DetectorDevice704Bo as editable configuration state and
 * reports later changes through ValueChanged. The constructor reads each zone from the detector
 * with notifications switched off, and replaces any zone whose memory area cannot be read with an
 * empty zone from the detector. After construction, each SetExclusionZone call that swaps a zone
 * for an unequal one raises PropertyChanged and ValueChanged. BeginEdit, CancelEdit and EndEdit
 * keep a second set of four zone references, so a view can roll its edits back to the last
 * BeginEdit or EndEdit.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class ExclusionZonesViewModel : BaseConfigurationParameterViewModel
    {
        private DetectorExclusionZoneBo m_DetectorExclusionZone1Bo;
        private DetectorExclusionZoneBo m_DetectorExclusionZone2Bo;
        private DetectorExclusionZoneBo m_DetectorExclusionZone3Bo;
        private DetectorExclusionZoneBo m_DetectorExclusionZone4Bo;
        /// <summary>
        /// False while the constructor loads zones, so that loading does not count as a change. It
        /// is true from then on, which lets InformValueHasChanged fire.
        /// </summary>
        private bool m_IsUserAction;

        // Edit copies
        private DetectorExclusionZoneBo m_DetectorExclusionZone1BoCopy;
        /// <summary>
        /// The snapshot is taken by BeginEdit and EndEdit and restored by CancelEdit. Each copy
        /// starts as null until one of those runs.
        /// </summary>
        private DetectorExclusionZoneBo m_DetectorExclusionZone2BoCopy;
        private DetectorExclusionZoneBo m_DetectorExclusionZone3BoCopy;
        private DetectorExclusionZoneBo m_DetectorExclusionZone4BoCopy;


        /// <summary>
        /// Gets or sets the detector exclusion zone1 bo.
        /// </summary>
        /// <value>
        /// The detector exclusion zone1 bo.
        /// </value>
        private DetectorExclusionZoneBo DetectorExclusionZone1Bo
        {
            get
            {
                return m_DetectorExclusionZone1Bo;
            }

            set
            {
                // Equals here is the static object.Equals, so two nulls count as equal and
                // otherwise the zone's own Equals decides. Assigning an equal zone raises nothing.
                if (!Equals(value, m_DetectorExclusionZone1Bo))
                {
                    m_DetectorExclusionZone1Bo = value;
                    RaisePropertyChanged(() => DetectorExclusionZone1Bo);
                    // Runs after PropertyChanged, and reaches listeners only once construction has
                    // ended.
                    InformValueHasChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the detector exclusion zone2 bo.
        /// </summary>
        /// <value>
        /// The detector exclusion zone2 bo.
        /// </value>
        private DetectorExclusionZoneBo DetectorExclusionZone2Bo
        {
            get
            {
                return m_DetectorExclusionZone2Bo;
            }

            set
            {
                if (!Equals(value, m_DetectorExclusionZone2Bo))
                {
                    m_DetectorExclusionZone2Bo = value;
                    RaisePropertyChanged(() => DetectorExclusionZone2Bo);
                    InformValueHasChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the detector exclusion zone3 bo.
        /// </summary>
        /// <value>
        /// The detector exclusion zone3 bo.
        /// </value>
        private DetectorExclusionZoneBo DetectorExclusionZone3Bo
        {
            get
            {
                return m_DetectorExclusionZone3Bo;
            }

            set
            {
                if (!Equals(value, m_DetectorExclusionZone3Bo))
                {
                    m_DetectorExclusionZone3Bo = value;
                    RaisePropertyChanged(() => DetectorExclusionZone3Bo);
                    InformValueHasChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the detector exclusion zone4 bo.
        /// </summary>
        /// <value>
        /// The detector exclusion zone4 bo.
        /// </value>
        private DetectorExclusionZoneBo DetectorExclusionZone4Bo
        {
            get
            {
                return m_DetectorExclusionZone4Bo;
            }

            set
            {
                if (!Equals(value, m_DetectorExclusionZone4Bo))
                {
                    m_DetectorExclusionZone4Bo = value;
                    RaisePropertyChanged(() => DetectorExclusionZone4Bo);
                    InformValueHasChanged();
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusionZonesViewModel"/> class.
        /// </summary>
        /// <param name="detector">The detector.</param>
        public ExclusionZonesViewModel(DetectorDevice704Bo detector)
            : base(string.Empty, string.Empty)
        {
            // Switched off before loading, so no zone set during initialization raises
            // ValueChanged.
            m_IsUserAction = false;

            // With a null detector no zone is loaded, and GetExclusionZone returns null for all
            // four until SetExclusionZone supplies them.
            if (null != detector)
            {
                InitializeExclusionZones(detector);
            }

            // From here on, every change made through SetExclusionZone or CancelEdit is reported.
            m_IsUserAction = true;
        }

        private void InitializeExclusionZones(DetectorDevice704Bo detector)
        {
            if (null != detector)
            {
                // Walks every member of DetectorExclusionZone and asks the detector for each one.
                // SetExclusionZone stores only the four zone members and ignores any other.
                foreach (DetectorExclusionZone exclusionZone in Enum.GetValues(typeof(DetectorExclusionZone)))
                {
                    DetectorExclusionZoneBo exclusionZoneBo;

                    // A read failure on one zone does not stop the loop: that zone gets an empty
                    // value and the remaining zones are still read. Exceptions of any other type
                    // leave the constructor.
                    try
                    {
                        exclusionZoneBo = detector.GetExclusionZone(exclusionZone);
                    }
                    catch (MemoryAreaOutOfBoundsException)
                    {
                        string message = GetType().Name + " - Method InitializeExclusionZones - A memory area out of bounds exception happened.";
                        Logger.Log(message, Category.Exception, Priority.Medium);

                        // The empty zone replaces the unreadable one, so the slot is not left
                        // unset.
                        exclusionZoneBo = detector.GetEmptyExclusionZone();
                    }
                    catch (MemoryAreaException)
                    {
                        string message = GetType().Name + " - Method InitializeExclusionZones - A memory area exception happened.";
                        Logger.Log(message, Category.Exception, Priority.Medium);

                        exclusionZoneBo = detector.GetEmptyExclusionZone();
                    }
                    
                    // If the detector returns null, the slot stays unchanged, because
                    // SetExclusionZone ignores null.
                    SetExclusionZone(exclusionZone, exclusionZoneBo);
                }
            }
        }

        /// <summary>
        /// Gets the detector exclusion zone.
        /// </summary>
        public DetectorExclusionZoneBo GetExclusionZone(DetectorExclusionZone exclusionZone)
        {
            // Stays null for any enum value outside the four cases. A matching case can also yield
            // null if that slot was never set.
            DetectorExclusionZoneBo retCode = null;

            switch (exclusionZone)
            {
                case DetectorExclusionZone.ExclusionZone1:
                    retCode = DetectorExclusionZone1Bo;
                    break;
                case DetectorExclusionZone.ExclusionZone2:
                    retCode = DetectorExclusionZone2Bo;
                    break;
                case DetectorExclusionZone.ExclusionZone3:
                    retCode = DetectorExclusionZone3Bo;
                    break;
                case DetectorExclusionZone.ExclusionZone4:
                    retCode = DetectorExclusionZone4Bo;
                    break;
            }

            return retCode;
        }

        /// <summary>
        /// Sets the detector exclusion zone.
        /// </summary>
        /// <param name="exclusionZone">The exclusion zone.</param>
        /// <param name="exclusionZoneBo">The exclusion zone bo.</param>
        public void SetExclusionZone(DetectorExclusionZone exclusionZone, DetectorExclusionZoneBo exclusionZoneBo)
        {
            // Null is rejected, so this method can never clear a slot. Assignment goes through the
            // private setters, so PropertyChanged and, after construction, ValueChanged are raised
            // for an unequal zone.
            if (null != exclusionZoneBo)
            {
                switch (exclusionZone)
                {
                    case DetectorExclusionZone.ExclusionZone1:
                        DetectorExclusionZone1Bo = exclusionZoneBo;
                        break;
                    case DetectorExclusionZone.ExclusionZone2:
                        DetectorExclusionZone2Bo = exclusionZoneBo;
                        break;
                    case DetectorExclusionZone.ExclusionZone3:
                        DetectorExclusionZone3Bo = exclusionZoneBo;
                        break;
                    case DetectorExclusionZone.ExclusionZone4:
                        DetectorExclusionZone4Bo = exclusionZoneBo;
                        break;
                }
            }
        }

        /// <summary>
        /// Informs the value has changed.
        /// </summary>
        private void InformValueHasChanged()
        {
            // Fires only when there is a subscriber and the constructor has finished. The two null
            // arguments are passed as they stand.
            if (ValueChanged != null && m_IsUserAction)
            {
                ValueChanged(this, null, null);
            }
        }

        #region IEditableObject
        /// <summary>
        /// Begins the edit. Must be implemented to support edit cancellation in a view.
        /// </summary>
        public override void BeginEdit()
        {
            // Records the current zone references as the point CancelEdit returns to.
            m_DetectorExclusionZone1BoCopy = DetectorExclusionZone1Bo;
            m_DetectorExclusionZone2BoCopy = DetectorExclusionZone2Bo;
            m_DetectorExclusionZone3BoCopy = DetectorExclusionZone3Bo;
            m_DetectorExclusionZone4BoCopy = DetectorExclusionZone4Bo;
        }

        /// <summary>
        /// Cancels the edit. Must be implemented to support edit cancellation in a view.
        /// </summary>
        public override void CancelEdit()
        {
            // Restoring goes through the setters, so each zone that differs from its snapshot
            // raises PropertyChanged and ValueChanged. Without an earlier BeginEdit or EndEdit the
            // snapshots are null, and every zone becomes null because these setters do not reject
            // null.
            DetectorExclusionZone1Bo = m_DetectorExclusionZone1BoCopy;
            DetectorExclusionZone2Bo = m_DetectorExclusionZone2BoCopy;
            DetectorExclusionZone3Bo = m_DetectorExclusionZone3BoCopy;
            DetectorExclusionZone4Bo = m_DetectorExclusionZone4BoCopy;
        }

        /// <summary>
        /// Ends the edit. Must be implemented to support edit cancellation in a view.
        /// </summary>
        public override void EndEdit()
        {
            // Moves the restore point to the values just accepted, so a later CancelEdit does not
            // undo this edit.
            m_DetectorExclusionZone1BoCopy = DetectorExclusionZone1Bo;
            m_DetectorExclusionZone2BoCopy = DetectorExclusionZone2Bo;
            m_DetectorExclusionZone3BoCopy = DetectorExclusionZone3Bo;
            m_DetectorExclusionZone4BoCopy = DetectorExclusionZone4Bo;
        }
        #endregion IEditableObject
    }
}
