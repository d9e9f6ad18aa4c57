/*
 * Wraps one command channel type as a bindable pair of localized display name and channel value,
 * and translates the name again whenever the culture change event is published. The subscription
 * is made in the constructor and released in Cleanup.
 */
using System.Globalization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Models
{
    public class ChannelViewModel : BrarorenViewModelBase
    {
        #region Fields
        /// <summary>
        /// The fixed channel this instance describes; TranslateChannel reads it, while ChannelItem
        /// is the bindable copy.
        /// </summary>
        private readonly TypeCommandChannel m_TypeCommandChannel;
        private string m_ChannelName;
        private SubscriptionToken m_OnCultureInfoChangedToken;
        private TypeCommandChannel m_ChannelItem;
        #endregion


        #region Properties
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
        #endregion

        #region Constructors
        public ChannelViewModel(TypeCommandChannel typeCommandChannel)
        {
            m_TypeCommandChannel = typeCommandChannel;
            // The token is kept so that Cleanup can remove this handler.
            m_OnCultureInfoChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChanged);

            // Sets the name in the current culture right away instead of waiting for a culture
            // change.
            TranslateChannel();
        }

        private void OnCultureInfoChanged(CultureInfo obj)
        {
            TranslateChannel();
        }
        #endregion


        #region Methods
        /// <summary>
        /// For Light and Relay1 to Relay4, it reads the matching resource string and sets
        /// ChannelItem to the same channel. For any other value the name becomes empty and
        /// ChannelItem is left as it was. Running it again after a culture change reads the
        /// resource text again.
        /// </summary>
        private void TranslateChannel()
        {
            switch (m_TypeCommandChannel)
            {
                case TypeCommandChannel.Light:
                    ChannelName = SystemCommandResources.LightReceptorCommandNode;
                    ChannelItem = TypeCommandChannel.Light;
                    break;
                case TypeCommandChannel.Relay1:
                    ChannelName = SystemCommandResources.Relay1ReceptorCommandNode;
                    ChannelItem = TypeCommandChannel.Relay1;
                    break;
                case TypeCommandChannel.Relay2:
                    ChannelName = SystemCommandResources.Relay2ReceptorCommandNode;
                    ChannelItem = TypeCommandChannel.Relay2;
                    break;
                case TypeCommandChannel.Relay3:
                    ChannelName = SystemCommandResources.Relay3ReceptorCommandNode;
                    ChannelItem = TypeCommandChannel.Relay3;
                    break;
                case TypeCommandChannel.Relay4:
                    ChannelName = SystemCommandResources.Relay4ReceptorCommandNode;
                    ChannelItem = TypeCommandChannel.Relay4;
                    break;
                default:
                    ChannelName = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Removes the culture subscription taken in the constructor.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (m_OnCultureInfoChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_OnCultureInfoChangedToken);
            }
        }
        #endregion
    }
}
