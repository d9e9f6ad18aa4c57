namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    #region References

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Core.ViewModels.Common;

    #endregion

    /// <summary>
    /// The radio button manager view model.
    /// </summary>
    public class RadioButtonManagerViewModel : BaseConfigurationParameterViewModel
    {
        #region Fields

        /// <summary>
        /// The m_selected index.
        /// </summary>
        private int m_SelectedIndex;

        /// <summary>
        /// The m_selected index copy.
        /// </summary>
        private int m_SelectedIndexCopy;

        /// <summary>
        /// The m_group name.
        /// </summary>
        private string m_GroupName;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the items.
        /// </summary>
        public IList<RadioButtonItemViewModel> Items { get; private set; }

        /// <summary>
        /// Gets or sets the selected index.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return this.m_SelectedIndex;
            }

            set
            {
                // Negative indexes are ignored. An index at or past Items.Count throws from the
                // list indexer, after the old item is already deselected and the field is updated.
                if (this.m_SelectedIndex != value && value >= 0)
                {
                    var selected = this.Items.FirstOrDefault(i => i.IsSelected);
                    if (selected != null)
                    {
                        // The previous item is cleared first, so at most one item is selected.
                        selected.IsSelected = false;
                    }

                    this.m_SelectedIndex = value;
                    var item = this.Items[this.m_SelectedIndex];
                    if (item != null)
                    {
                        item.IsSelected = true;
                    }

                    // No ValueChanged is raised here. Changes reach the parent only through the
                    // items' own ValueChanged relay.
                    this.RaisePropertyChanged(() => this.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the group name.
        /// </summary>
        public string GroupName
        {
            get
            {
                return this.m_GroupName;
            }

            private set
            {
                if (this.m_GroupName != value)
                {
                    this.m_GroupName = value;
                    this.RaisePropertyChanged(() => this.GroupName);
                }
            }
        }

        /// <summary>
        /// Gets the selected item value.
        /// </summary>
        public string SelectedItemValue
        {
            get
            {
                // Items is null only after Cleanup. Reading the value then gives an empty string.
                if (this.Items == null)
                {
                    return string.Empty;
                }

                // This assumes SelectedIndex is in range. With an empty item list it throws.
                return this.Items[this.SelectedIndex].Text;
            }
        }

        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="RadioButtonManagerViewModel"/> class.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="groupName">
        /// The group name.
        /// </param>
        /// <param name="items">
        /// The items.
        /// </param>
        public RadioButtonManagerViewModel(string title, string description, string groupName, IEnumerable<RadioButtonItemViewModel> items) : base(title, description)
        {
            this.m_GroupName = groupName;
            this.Items = new ObservableCollection<RadioButtonItemViewModel>();
            items.ToList().ForEach(
                x =>
                    {
                        this.Items.Add(x);
                        x.ValueChanged += this.OnValueChanged;
                    });
            // If no item is marked selected, the index defaults to 0 without marking item 0. If
            // several are marked, the first one wins.
            var selectedIndex = 0;
            var selected = this.Items.FirstOrDefault(rb => rb.IsSelected);
            if (selected != null)
            {
                selectedIndex = this.Items.IndexOf(selected);
            }

            // The field is set directly so construction raises no PropertyChanged and leaves item
            // flags as given.
            this.m_SelectedIndex = selectedIndex;
        }

        #region Public methods

        /// <summary>
        /// The cleanup.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (this.Items != null)
            {
                foreach (var radioButtonItem in this.Items)
                {
                    if (radioButtonItem != null)
                    {
                        radioButtonItem.ValueChanged -= this.OnValueChanged;
                        radioButtonItem.Cleanup();
                    }
                }
            }

            // After this, the edit methods throw because Items is null.
            this.Items = null;
        }

        #endregion

        #region Methods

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
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, null, null);
            }
        }
        #endregion

        #region IEditableObject implementation

        /// <summary>
        /// The begin edit.
        /// </summary>
        public override void BeginEdit()
        {
            // Items take their own snapshots. The index is kept separately.
            this.Items.ToList().ForEach(x => x.BeginEdit());
            this.m_SelectedIndexCopy = this.m_SelectedIndex;
        }

        /// <summary>
        /// The cancel edit.
        /// </summary>
        public override void CancelEdit()
        {
            this.Items.ToList().ForEach(x => x.CancelEdit());
            // The index is restored directly, not through the setter. The items' IsSelected flags
            // come back from their own CancelEdit, so the two must stay consistent.
            this.m_SelectedIndex = this.m_SelectedIndexCopy;
            this.RaisePropertyChanged(() => this.SelectedIndex);
        }

        /// <summary>
        /// The end edit.
        /// </summary>
        public override void EndEdit()
        {
            this.Items.ToList().ForEach(x => x.EndEdit());
            this.m_SelectedIndexCopy = this.m_SelectedIndex;
        }
        #endregion
    }
}
