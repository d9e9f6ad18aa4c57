namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    #region References

    using System.ComponentModel;

    using Braroren.Security.TwinLoad.Infrastructure.Delegates;

    using Microsoft.Practices.Prism.ViewModel;
    
    using Core.ViewModels.Common;

    #endregion

    /// <summary>
    /// The groupItem value view model.
    /// </summary>
    public class GroupItemValueViewModel : BrarorenViewModelBase, IEditableObject
    {
        #region Fields

        /// <summary>
        /// The text.
        /// </summary>
        private string m_Text;

        /// <summary>
        /// The tooltip.
        /// </summary>
        private string m_Tooltip;

        /// <summary>
        /// The value.
        /// </summary>
        private TextBoxIntegerValidatorViewModel m_Value;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text
        {
            get
            {
                return this.m_Text;
            }

            set
            {
                if (this.m_Text != value)
                {
                    this.m_Text = value;
                    this.RaisePropertyChanged(() => this.Text);
                }
            }
        }

        /// <summary>
        /// Gets or sets the tool tip.
        /// </summary>
        public string ToolTip
        {
            get
            {
                return this.m_Tooltip;
            }

            set
            {
                if (this.m_Tooltip != value)
                {
                    this.m_Tooltip = value;
                    this.RaisePropertyChanged(() => this.ToolTip);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public TextBoxIntegerValidatorViewModel Value
        {
            get
            {
                return this.m_Value;
            }

            set
            {
                if (this.m_Value != value)
                {
                    this.m_Value = value;
                    this.RaisePropertyChanged(() => this.Value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value changed.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupItemValueViewModel"/> class.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="text">
        /// The text.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="minValue">
        /// The min value.
        /// </param>
        /// <param name="maxValue">
        /// The max value.
        /// </param>
        public GroupItemValueViewModel(string title, string text, int value, int minValue, int maxValue)
        {
            // The inner box gets an empty description and unit; only the title and the min/max
            // bounds reach it. Its bounds also set its MaxLength.
            this.Value = new TextBoxIntegerValidatorViewModel(title, string.Empty, value, string.Empty, minValue, maxValue);
            // This handler is removed in Cleanup. Without that, the inner box would keep this item
            // alive.
            this.Value.ValueChanged += this.OnValueChanged;
            // The field is set directly, so no PropertyChanged is raised while the object is being
            // built.
            this.m_Text = text;
        }

        #region Public methods

        /// <summary>
        /// The cleanup.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            // The null check lets Cleanup run more than once. After it, Value is null, so
            // BeginEdit, CancelEdit and EndEdit must not be called again.
            if (this.m_Value != null)
            {
                this.m_Value.ValueChanged -= this.OnValueChanged;
                this.m_Value.Cleanup();
                this.m_Value = null;
            }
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
                // Only the change itself is relayed: this item is the source and the old and new
                // values are null. Listeners must read Value to see what changed.
                this.ValueChanged(this, null, null);
            }
        }

        #endregion

        #region IEditableObject implementation

        /// <summary>
        /// The begin edit.
        /// </summary>
        public virtual void BeginEdit()
        {
            // All edit state lives in the inner box. This item keeps no snapshot of Text or
            // ToolTip.
            this.Value.BeginEdit();
        }

        /// <summary>
        /// The cancel edit.
        /// </summary>
        public virtual void CancelEdit()
        {
            this.Value.CancelEdit();
        }

        /// <summary>
        /// The end edit.
        /// </summary>
        public virtual void EndEdit()
        {
            this.Value.EndEdit();
        }
        #endregion
    }
}
