/*
 * Manages up to four exclusion zones drawn over a detector snapshot. It loads them from the stored
 * zone configuration on navigation, then adds new ones, deletes them, moves the selected one and
 * cycles the selection. Zones live in an observable collection, and selection cycling assumes that
 * collection is ordered by zone identifier. Adds and removals made outside Cleanup are followed by
 * RaiseProperties, which refreshes HasExclusionZones and the add command's can-execute state.
 * Deletion comes either through DeleteExclusionZoneSelected or through the
 * ExclusionZoneToDeleteEvent that a zone's own delete command publishes; the constructor
 * subscribes to that event and Cleanup unsubscribes.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    #region Références des namespaces

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
    using Braroren.Security.TwinLoad.Infrastructure.Events.Detector;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;

    #endregion

    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed. Suppression is OK here.")]
    public class CarirViewSnapshotWithExclusionZonesViewModel : CarirViewSnapshotViewModelBase
    {
        #region Caractéristiques

        /// <summary>
        /// Matches the four zone identifiers handled here; CanAddExclusionZoneCommand disables
        /// adding once the collection holds this many zones.
        /// </summary>
        private const int MAXIMUM_EXCLUSION_ZONES = 4;
        /// <summary>
        /// Side length of a newly added square zone. GetInitialPoint places new zones so that four
        /// of them tile a 140 by 140 block around the image centre.
        /// </summary>
        private const int WIDTH_NEW_EXCLUSION_ZONE = 70;
        private const int HEIGHT_NEW_EXCLUSION_ZONE = 70;

        /// <summary>
        /// Kept so that Cleanup can unsubscribe this instance from the delete event.
        /// </summary>
        private readonly SubscriptionToken m_ExclusionZoneToDeleteToken;
        /// <summary>
        /// Source of the stored zone definitions that SetConfiguratedExclusionZones reads.
        /// </summary>
        private readonly ExclusionZonesViewModel m_CurrentExclusionZones;
        private ObservableCollection<CarirViewSnapshotExclusionZone> m_ConfiguratedExclusionZones;
        private DelegateCommand m_AddExclusionZoneCommand;

        #endregion

        #region Propriétés

        /// <summary>
        /// Returns false both for a null collection and for an empty one.
        /// </summary>
        public bool HasExclusionZones
        {
            get
            {
                return ConfiguratedExclusionZones != null && ConfiguratedExclusionZones.Any();
            }
        }

        public DetectorDevice704Bo CurrentCarirDevice
        {
            get
            {
                return m_CurrentCarirDevice;
            }
            // Only raises a notification; changing the device does not reload the zones, which
            // happens in OnNavigatedTo.
            set
            {
                if (!Equals(value, m_CurrentCarirDevice))
                {
                    m_CurrentCarirDevice = value;
                    RaisePropertyChanged(() => CurrentCarirDevice);
                }
            }
        }

        public ObservableCollection<CarirViewSnapshotExclusionZone> ConfiguratedExclusionZones
        {
            get
            {
                return m_ConfiguratedExclusionZones;
            }
            // Replacing the whole collection also refreshes the count-dependent state through
            // RaiseProperties.
            set
            {
                if (!Equals(value, m_ConfiguratedExclusionZones))
                {
                    m_ConfiguratedExclusionZones = value;
                    RaisePropertyChanged(() => ConfiguratedExclusionZones);
                    RaiseProperties();
                }
            }
        }

        /// <summary>
        /// Created lazily. Its can-execute check is re-queried only when RaiseProperties calls
        /// RaiseCanExecuteChanged.
        /// </summary>
        public DelegateCommand AddExclusionZoneCommand
        {
            get
            {
                if (m_AddExclusionZoneCommand == null)
                {
                    m_AddExclusionZoneCommand = new DelegateCommand(OnAddExclusionZoneCommand, CanAddExclusionZoneCommand);
                }
                return m_AddExclusionZoneCommand;
            }
        }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Each dependency is checked in order; a null one is logged and reported with
        /// ArgumentNullException before anything later is set up. The collection starts empty, so
        /// adding is enabled, and the delete subscription is made last.
        /// </summary>
        public CarirViewSnapshotWithExclusionZonesViewModel(IViewSnapshotService viewSnapshotService,
                                                            IConfigurationService configurationService,
                                                            ExclusionZonesViewModel currentExclusionZones)
        {
            if (viewSnapshotService == null)
            {
                string exceptionMessage = GetType().Name + " - Constructor - The parameter 'viewSnapshotService' is null.";

                Logger.Log(exceptionMessage, Category.Info, Priority.Low);

                throw new ArgumentNullException("viewSnapshotService", exceptionMessage);
            }
            m_ViewSnapshotService = viewSnapshotService;

            if (configurationService == null)
            {
                string exceptionMessage = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";

                Logger.Log(exceptionMessage, Category.Info, Priority.Low);

                throw new ArgumentNullException("configurationService", exceptionMessage);
            }
            m_ConfigurationService = configurationService;

            if (currentExclusionZones == null)
            {
                string exceptionMessage = GetType().Name + " - Constructor - The parameter 'currentExclusionZones' is null.";

                Logger.Log(exceptionMessage, Category.Info, Priority.Low);

                throw new ArgumentNullException("currentExclusionZones", exceptionMessage);
            }
            m_CurrentExclusionZones = currentExclusionZones;

            m_ConfiguratedExclusionZones = new ObservableCollection<CarirViewSnapshotExclusionZone>();

            m_ExclusionZoneToDeleteToken = EventAggregator.GetEvent<ExclusionZoneToDeleteEvent>().Subscribe(OnExclusionZoneToDelete);
        }

        #endregion

        #region Méthodes Privées

        /// <summary>
        /// Builds view zones from the stored configuration. Zones 1 to 4 are read in order, and
        /// each one that exists and differs from the device's empty zone is appended to what the
        /// collection already holds, in identifier order. Stored points are converted to canvas
        /// coordinates first. Nothing happens without a current device.
        /// </summary>
        private void SetConfiguratedExclusionZones()
        {
            if (m_CurrentCarirDevice != null && m_ConfiguratedExclusionZones != null && m_CurrentExclusionZones != null)
            {
                DetectorExclusionZoneBo ep1 = m_CurrentExclusionZones.GetExclusionZone(DetectorExclusionZone.ExclusionZone1);
                DetectorExclusionZoneBo ep2 = m_CurrentExclusionZones.GetExclusionZone(DetectorExclusionZone.ExclusionZone2);
                DetectorExclusionZoneBo ep3 = m_CurrentExclusionZones.GetExclusionZone(DetectorExclusionZone.ExclusionZone3);
                DetectorExclusionZoneBo ep4 = m_CurrentExclusionZones.GetExclusionZone(DetectorExclusionZone.ExclusionZone4);
                // Reference value for a zone that is not configured; any stored zone equal to it
                // is skipped.
                DetectorExclusionZoneBo emptyExclusionZone = m_CurrentCarirDevice.GetEmptyExclusionZone();

                if (ep1 != null && !ep1.Equals(emptyExclusionZone))
                {
                    Point initialPoint = ConvertToCanvasCoordinateSystem(ep1.Point1Absciss, ep1.Point1Ordinate);
                    Point endingPoint  = ConvertToCanvasCoordinateSystem(ep1.Point2Absciss, ep1.Point2Ordinate);
                    m_ConfiguratedExclusionZones.Add(new CarirViewSnapshotExclusionZone(DetectorExclusionZone.ExclusionZone1, initialPoint, endingPoint, WidthImage, HeightImage));
                }

                if (ep2 != null && !ep2.Equals(emptyExclusionZone))
                {
                    Point initialPoint = ConvertToCanvasCoordinateSystem(ep2.Point1Absciss, ep2.Point1Ordinate);
                    Point endingPoint  = ConvertToCanvasCoordinateSystem(ep2.Point2Absciss, ep2.Point2Ordinate);
                    m_ConfiguratedExclusionZones.Add(new CarirViewSnapshotExclusionZone(DetectorExclusionZone.ExclusionZone2, initialPoint, endingPoint, WidthImage, HeightImage));
                }

                if (ep3 != null && !ep3.Equals(emptyExclusionZone))
                {
                    Point initialPoint = ConvertToCanvasCoordinateSystem(ep3.Point1Absciss, ep3.Point1Ordinate);
                    Point endingPoint  = ConvertToCanvasCoordinateSystem(ep3.Point2Absciss, ep3.Point2Ordinate);
                    m_ConfiguratedExclusionZones.Add(new CarirViewSnapshotExclusionZone(DetectorExclusionZone.ExclusionZone3, initialPoint, endingPoint, WidthImage, HeightImage));
                }

                if (ep4 != null && !ep4.Equals(emptyExclusionZone))
                {
                    Point initialPoint = ConvertToCanvasCoordinateSystem(ep4.Point1Absciss, ep4.Point1Ordinate);
                    Point endingPoint  = ConvertToCanvasCoordinateSystem(ep4.Point2Absciss, ep4.Point2Ordinate);
                    m_ConfiguratedExclusionZones.Add(new CarirViewSnapshotExclusionZone(DetectorExclusionZone.ExclusionZone4, initialPoint, endingPoint, WidthImage, HeightImage));
                }

                RaiseProperties();
            }
        }

        /// <summary>
        /// Returns the lowest-valued identifier not yet in the collection, because Enum.GetValues
        /// lists values in ascending order; returns null when the collection is null. Example: with
        /// zones 1 and 3 present, zone 2 is returned.
        /// </summary>
        private DetectorExclusionZone? GetFirstAvailableExclusionZone()
        {
            DetectorExclusionZone? firstAvailableExclusionZone = null;

            if (m_ConfiguratedExclusionZones != null)
            {
                List<DetectorExclusionZone> configuratedExclusionZones = m_ConfiguratedExclusionZones.Select(x => x.ExclusionZone).ToList();
                IEnumerable<DetectorExclusionZone> availableExclusionZones = Enum.GetValues(typeof(DetectorExclusionZone)).OfType<DetectorExclusionZone>().Except(configuratedExclusionZones);
                firstAvailableExclusionZone = availableExclusionZones.FirstOrDefault();
            }

            return firstAvailableExclusionZone;
        }

        /// <summary>
        /// Inserts a new zone at the index equal to its underlying value, or only moves the corners
        /// when that identifier is already present. New identifiers come from
        /// GetFirstAvailableExclusionZone, so every lower one is already present. If values count
        /// from 0, the insert therefore keeps identifier order: with values 0 and 2 present, adding
        /// 1 inserts at index 1.
        /// </summary>
        private void SetNewConfiguratedExclusionZone(DetectorExclusionZone exclusionZone, Point initialPoint, Point endingPoint)
        {
            if (m_ConfiguratedExclusionZones != null)
            {
                CarirViewSnapshotExclusionZone existingExclusionZone = m_ConfiguratedExclusionZones.FirstOrDefault(x => x.ExclusionZone == exclusionZone);
                if (existingExclusionZone == null)
                {
                    m_ConfiguratedExclusionZones.Insert((int) exclusionZone, new CarirViewSnapshotExclusionZone(exclusionZone, initialPoint, endingPoint, WidthImage, HeightImage));
                    RaiseProperties();
                }
                else
                {
                    // The count does not change on this path, so RaiseProperties is not called.
                    existingExclusionZone.InitialPoint = initialPoint;
                    existingExclusionZone.EndingPoint = endingPoint;
                }
            }
        }

        /// <summary>
        /// Keeps the abscissa and mirrors the ordinate about 480, so a stored point (100, 100)
        /// becomes (100, 380); stored ordinates run in the opposite direction to canvas ordinates.
        /// </summary>
        private Point ConvertToCanvasCoordinateSystem(double absciss, double ordinate)
        {
            return new Point
            {
                X = absciss,
                Y = 480 - ordinate
            };
        }

        /// <summary>
        /// Empties the collection and unsubscribes from the delete event, so a cleaned-up instance
        /// no longer reacts to zones deleted elsewhere.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (m_ConfiguratedExclusionZones != null)
            {
                m_ConfiguratedExclusionZones.Clear();
            }

            if (m_ExclusionZoneToDeleteToken != null)
            {
                EventAggregator.GetEvent<ExclusionZoneToDeleteEvent>().Unsubscribe(m_ExclusionZoneToDeleteToken);
            }
        }

        /// <summary>
        /// HasExclusionZones and the add command both depend on the zone count, so they are
        /// refreshed together after each count change.
        /// </summary>
        private void RaiseProperties()
        {
            RaisePropertyChanged(() => HasExclusionZones);
            AddExclusionZoneCommand.RaiseCanExecuteChanged();
        }

        private bool CanAddExclusionZoneCommand()
        {
            return (m_ConfiguratedExclusionZones != null) && (m_ConfiguratedExclusionZones.Count < MAXIMUM_EXCLUSION_ZONES);
        }

        /// <summary>
        /// Places each new 70 by 70 zone in one quadrant around the image centre: zone 1 top-left,
        /// zone 2 top-right, zone 3 bottom-left, zone 4 bottom-right. The halves use integer
        /// division, so a 640 by 480 image puts zone 1 at (250, 170) and zone 4 at (320, 240). Any
        /// other value gives (0, 0).
        /// </summary>
        private Point GetInitialPoint(DetectorExclusionZone exclusionZone)
        {
            double x = 0;
            double y = 0;

            switch (exclusionZone)
            {
                case DetectorExclusionZone.ExclusionZone1:
                    x = (WidthImage / 2) - WIDTH_NEW_EXCLUSION_ZONE;
                    y = (HeightImage / 2) - HEIGHT_NEW_EXCLUSION_ZONE;
                    break;

                case DetectorExclusionZone.ExclusionZone2:
                    x = (WidthImage / 2);
                    y = (HeightImage / 2) - HEIGHT_NEW_EXCLUSION_ZONE;
                    break;

                case DetectorExclusionZone.ExclusionZone3:
                    x = (WidthImage / 2) - WIDTH_NEW_EXCLUSION_ZONE;
                    y = (HeightImage / 2);
                    break;

                case DetectorExclusionZone.ExclusionZone4:
                    x = (WidthImage / 2);
                    y = (HeightImage / 2);
                    break;
            }

            return new Point(x, y);
        }

        /// <summary>
        /// Removes the selected zone, then selects the next one after its identifier, wrapping to
        /// the first; when no zones are left, nothing gets selected.
        /// </summary>
        public void DeleteExclusionZoneSelected()
        {
            if (m_ConfiguratedExclusionZones != null)
            {
                CarirViewSnapshotExclusionZone exclusionZoneSelected = m_ConfiguratedExclusionZones.FirstOrDefault(x => x.IsSelected);
                if (exclusionZoneSelected != null)
                {
                    DeleteExclusionZone(exclusionZoneSelected);
                    SelectNextExclusionZone(exclusionZoneSelected.ExclusionZone);
                }
            }
        }

        private void DeleteExclusionZone(CarirViewSnapshotExclusionZone zone)
        {
            if (zone != null)
            {
                m_ConfiguratedExclusionZones.Remove(zone);
                RaiseProperties();
            }
        }

        /// <summary>
        /// Delegates to the zone's Move, which keeps it inside the image; does nothing when no zone
        /// is selected.
        /// </summary>
        public void MoveExclusionZoneSelected(double horizontalChange, double verticalChange)
        {
            if (m_ConfiguratedExclusionZones != null)
            {
                CarirViewSnapshotExclusionZone exclusionZoneSelected = m_ConfiguratedExclusionZones.FirstOrDefault(x => x.IsSelected);
                if (exclusionZoneSelected != null)
                {
                    exclusionZoneSelected.Move(horizontalChange, verticalChange);
                }
            }
        }

        public void SelectNextExclusionZone()
        {
            if (m_ConfiguratedExclusionZones != null)
            {
                CarirViewSnapshotExclusionZone exclusionZoneSelected = m_ConfiguratedExclusionZones.FirstOrDefault(x => x.IsSelected);
                if (exclusionZoneSelected != null)
                {
                    SelectNextExclusionZone(exclusionZoneSelected.ExclusionZone);
                }
            }
        }

        /// <summary>
        /// Picks the first zone with a higher identifier, otherwise wraps to the first zone in the
        /// collection. With zones 1, 3 and 4 in order, 3 leads to 4 and 4 wraps to 1. This relies
        /// on the collection being ordered, and the given identifier need not still be present.
        /// </summary>
        private void SelectNextExclusionZone(DetectorExclusionZone exclusionZone)
        {
            if (m_ConfiguratedExclusionZones != null)
            {
                CarirViewSnapshotExclusionZone nextExclusionZone = m_ConfiguratedExclusionZones.FirstOrDefault(x => x.ExclusionZone > exclusionZone);
                if (nextExclusionZone != null)
                {
                    SelectExclusionZone(nextExclusionZone);
                }
                else
                {
                    nextExclusionZone = m_ConfiguratedExclusionZones.FirstOrDefault();
                    SelectExclusionZone(nextExclusionZone);
                }
            }
        }

        /// <summary>
        /// Every flag is cleared before one is set, so after this call exactly one zone is
        /// selected; a null zone leaves all flags untouched.
        /// </summary>
        private void SelectExclusionZone(CarirViewSnapshotExclusionZone exclusionZone)
        {
            if (exclusionZone != null)
            {
                foreach (CarirViewSnapshotExclusionZone zone in m_ConfiguratedExclusionZones)
                {
                    zone.IsSelected = false;
                }
                exclusionZone.IsSelected = true;
            }
        }

        #endregion

        #region Méthodes Virtuelles

        /// <summary>
        /// Loads the zones only when a navigation context is given.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            if (navigationContext != null)
            {
                SetConfiguratedExclusionZones();
            }
        }

        /// <summary>
        /// Adds a square in the quadrant of the lowest free identifier; the command is disabled
        /// once four zones exist.
        /// </summary>
        private void OnAddExclusionZoneCommand()
        {
            DetectorExclusionZone? firstAvailableExclusionZone = GetFirstAvailableExclusionZone();
            if (firstAvailableExclusionZone != null)
            {
                Point initialPoint = GetInitialPoint(firstAvailableExclusionZone.Value);
                Point endingPoint = new Point(initialPoint.X + WIDTH_NEW_EXCLUSION_ZONE, initialPoint.Y + HEIGHT_NEW_EXCLUSION_ZONE);
                SetNewConfiguratedExclusionZone(firstAvailableExclusionZone.Value, initialPoint, endingPoint);
            }
        }

        /// <summary>
        /// Handles the event that a zone's delete command publishes. DeleteExclusionZone ignores an
        /// identifier that is not in the collection, and unlike DeleteExclusionZoneSelected this
        /// path does not move the selection.
        /// </summary>
        private void OnExclusionZoneToDelete(DetectorExclusionZone exclusionZoneToDelete)
        {
            if (m_ConfiguratedExclusionZones != null)
            {
                CarirViewSnapshotExclusionZone exclusionZone = m_ConfiguratedExclusionZones.FirstOrDefault(x => x.ExclusionZone == exclusionZoneToDelete);
                DeleteExclusionZone(exclusionZone);
            }
        }

        #endregion
    }
}
