/*
 * Describes one output channel of an input card for the command screen: a translated channel
 * label, the relay's command group, and whether that group offers commands to show. The command
 * group is worked out once in the constructor from the relay configuration, and setting
 * TypeCommandGroup recomputes HaveCommands. The label is rebuilt on every CultureInfoChangedEvent
 * through a subscription made in the constructor. Cleanup removes that subscription, so owners
 * must call it to end it.
 */
using System;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.InputCard;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Models
{
    public class RelayCommandModel : BrarorenViewModelBase
    {
        #region Attributes

        private string m_ChannelName;
        /// <summary>
        /// Kept so that Cleanup can unsubscribe exactly the handler the constructor registered.
        /// </summary>
        private SubscriptionToken m_OnCultureInfoChangedToken;
        private TypeCommandChannel m_ChannelItem;
        /// <summary>
        /// Relay configuration, read only by InitializeRelayCommandsAvailables during construction;
        /// it may be null.
        /// </summary>
        private InputCardRelayConfiguration m_Relay;
        private bool m_HaveCommands;

        #endregion

        #region Properties

        /// <summary>
        /// Name of the type command channel to show in screen
        /// </summary>
        public string ChannelName
        {
            get { return m_ChannelName; }
            set
            {
                if (value != m_ChannelName)
                {
                    m_ChannelName = value;
                    RaisePropertyChanged(() => ChannelName);
                }
            }
        }

        /// <summary>
        /// Item of the type of command channel which can be edit
        /// </summary>
        public TypeCommandChannel ChannelItem
        {
            get { return m_ChannelItem; }
            set
            {
                if (value != m_ChannelItem)
                {
                    m_ChannelItem = value;
                    RaisePropertyChanged(() => ChannelItem);
                }
            }
        }

        /// <summary>
        /// Define if the type command channel have commands
        /// </summary>
        public bool HaveCommands
        {
            get { return m_HaveCommands; }
            set
            {
                if (!value.Equals(m_HaveCommands))
                {
                    m_HaveCommands = value;
                    RaisePropertyChanged(() => HaveCommands);
                }
            }
        }

        /// <summary>
        /// Type of command group
        /// </summary>
        private TypeCommandGroup m_TypeCommandGroup = TypeCommandGroup.Contactor;

        /// <summary>
        /// Type of command group
        /// </summary>
        public TypeCommandGroup TypeCommandGroup
        {
            get { return m_TypeCommandGroup; }
            set
            {
                if (!value.Equals(m_TypeCommandGroup))
                {
                    m_TypeCommandGroup = value;
                    // HaveCommands is recomputed before this property's own notification, so a
                    // listener on TypeCommandGroup already sees the matching HaveCommands.
                    CheckIfHaveCommands();
                    RaisePropertyChanged(() => TypeCommandGroup);
                }
            }
        }

        #endregion


        #region Constructor

        public RelayCommandModel(TypeCommandChannel typeCommandChannel, InputCardRelayConfiguration relay)
        {
            // The fields are set directly rather than through ChannelItem, so no notification is
            // raised before TranslateChannel runs.
            m_ChannelItem = typeCommandChannel;
            m_Relay = relay;

            // Subscribing before the translation means later culture changes refresh ChannelName;
            // the token is released in Cleanup.
            m_OnCultureInfoChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChanged);

            TranslateChannel();
            // This runs after TranslateChannel and may change TypeCommandGroup, which in turn sets
            // HaveCommands.
            InitializeRelayCommandsAvailables();
        }
        #endregion


        #region Methods

        /// <summary>
        /// Culture info changedevent handle
        /// </summary>
        /// <param name="obj"></param>
        private void OnCultureInfoChanged(CultureInfo obj)
        {
            // The culture argument is not used; TranslateChannel reads the resources again.
            TranslateChannel();
        }

        /// <summary>
        /// Perform the translation of the channels
        /// </summary>
        private void TranslateChannel()
        {
            // Only Relay1 and Relay2 get a label; ChannelUndefined, AlarmSystem and any other
            // value give an empty string.
            switch (m_ChannelItem)
            {
                case TypeCommandChannel.Relay1:
                    ChannelName = SystemCommandResources.Output1;
                    break;

                case TypeCommandChannel.Relay2:
                    ChannelName = SystemCommandResources.Output2;
                    break;

                case TypeCommandChannel.ChannelUndefined:
                case TypeCommandChannel.AlarmSystem:

                default:
                    ChannelName = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Initialize the available commands and set the initial state
        /// </summary>
        private void InitializeRelayCommandsAvailables()
        {
            // Commands are offered only for a relay that exists, is not Inactive and is triggered
            // by None or Manual; in any other case TypeCommandGroup keeps Contactor and
            // HaveCommands stays false.
            if (m_Relay != null && m_Relay.ActivationType != InputCardRelayActivationType.Inactive)
            {
                var availableOnEvent = m_Relay.OnTriggerEvent;
                if (availableOnEvent == InputCardRelayConfigurationOnEvent.None
                    || availableOnEvent == InputCardRelayConfigurationOnEvent.Manual)
                {
                    // Example: a Bistable relay with a Manual trigger becomes OnOff, and the
                    // setter then makes HaveCommands true; Impulsional maps to Pulse and Timer
                    // maps to Timer.
                    switch (m_Relay.ActivationType)
                    {
                        case InputCardRelayActivationType.Inactive:
                            break;
                        case InputCardRelayActivationType.Bistable:
                            TypeCommandGroup = TypeCommandGroup.OnOff;
                            break;
                        case InputCardRelayActivationType.Impulsional:
                            TypeCommandGroup = TypeCommandGroup.Pulse;
                            break;
                        case InputCardRelayActivationType.Timer:
                            TypeCommandGroup = TypeCommandGroup.Timer;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Check if have commands to show
        /// </summary>
        private void CheckIfHaveCommands()
        {
            // Only OnOff, Pulse and Timer count as having commands; Contactor and every other
            // group give false.
            HaveCommands = (TypeCommandGroup == TypeCommandGroup.OnOff 
                || TypeCommandGroup == TypeCommandGroup.Pulse 
                || TypeCommandGroup == TypeCommandGroup.Timer) ? true : false;
        }
                
        /// <summary>
        /// Cleanup method
        /// </summary>
        public override void Cleanup()
        {
            // base.Cleanup runs first, then the culture subscription is removed so that this model
            // stops receiving CultureInfoChangedEvent.
            base.Cleanup();

            if (m_OnCultureInfoChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_OnCultureInfoChangedToken);
            }
        }
        #endregion
    }
}
