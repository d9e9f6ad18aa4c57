/*
 * Drives the snapshot dialog that also shows the lens bundles configured for one lens choice, and
 * prepares the cover-blade instruction window built from them. The constructor checks and stores
 * the two services in the base fields and keeps the lens choice. OnNavigatedTo runs the base
 * navigation first, which reads the address and loads the video path, and then fetches the bundles
 * for that lens choice into ConfiguratedLensBundles. Their coordinates are converted for the 640
 * by 480 canvas. NeedCoverBlades and CreateCoverBladesViewModel both read the IsSelected flags of
 * that collection, and Cleanup empties it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class CarirViewSnapshotWithLensBundlesViewModel : CarirViewSnapshotViewModelBase
    {
        #region Fields

        /// <summary>
        /// Factor of resize when representing the lens bundles
        /// </summary>
        private const double SCALE = 0.5;

        /// <summary>
        /// Current lens choice of the detector.
        /// </summary>
        private readonly CarirLensChoice m_CurrentLensChoice;

        /// <summary>
        /// Collection of configurated lens bundles.
        /// </summary>
        private ObservableCollection<CarirViewSnapshotLensBundle> m_ConfiguratedLensBundles;

        #endregion

        #region Properties

        /// <summary>
        /// Collection of configurated lens bundles.
        /// </summary>
        public ObservableCollection<CarirViewSnapshotLensBundle> ConfiguratedLensBundles
        {
            get { return m_ConfiguratedLensBundles; }
            set
            {
                // Equals on the collection compares instances, so assigning the same collection
                // again raises no PropertyChanged.
                if (!Equals(value, m_ConfiguratedLensBundles))
                {
                    m_ConfiguratedLensBundles = value;
                    RaisePropertyChanged(() => ConfiguratedLensBundles);
                }
            }
        }

        /// <summary>
        /// Determine whether the user has selected a blade cover
        /// </summary>
        public bool NeedCoverBlades
        {
            get
            {
                if (ConfiguratedLensBundles != null)
                {
                    // True as soon as one bundle is selected; an empty collection gives false.
                    return ConfiguratedLensBundles.Count(lens => lens.IsSelected) > 0;
                }

                return false;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor. Service is injected by Unity Container.
        /// </summary>
        /// <param name="viewSnapshotService">The service for capturing the carir snapshot and 
        /// for retrieve the carir snapshot.</param>
        /// <param name="configurationService">Interface to access Configuration services.</param>
        /// <param name="currentLensChoice">Current lens choice of the detector.</param>
        public CarirViewSnapshotWithLensBundlesViewModel(IViewSnapshotService viewSnapshotService,
                                                         IConfigurationService configurationService,
                                                         CarirLensChoice currentLensChoice)
        {
            // Both services go into protected base fields that the base navigation and refresh
            // logic call without null checks, so they are rejected here before use.
            if (viewSnapshotService == null)
            {
                string errorMessage = GetType().Name +
                                      " - Constructor - The parameter 'viewSnapshotService' is null.";

                Logger.Log(errorMessage,
                           Microsoft.Practices.Prism.Logging.Category.Info,
                           Microsoft.Practices.Prism.Logging.Priority.Low);

                throw new ArgumentNullException("viewSnapshotService", errorMessage);
            }

            m_ViewSnapshotService = viewSnapshotService;
            

            if (configurationService == null)
            {
                string errorMessage = GetType().Name +
                                      " - Constructor - The parameter 'configurationService' is null.";

                Logger.Log(errorMessage,
                           Microsoft.Practices.Prism.Logging.Category.Info,
                           Microsoft.Practices.Prism.Logging.Priority.Low);

                throw new ArgumentNullException("configurationService", errorMessage);
            }

            m_ConfigurationService = configurationService;
            // Fixed for the lifetime of the view model; it selects which bundles
            // GetDetectorCarirLenses returns.
            m_CurrentLensChoice = currentLensChoice;

            // Created here so that the null check in SetConfiguratedLensChoices passes and
            // bindings see an empty list before navigation.
            m_ConfiguratedLensBundles = new ObservableCollection<CarirViewSnapshotLensBundle>();

            // m_IsLoading already starts as true in the base, so this assignment raises no
            // notification; the Refresh command stays disabled through CanRefresh.
            IsLoading = true;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Retrieve lens choices in database
        /// </summary>
        private void SetConfiguratedLensChoices()
        {
            if (m_ViewSnapshotService != null &&
                m_ConfiguratedLensBundles != null)
            {
                // Bundles are appended to whatever the collection already holds; nothing clears it
                // before this loop.
                foreach (CarirLensBundleBo bundle in m_ViewSnapshotService.GetDetectorCarirLenses(m_CurrentLensChoice))
                {
                    Point point1InCanvas = ConvertToCanvasCoordinateSystem(bundle.Point1Absciss, bundle.Point1Ordinate);
                    Point point2InCanvas = ConvertToCanvasCoordinateSystem(bundle.Point2Absciss, bundle.Point2Ordinate);
                    m_ConfiguratedLensBundles.Add(new CarirViewSnapshotLensBundle(bundle.Id, bundle.BundleName, point1InCanvas, point2InCanvas, WidthImage, HeightImage));
                }
            }
        }

        /// <summary>
        /// Convert to WPF coordinate system
        /// </summary>
        /// <param name="absciss">Absciss of the point</param>
        /// <param name="ordinate">Ordinate of the point</param>
        /// <returns>Coordinates converted in WPF coordinate system</returns>
        private Point ConvertToCanvasCoordinateSystem(double absciss, double ordinate)
        {
            // Moves the origin from the bottom left to the top left of the 480-high image:
            // ordinate 100 gives Y = 480 - 100 = 380, and X is unchanged.
            return new Point { X = absciss, Y = HEIGHT_IMAGE - ordinate };
        }

        public void ShowCoverBladesInstructionWindow()
        {
            // The dialog result is ignored; the dialog's view model is built from the bundles as
            // they stand when this is called.
            DialogService.ShowModuleDialog(LocalizationStrings.CoverBladesTitle,
                                           "CarirCoverBladesView",
                                           result =>
                                           {

                                           },
                                           CreateCoverBladesViewModel());
        }

        private CarirCoverBladesViewModel CreateCoverBladesViewModel()
        {
            var lensesOnImage = new ObservableCollection<CoverBladeViewModel>();
            foreach (var lens in m_ConfiguratedLensBundles)
            {
                // Id, text and selection are passed at this moment with SCALE 0.5, so a blade
                // built from bundle Id 1 gets Width 90 * 0.5 = 45.
                var lensOnImage = new CoverBladeViewModel(lens.Id, lens.Text, lens.IsSelected, SCALE);
                lensesOnImage.Add(lensOnImage);
            }

            return new CarirCoverBladesViewModel(lensesOnImage, SCALE);
        }

        public override void Cleanup()
        {
            base.Cleanup();

            if (m_ConfiguratedLensBundles != null)
            {
                // The base cleanup runs first, then the bundles are dropped so bound views show
                // nothing.
                m_ConfiguratedLensBundles.Clear();
            }
        }

        /// <summary>
        /// Method called when we navigate to the view from Prism.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedTo(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
            // The base call must come first: it sets m_AddressInovaSelected, the current device,
            // IsLoading and the video path.
            base.OnNavigatedTo(navigationContext);

            if (navigationContext != null)
            {
                // Runs only when a navigation context exists, matching the base, which reads the
                // address from it.
                SetConfiguratedLensChoices();
            }
        }

        #endregion
    }
}
