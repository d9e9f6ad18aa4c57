/*
 * Turns a TypeCommandGroup given at construction into a bindable pair: a translated working mode
 * label and the item that identifies the group. The translation runs in the constructor and again
 * on each CultureInfoChangedEvent, through a subscription that Cleanup removes. m_TypeCommandGroup
 * does not change after construction, so a rerun only refreshes the label, and the item setter
 * raises nothing when its value is unchanged.
 */
using System;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Models
{
    public class WorkingModeViewModel : BrarorenViewModelBase
    {
        #region Attributes

        private string m_WorkingModeName;
        /// <summary>
        /// The group this view model was built for; TranslateWorkingGroup reads it on every run.
        /// </summary>
        private TypeCommandGroup m_TypeCommandGroup;
        /// <summary>
        /// Kept so that Cleanup removes the same subscription the constructor made.
        /// </summary>
        private SubscriptionToken m_OnCultureInfoChangedToken;
        private TypeCommandGroup m_WorkingModeItem;

        #endregion

        #region Properties

        /// <summary>
        /// Name of the type command to show in the screen
        /// </summary>
        public string WorkingModeName
        {
            get { return m_WorkingModeName;}
            set
            {
                if (value != m_WorkingModeName)
                {
                    m_WorkingModeName = value;
                    RaisePropertyChanged(() => WorkingModeName);
                }
            }
        }

        /// <summary>
        /// Type of the command which can be edit
        /// </summary>
        public TypeCommandGroup WorkingModeItem
        {
            get { return m_WorkingModeItem; }
            set
            {
                // Equal values raise no notification, so repeated translations of the same group
                // leave bindings on WorkingModeItem untouched.
                if (value != m_WorkingModeItem)
                {
                    m_WorkingModeItem = value;
                    RaisePropertyChanged(() => WorkingModeItem);
                }
            }
        }
        #endregion


        #region Constructor

        public WorkingModeViewModel(TypeCommandGroup typeCommandGroup)
        {
            m_TypeCommandGroup = typeCommandGroup;

            // Subscribing before the first translation lets every later culture change refresh
            // WorkingModeName.
            m_OnCultureInfoChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChanged);

            TranslateWorkingGroup();
        }
        #endregion


        #region Methods

        /// <summary>
        /// Culture info changed event handle
        /// </summary>
        /// <param name="obj"></param>
        private void OnCultureInfoChanged(CultureInfo obj)
        {
            // obj is not used; the label is rebuilt from the stored group.
            TranslateWorkingGroup();
        }

        /// <summary>
        /// Perform the translation of the type command
        /// </summary>
        private void TranslateWorkingGroup()
        {
            // Each known group sets both the label and WorkingModeItem to that same group;
            // Contactor, for example, gets the stepping switch label and the item Contactor.
            switch (m_TypeCommandGroup)
            {
                case TypeCommandGroup.Contactor:
                    WorkingModeName = SystemCommandResources.SteppingSwitchCategory;
                    WorkingModeItem = TypeCommandGroup.Contactor;
                    break;
                // Group12_RunStop and OnOff share the same label but keep distinct
                // items, so callers can still tell them apart.
                case TypeCommandGroup.Group12_RunStop:
                    WorkingModeName = SystemCommandResources.RunStopCategory;
                    WorkingModeItem = TypeCommandGroup.Group12_RunStop;
                    break;
                case TypeCommandGroup.OnOff:
                    WorkingModeName = SystemCommandResources.RunStopCategory;
                    WorkingModeItem = TypeCommandGroup.OnOff;
                    break;
                case TypeCommandGroup.Pulse:
                    WorkingModeName = SystemCommandResources.PulseCategory;
                    WorkingModeItem = TypeCommandGroup.Pulse;
                    break;
                case TypeCommandGroup.Timer:
                    WorkingModeName = SystemCommandResources.TimerCategory;
                    WorkingModeItem = TypeCommandGroup.Timer;
                    break;
                // An unknown group gets an empty label and leaves WorkingModeItem as it was, which
                // on the first run is the enum's default value.
                default:
                    WorkingModeName = string.Empty;
                    break;
            }
        }
        
        /// <summary>
        /// Cleanup method
        /// </summary>
        public override void Cleanup()
        {
            // base.Cleanup runs before the unsubscription; after Cleanup the label no longer
            // follows culture changes.
            base.Cleanup();

            if (m_OnCultureInfoChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_OnCultureInfoChangedToken);
            }
        }
        #endregion
    }
}
