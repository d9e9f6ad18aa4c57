namespace Braroren.Security.TwinLoad.Core.ViewModels.Common {
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Infrastructure;
    using Infrastructure.Delegates;
    using Infrastructure.Events;
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Base ViewModel of a configuration parameter.
    /// </summary>
    public class BaseConfigurationParameterViewModel : ValidatedBrarorenViewModelBase, IEditableObject {
        /// <summary>
        /// Token of the subscription to the CultureInfoChangedEvent.
        /// </summary>
        private readonly SubscriptionToken m_LanguageChangedToken;
        /// <summary>
        /// The title of the configuration.
        /// </summary>
        private string m_Title;
        /// <summary>
        /// The description of the configuration.
        /// </summary>
        private string m_Description;
        /// <summary>
        /// The Enabled status.
        /// </summary>
        private bool m_IsEnabled = true;
        /// <summary>
        /// The status of the out of bounds occurrence.
        /// </summary>
        private bool m_IsOutOfBoundsError;

        /// <summary>
        /// A delegate type for hooking up change notifications.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Gets or sets the title of the configuration.
        /// </summary>
        public string Title {
            get { return m_Title; }
            set {
                if (m_Title != value) {
                    m_Title = value;
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        /// <summary>
        /// Gets or sets the description of the configuration.
        /// </summary>
        public string Description {
            get { return m_Description; }
            set {
                if (m_Description != value) {
                    m_Description = value;
                    RaisePropertyChanged(() => Description);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        public bool IsEnabled {
            get { return m_IsEnabled; }
            set {
                if (m_IsEnabled != value) {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                    // Called only when the value actually changes and after PropertyChanged has
                    // been raised, so overrides see the new value.
                    IsEnabledChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in an out of bounds error.
        /// </summary>
        public bool IsOutOfBoundsError {
            get { return m_IsOutOfBoundsError; }
            set {
                if (m_IsOutOfBoundsError != value) {
                    m_IsOutOfBoundsError = value;
                    RaisePropertyChanged(() => IsOutOfBoundsError);
                }
            }
        }

        /// <summary>
        /// Creates a new instance of BaseConfigurationParameterViewModel.
        /// </summary>
        /// <param name="title">The title of the configuration.</param>
        /// <param name="description">The description of the configuration.</param>
        public BaseConfigurationParameterViewModel(string title, string description) {
            // The setters raise PropertyChanged here; the constructor has no listeners yet, so
            // this only stores the values.
            Title = title;
            Description = description;
            // Subscribes in the constructor, so every instance stays registered until Cleanup
            // runs. Derived classes get language changes through the OnCultureInfoChangedEvent
            // override.
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
        }

        /// <summary>
        /// Handles the changing of language.
        /// </summary>
        /// <param name="cultureInfo">The CultureInfo object holding the new language.</param>
        protected virtual void OnCultureInfoChangedEvent(CultureInfo cultureInfo) {
        }

        /// <summary>
        /// Method called at the end of the "IsEnabled" setter.
        /// </summary>
        protected virtual void IsEnabledChanged() {
        }

        /// <summary>
        /// Releases unmanaged and managed resources.
        /// </summary>
        public override void Cleanup() {
            base.Cleanup();
            // The token is always set by the constructor unless Subscribe returned null; the check
            // guards the unsubscribe call.
            if (m_LanguageChangedToken != null) {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }
        }

        /// <summary>
        /// IEditableObject members do nothing by default. Derived parameters override them to save
        /// and restore values when a grid starts, cancels or commits an edit.
        /// </summary>
        public virtual void BeginEdit() {
        }

        public virtual void CancelEdit() {
        }

        public virtual void EndEdit() {
        }
    }
}
