/*
 * Presents one command device together with its channel. The device name becomes the tag name, the
 * channel type is wrapped in a ChannelViewModel, and an edit/delete flag is kept for binding. Both
 * business objects are required and are stored as given.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Models
{
    public class CommandTagViewModel : BrarorenViewModelBase
    {
        #region Fields
        private string m_TagName;
        private bool m_CanEditOrDelete;
        private CommandChannelBo m_ChannelBo;
        private CommandDeviceBo m_CommandDeviceBo;
        private ChannelViewModel m_ChannelVm;
        #endregion

        #region Properties

        public string TagName
        {
            get { return m_TagName; }
            set
            {
                if (value != m_TagName)
                {
                    m_TagName = value;
                    RaisePropertyChanged(() => TagName);
                }
            }
        }

        public bool CanEditOrDelete
        {
            get { return m_CanEditOrDelete; }
            set
            {
                if (value != m_CanEditOrDelete)
                {
                    m_CanEditOrDelete = value;
                    RaisePropertyChanged(() => CanEditOrDelete);
                }
            }
        }

        /// <summary>
        /// The constructor does not fill it, so it stays null until a caller assigns it.
        /// </summary>
        public IList<ACommandModel> Commands { get; set; }

        /// <summary>
        /// A plain setter with no change notification; replacing the device does not update
        /// TagName.
        /// </summary>
        public CommandDeviceBo CommandDeviceBo
        {
            get { return m_CommandDeviceBo; }
            set { m_CommandDeviceBo = value; }
        }

        /// <summary>
        /// A plain setter; replacing the channel does not rebuild ChannelVm or update its
        /// ChannelItem.
        /// </summary>
        public CommandChannelBo CommandChannel
        {
            get { return m_ChannelBo; }
            set { m_ChannelBo = value; }
        }

        public ChannelViewModel ChannelVm
        {
            get { return m_ChannelVm; }
            set
            {
                if (value != m_ChannelVm)
                {
                    m_ChannelVm = value;
                    RaisePropertyChanged(() => ChannelVm);
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// A null device or channel is logged and rejected with ArgumentNullException before any
        /// property is set.
        /// </summary>
        public CommandTagViewModel(CommandDeviceBo commandDeviceBo, CommandChannelBo channelBo, bool canEditOrDelete)
        {
            if (commandDeviceBo == null)
            {
                string messageException = GetType().Name + " - Constructor - The parameter 'commandDeviceBo' is null.";
                Logger.Log(messageException, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("commandDeviceBo", "The parameter 'commandDeviceBo' is null");
            }

            if (channelBo == null)
            {
                string messageException = GetType().Name + " - Constructor - The parameter 'channelBo' is null.";
                Logger.Log(messageException, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("channelBo", "The parameter 'channelBo' is null");
            }

            m_ChannelBo = channelBo;
            m_CommandDeviceBo = commandDeviceBo;

            TagName = m_CommandDeviceBo.Name;
            CanEditOrDelete = canEditOrDelete;
            // The channel view model subscribes to culture changes itself, and only its own
            // Cleanup releases that subscription.
            ChannelVm = new ChannelViewModel(m_ChannelBo.TypeCommandChannel);

            UpdateViewModel();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the channel type onto ChannelVm.ChannelItem. For the five known channel types
        /// this matches what ChannelViewModel already set; for any other type, this is the only
        /// place ChannelItem receives the value.
        /// </summary>
        private void UpdateViewModel()
        {
            ChannelVm.ChannelItem = m_ChannelBo.TypeCommandChannel;
        }
        #endregion
    }
}
