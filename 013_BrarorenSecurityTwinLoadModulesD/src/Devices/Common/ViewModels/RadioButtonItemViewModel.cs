namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    using System.ComponentModel;

    using Braroren.Security.TwinLoad.Core.ViewModels;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Delegates;

    /// <summary>
    /// Representa un elemento de tipo radiobutton.
    /// </summary>
    public class RadioButtonItemViewModel : BrarorenViewModelBase, IEditableObject
    {
        #region Fields

        /// <summary>
        /// Contiene el texto del radiobutton.
        /// </summary>
        private string m_Text;

        /// <summary>
        /// Contiene el valor del estado del radiobutton.
        /// </summary>
        private bool m_IsSelected;

        /// <summary>
        /// Contiene el valor del estado viejo del radiobutton.
        /// </summary>
        private bool m_IsSelectedOld;

        /// <summary>
        /// Contiene el valor tooltip del radiobutton.
        /// </summary>
        private string m_Tooltip;

        /// <summary>
        /// Contiene el nombre del grupo.
        /// </summary>
        private string m_GroupName;
        /// <summary>
        /// Contiene la copia del estado del radiobutton.
        /// </summary>
        private bool m_IsSelectedCopy;
        #endregion

        #region Properties

        /// <summary>
        /// Contiene el texto del radiobutton.
        /// </summary>
        public string Text
        {
            get
            {
                return m_Text;
            }

            set
            {
                if (m_Text != value)
                {
                    m_Text = value;
                    RaisePropertyChanged(() => Text);
                }
            }
        }

        /// <summary>
        /// Contiene el valor del estado del radiobutton.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }

            set
            {
                if (m_IsSelected != value)
                {
                    // Stores the old value so handlers receive both the old and new state.
                    m_IsSelectedOld = m_IsSelected;
                    m_IsSelected = value;

                    if (ValueChanged != null)
                    {
                        // Fires before PropertyChanged, so handlers see the new value already set.
                        ValueChanged(this, m_IsSelectedOld, m_IsSelected);
                    }

                    RaisePropertyChanged(() => IsSelected);
                }
            }
        }

        /// <summary>
        /// Contiene el valor tooltip del radiobutton.
        /// </summary>
        public string ToolTip
        {
            get
            {
                return m_Tooltip;
            }
           
            set
            {
                if (m_Tooltip != value)
                {
                    m_Tooltip = value;
                    RaisePropertyChanged(() => ToolTip);
                }
            }
        }

        /// <summary>
        /// Contiene el nombre del grupo.
        /// </summary>
        public string GroupName
        {
            get
            {
                return m_GroupName;
            }

            // Group name is fixed at construction; radio buttons sharing it are mutually exclusive
            // in the view.
            private set
            {
                if (m_GroupName != value)
                {
                    m_GroupName = value;
                    RaisePropertyChanged(() => GroupName);
                }
            }
        }

        /// <summary>
        /// Contiene el delegate que se utilizará para notificar cuando cambie el estado del radiobutton.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Crea una nueva instancia de la clase <see cref="RadioButtonItemViewModel"/>.
        /// </summary>
        /// <param name="text">Contiene el texto del radiobutton.</param>
        /// <param name="tooltip">Contiene el tooltip del radiobutton.</param>
        /// <param name="groupName">Contiene el nombre del grupo.</param>
        public RadioButtonItemViewModel(string text, string tooltip, string groupName)
        {
            // Fields are set directly so no PropertyChanged is raised during construction.
            m_Text = text;
            m_Tooltip = tooltip;
            m_GroupName = groupName;
        }

        #endregion
        
        #region Methods
        /// <summary>
        /// Implementación de IEditableObject.
        /// </summary>
        public void BeginEdit()
        {
            // Snapshot taken from the field, not through the property.
            this.m_IsSelectedCopy = this.m_IsSelected;
        }

        /// <summary>
        /// Implementación de IEditableObject.
        /// </summary>
        public void CancelEdit()
        {
            // Goes through the setter, so ValueChanged fires if the state differs from the
            // snapshot.
            this.IsSelected = this.m_IsSelectedCopy;
        }

        /// <summary>
        /// Implementación de IEditableObject.
        /// </summary>
        public void EndEdit()
        {
            this.m_IsSelectedCopy = this.m_IsSelected;
        }
        #endregion
    }
}
