namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    #region References

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Braroren.Security.TwinLoad.Infrastructure.Delegates;

    using Microsoft.Practices.Prism.ViewModel;

    using Core.ViewModels.Common;

    #endregion

    /// <summary>
    /// The groups manager view model.
    /// </summary>
    public class GroupsManagerViewModel : BaseConfigurationParameterViewModel
    {
        #region Fields

        /// <summary>
        /// The groups.
        /// </summary>
        private IList<GroupItemValueViewModel> m_Groups;

        /// <summary>
        /// The transvers value.
        /// </summary>
        private TextBoxIntegerValidatorViewModel m_TransversValue;

        /// <summary>
        /// The is checked.
        /// </summary>
        private bool m_IsChecked;

        /// <summary>
        /// The is checked copy.
        /// </summary>
        private bool m_IsCheckedCopy;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the groups.
        /// </summary>
        public IList<GroupItemValueViewModel> Groups
        {
            get
            {
                return this.m_Groups;
            }

            private set
            {
                this.m_Groups = value;
            }
        }

        /// <summary>
        /// Gets or sets the transvers value.
        /// </summary>
        public TextBoxIntegerValidatorViewModel TransversValue
        {
            get
            {
                return this.m_TransversValue;
            }

            set
            {
                if (this.m_TransversValue != value)
                {
                    this.m_TransversValue = value;
                    this.RaisePropertyChanged(() => this.TransversValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is checked.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return this.m_IsChecked;
            }

            set
            {
                if (this.m_IsChecked != value)
                {
                    this.m_IsChecked = value;
                    this.RaisePropertyChanged(() => this.IsChecked);
                    // A toggle raises PropertyChanged and also the manager's ValueChanged, so the
                    // parent treats it as an edit.
                    this.NotifyValueChanged();
                }
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupsManagerViewModel"/> class.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="minValue">
        /// The min value.
        /// </param>
        /// <param name="maxValue">
        /// The max value.
        /// </param>
        /// <param name="items">
        /// The items.
        /// </param>
        public GroupsManagerViewModel(string title, string description, int minValue, int maxValue, IEnumerable<GroupItemValueViewModel> items) : base(title, description)
        {
            // An ObservableCollection lets bound views follow the groups.
            this.m_Groups = new ObservableCollection<GroupItemValueViewModel>();
            // The common value always starts at 0 and shares the manager's title, description and
            // bounds.
            this.TransversValue = new TextBoxIntegerValidatorViewModel(title, description, 0, string.Empty, minValue, maxValue);
            this.TransversValue.ValueChanged += this.OnValueChanged;
            // Every item is added and subscribed, in the given order. A null item would throw when
            // it is subscribed.
            items.ToList().ForEach(
                x =>
                    {
                        this.m_Groups.Add(x);
                        x.ValueChanged += this.OnValueChanged;
                    });
        }

        #region Public methods

        /// <summary>
        /// The cleanup.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (this.m_Groups != null)
            {
                foreach (var groupItem in this.m_Groups)
                {
                    groupItem.ValueChanged -= this.OnValueChanged;
                    groupItem.Cleanup();
                }
            }

            if (this.m_TransversValue != null)
            {
                this.m_TransversValue.ValueChanged -= this.OnValueChanged;
                this.m_TransversValue.Cleanup();
                this.m_TransversValue = null;
            }
        }

        /// <summary>
        /// The validate.
        /// </summary>
        public override void Validate()
        {
            // Every child is validated first, so each IsValid and Error below reflects the current
            // text.
            this.TransversValue.Validate();
            this.Groups.ToList().ForEach(x => x.Value.Validate());
            if (this.TransversValue.IsValid)
            {
                if (this.Groups.ToList().All(x => x.Value.IsValid))
                {
                    this.Error = string.Empty;
                    return;
                }
            }

            // Only one message is shown. The common value comes first, then the first invalid
            // group in list order. For example, if groups 2 and 3 are invalid and the common value
            // is valid, group 2's message is shown.
            if (!this.TransversValue.IsValid)
            {
                this.Error = this.TransversValue.Error;
                return;
            }

            var error = this.Groups.ToList().FirstOrDefault(x => !x.Value.IsValid);
            if (error != null)
            {
                this.Error = error.Value.Error;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The notify value changed.
        /// </summary>
        private void NotifyValueChanged()
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// The on value changed.
        /// </summary>
        /// <param name="source">
        /// The source.
        /// </param>
        /// <param name="lastValue">
        /// The last value.
        /// </param>
        /// <param name="newValue">
        /// The new value.
        /// </param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            this.NotifyValueChanged();
        }

        /// <summary>
        /// The apply value to all groups.
        /// </summary>
        private void ApplyValueToAllGroups()
        {
            // The same string goes to every group. Each assignment that changes a value raises
            // ValueChanged up to this manager, so N groups can cause N notifications.
            this.Groups.ToList().ForEach(x => x.Value.Value = this.TransversValue.Value);
        }

        #endregion

        #region IEditableObject implementation

        /// <summary>
        /// The begin edit.
        /// </summary>
        public override void BeginEdit()
        {
            this.m_IsCheckedCopy = this.m_IsChecked;
            this.TransversValue.BeginEdit();
            this.Groups.ToList().ForEach(x => x.BeginEdit());
        }

        /// <summary>
        /// The cancel edit.
        /// </summary>
        public override void CancelEdit()
        {
            // Restored through the property, so a state that differs raises PropertyChanged and
            // ValueChanged.
            this.IsChecked = this.m_IsCheckedCopy;
            this.TransversValue.CancelEdit();
            this.Groups.ToList().ForEach(x => x.CancelEdit());
        }

        /// <summary>
        /// The end edit.
        /// </summary>
        public override void EndEdit()
        {
            // The common value is copied before the children commit. Their EndEdit then snapshots
            // the copied value, so a later cancel keeps it.
            if (this.IsChecked)
            {
                this.ApplyValueToAllGroups();
            }

            // This commits the checkbox state that the next CancelEdit restores.
            this.m_IsCheckedCopy = this.m_IsChecked;
            this.TransversValue.EndEdit();
            this.Groups.ToList().ForEach(x => x.EndEdit());
        }
        #endregion
    }
}
