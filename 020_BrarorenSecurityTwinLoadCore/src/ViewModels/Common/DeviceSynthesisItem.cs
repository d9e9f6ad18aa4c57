namespace Braroren.Security.TwinLoad.Core.ViewModels.Common {
    using System;
    using Braroren.Security.TwinLoad.Infrastructure.Enums;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Infrastructure.Events;
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// An item holding the data to stand as a quick navigating way of device synthesis.
    /// </summary>
    public class DeviceSynthesisItem : BrarorenViewModelBase {
        /// <summary>
        /// Token of the subscription to the CultureInfoChangedEvent.
        /// </summary>
        private readonly SubscriptionToken m_LanguageChangedToken;

        /// <summary>
        /// Status of presence in an anomaly 
        /// </summary>
        private bool m_IsInAnomaly;
        public bool IsInAnomaly {
            get { return m_IsInAnomaly;}
            set {
                if (m_IsInAnomaly != value) {
                    m_IsInAnomaly = value;
                    RaisePropertyChanged(() => IsInAnomaly);
                }
            }
        }

        private string m_DeviceName;
        public string DeviceName {
            // An empty or null name falls back to a localized name, for example "Detector 3" for a
            // detector with number 3. The stored field stays empty, so the fallback follows the
            // current language.
            get { return string.IsNullOrEmpty(m_DeviceName) ? GetDefaultName() : m_DeviceName; }
            set {
                if (value != m_DeviceName) {
                    m_DeviceName = value;
                    RaisePropertyChanged(() => DeviceName);
                }
            }
        }

        private int m_DeviceNumber;
        public int DeviceNumber {
            get { return m_DeviceNumber; }
            set {
                if (value != m_DeviceNumber) {
                    m_DeviceNumber = value;
                    RaisePropertyChanged(() => DeviceNumber);
                }
            }
        }

        /// <summary>
        /// InovaId of the associated device
        /// </summary>
        private readonly string m_DeviceInovaId;

        /// <summary>
        /// The category of the device item
        /// </summary>
        private readonly TreeViewNodeCategory m_Category;

        /// <summary>
        /// Defines a new instance of DeviceSynthesisItem
        /// </summary>
        /// <param name="category">The category of the device item</param>
        /// <param name="device">The learned device associated to the item</param>
        /// <param name="deviceName">The name of the device item</param>
        /// <param name="isInAnomaly">The presence of an anomaly</param>
        public DeviceSynthesisItem(TreeViewNodeCategory category, AlarmSystemLearnedDeviceBo device, string deviceName, bool isInAnomaly)
            : this(category, device.DeviceNumber, device.InovaId, deviceName, isInAnomaly) {
        }

        /// <summary>
        /// Defines a new instance of DeviceSynthesisItem
        /// </summary>
        /// <param name="category">The category of the device item</param>
        /// <param name="deviceNumber">The device Id number</param>
        /// <param name="inovaId">The device Id (of Inova)</param>
        /// <param name="deviceName">The name of the device item</param>
        /// <param name="isInAnomaly">The presence of an anomaly</param>
        public DeviceSynthesisItem(TreeViewNodeCategory category, int deviceNumber, string inovaId, string deviceName, bool isInAnomaly) {
            m_Category = category;
            DeviceNumber = deviceNumber;
            m_DeviceInovaId = inovaId;
            DeviceName = deviceName;
            IsInAnomaly = isInAnomaly;
            // The language handler only re-raises DeviceName, so bindings read the fallback name
            // again in the new language. Cleanup must be called to end this subscription.
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
        }

        private void OnCultureInfoChangedEvent(System.Globalization.CultureInfo obj) {
            RaisePropertyChanged(() => DeviceName);
        }

        /// <summary>
        /// Gets default name of the entry
        /// </summary>
        /// <returns>The default name</returns>
        private string GetDefaultName()
        {
            // Categories not listed below, such as Cameras or ALL, give an empty default name.
            string result = string.Empty;
            switch (m_Category)
            {
                case TreeViewNodeCategory.Commands:
                    // The number is formatted with the invariant culture so digits do not change
                    // with the interface language; only the word before it is localized.
                    result = LocalizationStrings.Command + " " + DeviceNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.Detectors:
                    result = LocalizationStrings.Detector + " " + DeviceNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.Sirens:
                    result = LocalizationStrings.Siren + " " + DeviceNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.Transmittors:
                    result = LocalizationStrings.Transmittor + " " + DeviceNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.Camera:
                    result = LocalizationStrings.Camera + " " + DeviceNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.RadioRelay:
                    result = LocalizationStrings.RadioRelay + " " + DeviceNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.Receptor:
                    result = LocalizationStrings.Receptor + " " + DeviceNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.ServiceCodeHandbadge:
                    result = LocalizationStrings.ServiceCodesHandbadge + " " + DeviceNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Releases unmanaged and managed resources.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (m_LanguageChangedToken != null) {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }
        }

        /// <summary>
        /// Handle the navigating command
        /// </summary>
        public void Navigate() {
            // Publishes the child page category as an int together with the InovaId. The category
            // is mapped first, e.g. Detectors becomes Detector, so navigation opens the
            // device page instead of the group node.
            EventAggregator.GetEvent<DeviceNavigationRequestEvent>().Publish(new Tuple<int, string>((int)GetChildrenTreeViewNodeCategory(m_Category), m_DeviceInovaId));
        }

        /// <summary>
        /// Get the corresponding device that hold this child node category
        /// </summary>
        /// <param name="parentTreeViewNodeCategory">The parent device node category</param>
        /// <returns>The corresponding device category of the child</returns>
        private TreeViewNodeCategory GetChildrenTreeViewNodeCategory(TreeViewNodeCategory parentTreeViewNodeCategory) {
            // Some categories map to themselves. Cameras maps to Camera, while Camera itself falls
            // to the default and maps to ZONE, as does ServiceCodeHandbadge and any unlisted value.
            switch (parentTreeViewNodeCategory) {
                case TreeViewNodeCategory.ALL:
                    return TreeViewNodeCategory.ALL;
                case TreeViewNodeCategory.Commands:
                    return TreeViewNodeCategory.Command;
                case TreeViewNodeCategory.Detectors:
                    return TreeViewNodeCategory.Detector;
                case TreeViewNodeCategory.Sirens:
                    return TreeViewNodeCategory.Siren;
                case TreeViewNodeCategory.Transmittors:
                    return TreeViewNodeCategory.Transmittor;
                case TreeViewNodeCategory.Cameras:
                    return TreeViewNodeCategory.Camera;
                case TreeViewNodeCategory.Receptor:
                    return TreeViewNodeCategory.Receptor;
                case TreeViewNodeCategory.RadioRelay:
                    return TreeViewNodeCategory.RadioRelay;
                case TreeViewNodeCategory.AlarmSystem:
                    return TreeViewNodeCategory.AlarmSystem;
                case TreeViewNodeCategory.OPERATING_DIAGNOSTIC:
                    return TreeViewNodeCategory.OPERATING_DIAGNOSTIC;
                default:
                    return TreeViewNodeCategory.ZONE;
            }
        }
    }
}
