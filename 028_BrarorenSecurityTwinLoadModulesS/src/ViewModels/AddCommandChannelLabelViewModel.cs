/*
 * Backs a dialog that adds a label (command device) to a receptor command channel, or changes an
 * existing one. OnNavigatedTo reads the installation, channel type, working group and an optional
 * device id from the navigation parameters. It loads the installation's receptor channels and
 * switches to editing mode when a device with that id exists under the first channel of the
 * requested type. Initialize then fills the Channels and WorkingMode lists and preselects the
 * indexes that match the requested type and group. ApplyAddCommand, enabled only while Name is
 * non-empty, maps the selected indexes back to a channel id and working group, then updates or
 * adds the device and closes the dialog with Ok.
 */
namespace Braroren.Security.TwinLoad.Modules.SystemCommand.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Linq.Expressions;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.SystemCommand.Models;

    public class AddCommandChannelLabelViewModel : BrarorenViewModelBase
    {
        #region Fields

        private string m_Name;
        private DelegateCommand m_CancelAddCommand;
        private DelegateCommand m_ApplyAddCommand;
        private Guid m_InstallationId;
        private ICommandChannelService m_CommandChannelService;
        /// <summary>
        /// Receptor channels of the installation, loaded in OnNavigatedTo; OnApplyAdd maps the
        /// selected channel type back to one of these to get its id.
        /// </summary>
        private IList<CommandChannelBo> m_CommandChannels;
        /// <summary>
        /// Requested channel type and group from navigation; Initialize uses them only to choose
        /// the initial selection.
        /// </summary>
        private TypeCommandChannel m_TypeCommandChannel;
        private ICommandDeviceService m_CommandDeviceService;
        private TypeCommandGroup m_TypeCommandGroup;
        private int m_SelectedChannelIndex;
        private int m_SelectedWorkingGroupIndex;

        /// <summary>
        /// True only when the navigation carried a device id matching an existing device;
        /// m_EditingItem then holds that device, and OnApplyAdd updates it instead of adding a new
        /// one.
        /// </summary>
        private bool m_IsEditingMode;
        private CommandDeviceBo m_EditingItem;

        #endregion

        public string Name
        {
            get 
            { 
                return m_Name;
            }
            set
            {
                // String inequality compares by value, so assigning the same text raises nothing
                // and leaves both command states untouched.
                if (value != m_Name)
                {
                    m_Name = value;
                    RaisePropertyChanged(() => this.Name);
                    // Re-evaluating both commands here keeps Apply enabled or disabled in step
                    // with the text.
                    CancelAddCommand.RaiseCanExecuteChanged();
                    ApplyAddCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public DelegateCommand ApplyAddCommand
        {
            get
            {
                // Created lazily and cached, so the Name setter's RaiseCanExecuteChanged calls
                // always reach the instance the view binds to.
                if (m_ApplyAddCommand == null)
                {
                    m_ApplyAddCommand = new DelegateCommand(OnApplyAdd, CanApplyAdding);
                }

                return m_ApplyAddCommand;
            }
        }

        public DelegateCommand CancelAddCommand
        {
            get
            {
                if (m_CancelAddCommand == null)
                {
                    // No can-execute predicate is given, so Cancel is always enabled.
                    m_CancelAddCommand = new DelegateCommand(OnCancelAdd);
                }

                return m_CancelAddCommand;
            }
        }

        /// <summary>
        /// One entry per receptor channel, in the order the service returned them;
        /// SelectedChannelIndex is a position in this list, not a channel type.
        /// </summary>
        public IList<ChannelViewModel> Channels { get; set; }

        public int SelectedChannelIndex
        {
            get
            {
                return m_SelectedChannelIndex;
            }
            set
            {
                if (!Equals(value, m_SelectedChannelIndex))
                {
                    m_SelectedChannelIndex = value;
                    RaisePropertyChanged(() => this.SelectedChannelIndex); 
                }
            }
        }

        public int SelectedWorkingGroupIndex
        {
            get
            {
                return m_SelectedWorkingGroupIndex;
            }
            set
            {
                if (!Equals(value, m_SelectedWorkingGroupIndex))
                {
                    m_SelectedWorkingGroupIndex = value;
                    RaisePropertyChanged(() => this.SelectedWorkingGroupIndex);
                }
            }
        }

        /// <summary>
        /// Always holds Contactor, Pulse, OnOff and Timer in that order once Initialize has
        /// run; SelectedWorkingGroupIndex indexes this list.
        /// </summary>
        public IList<WorkingModeViewModel> WorkingMode { get; set; }

        #region Constructors

        /// <summary>
        /// Both services are required; a null one is logged at Info level and rejected with
        /// ArgumentNullException before anything is stored.
        /// </summary>
        public AddCommandChannelLabelViewModel(ICommandChannelService commandChannelService, ICommandDeviceService commandDeviceService)
        {
            if (commandChannelService == null)
            {
                var msg = this.GetType().Name + " - Constructor - The parameter 'commandChannelService' is null.";
                this.Logger.Log(msg, Category.Info, Priority.Low);
                throw new ArgumentNullException("commandChannelService", "The parameter 'commandChannelService' is null");
            }

            if (commandDeviceService == null)
            {
                var msg = this.GetType().Name + " - Constructor - The parameter 'commandDeviceService' is null.";
                this.Logger.Log(msg, Category.Info, Priority.Low);
                throw new ArgumentNullException("commandDeviceService", msg);
            }

            m_CommandChannelService = commandChannelService;
            m_CommandDeviceService = commandDeviceService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when the region is navigated to.
        /// </summary>
        /// <param name="navigationContext"></param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            // Fresh collections on every navigation keep a reused view model from showing a
            // previous installation's entries; they stay empty when a required parameter fails to
            // parse, because Initialize is then skipped.
            WorkingMode = new ObservableCollection<WorkingModeViewModel>();
            Channels = new ObservableCollection<ChannelViewModel>();
            RaisePropertyChanged(() => this.WorkingMode);
            RaisePropertyChanged(() => this.Channels);

            if (navigationContext != null)
            {
                Guid installationId, commandDeviceId;
                // Each TryParse returns false for a missing or malformed value; commanddeviceid
                // only decides between add and edit, while the other three are required.
                var parseInstallationId = Guid.TryParse(navigationContext.Parameters["installationid"], out installationId);
                TypeCommandChannel typeCommandChannel;
                var parseTypeCommandChannel = Enum.TryParse<TypeCommandChannel>(navigationContext.Parameters["typecommandchannel"], out typeCommandChannel);
                TypeCommandGroup typeCommandGroup;
                var parseTypeCommandGroup = Enum.TryParse<TypeCommandGroup>(navigationContext.Parameters["typecommandgroup"], out typeCommandGroup);
                var parseCommandDeviceId = Guid.TryParse(navigationContext.Parameters["commanddeviceid"], out commandDeviceId);

                // Reset before the checks so an earlier edit session cannot leak into this one; an
                // empty Name also disables Apply until text is entered.
                Name = string.Empty;
                m_IsEditingMode = false;
                m_EditingItem = null;

                if (parseInstallationId && parseTypeCommandChannel && parseTypeCommandGroup)
                {
                    m_InstallationId = installationId;
                    m_TypeCommandChannel = typeCommandChannel;
                    m_TypeCommandGroup = typeCommandGroup;
                    // Only CommandReceptor channels are loaded, whatever channel type was
                    // requested.
                    m_CommandChannels = m_CommandChannelService.FindByInstallationIdAndTypeCommandDevice(m_InstallationId, TypeCommandDevice.CommandReceptor);

                    if (parseCommandDeviceId && m_CommandChannels != null && m_CommandChannels.Any())
                    {
                        // If several channels share the requested type, only the first is searched
                        // for the device to edit.
                        var commandChannel = m_CommandChannels.Where(x => x.TypeCommandChannel == m_TypeCommandChannel);

                        if (commandChannel.Any())
                        {
                            var commandDevices = m_CommandDeviceService.FindByCommandChannelId(commandChannel.First().Id);

                            if (commandDevices != null && commandDevices.Any())
                            {
                                var editingCommandDevices = commandDevices.Where(x => x.Id == commandDeviceId);

                                if (editingCommandDevices.Any())
                                {
                                    m_IsEditingMode = true;
                                    m_EditingItem = editingCommandDevices.First();

                                    // Prefilling Name through the setter enables Apply straight
                                    // away in editing mode.
                                    Name = m_EditingItem.Name;
                                }
                            }
                        }
                    }

                    Initialize();
                }
            }
        }

        #region Private Methods

        private void Initialize()
        {
            Channels.Clear();
            WorkingMode.Clear();

            // The four working modes WorkingModeViewModel names (stepping switch, pulse, run / stop,
            // timer), the same groups the receptor labels are launched with.
            WorkingMode.Add(new WorkingModeViewModel(TypeCommandGroup.Contactor));
            WorkingMode.Add(new WorkingModeViewModel(TypeCommandGroup.Pulse));
            WorkingMode.Add(new WorkingModeViewModel(TypeCommandGroup.OnOff));
            WorkingMode.Add(new WorkingModeViewModel(TypeCommandGroup.Timer));

            if (m_CommandChannels != null && m_CommandChannels.Any())
            {
                // Adds one entry per loaded channel, in the same order.
                m_CommandChannels.ToList().ForEach(x => Channels.Add(new ChannelViewModel(x.TypeCommandChannel)));

                // Example: channels typed [A, B, C] with requested type B give index 1, and a type
                // not present gives -1; group Pulse gives working group index 1. The fields are
                // written directly and then notified explicitly, so bindings refresh even when the
                // new index equals the old one.
                m_SelectedChannelIndex = Channels.Select(x => x.ChannelItem).ToList().IndexOf(m_TypeCommandChannel);
                m_SelectedWorkingGroupIndex = WorkingMode.Select(x => x.WorkingModeItem).ToList().IndexOf(m_TypeCommandGroup);

                RaisePropertyChanged(() => this.SelectedChannelIndex);
                RaisePropertyChanged(() => this.SelectedWorkingGroupIndex);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Condition to validate the ApplyAddCommand.
        /// </summary>
        /// <returns><c>true</c> if the command can be executed, <c>false</c> otherwise</returns>
        private bool CanApplyAdding()
        {
            // Whitespace-only text passes, since only null and empty are rejected.
            if (Name != null 
                && !string.IsNullOrEmpty(Name))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Action to launch the ApplyAddCommand.
        /// </summary>
        private void OnApplyAdd()
        {
            // The channel is looked up again by the type shown at the selected position, and with
            // duplicate types the first match wins. If no channel matches, nothing happens and the
            // dialog stays open.
            var foundChannel = m_CommandChannels.FirstOrDefault(x => x.TypeCommandChannel == Channels[SelectedChannelIndex].ChannelItem);

            if (foundChannel != null)
            {
                if (m_IsEditingMode)
                {
                    // Keeps the edited device's id so the service updates that record; channel,
                    // working group, name and timestamp come from the current dialog state.
                    var modifiedDevice = new CommandDeviceBo(
                        m_EditingItem.Id,
                        foundChannel.Id,
                        WorkingMode[SelectedWorkingGroupIndex].WorkingModeItem,
                        Name,
                        DateTime.Now);

                    ExecuteActionWithLoading(() =>
                    {
                        m_CommandDeviceService.Set(modifiedDevice);
                    }, () =>
                    {
                        // Passed as the second delegate to ExecuteActionWithLoading, this closes
                        // the dialog with Ok; the title and content are the loading texts.
                        DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
                    }, 
                    SystemCommandResources.AddInProgressTitle, 
                    SystemCommandResources.AddInProgressContent);

                    // Returning here keeps an edit from also adding a new device.
                    return;
                }

                ExecuteActionWithLoading(() =>
                {
                    // A new device is built without an id, from the selected channel, working
                    // group and name.
                    m_CommandDeviceService.Add(new CommandDeviceBo(
                        foundChannel.Id,
                        WorkingMode[SelectedWorkingGroupIndex].WorkingModeItem,
                        Name,
                        DateTime.Now));
                }, () =>
                {
                        DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
                }, 
                SystemCommandResources.AddInProgressTitle, 
                SystemCommandResources.AddInProgressContent);
            }
        }

        /// <summary>
        /// Action to launch the CancelAddCommand.
        /// </summary>
        private void OnCancelAdd()
        {
            // Closes the dialog with No and saves nothing.
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.No);
        }
        #endregion
        #endregion
    }
}
