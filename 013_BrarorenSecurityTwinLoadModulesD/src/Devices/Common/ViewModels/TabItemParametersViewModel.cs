/*
 * Groups the configuration parameters of one tab under a header and a byte index, and passes
 * tab-level operations on to every parameter. AddParameter stores a parameter and subscribes to
 * its ValueChanged, so any parameter change is re-raised through the tab's own ValueChanged with
 * the tab as source. Cleanup unsubscribes and cleans up each parameter. BeginEdit, EndEdit and
 * CancelEdit forward the IEditableObject calls to each parameter in list order, and setting
 * IsEnabled pushes the flag to all of them.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Braroren.Security.TwinLoad.Core.ViewModels;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Delegates;

    /// <summary>
    /// Clase padre para cualquier TabItem que disponga de parámetros a configurar.
    /// </summary>
    public class TabItemParametersViewModel : BrarorenViewModelBase, IEditableObject
    {
        #region Fields

        private string m_Header;
        private byte m_Index;
        private bool m_IsEnabled;

        #endregion

        #region Properties
        /// <summary>
        /// Contiene la cabecera.
        /// </summary>
        public string Header
        {
            get
            {
                return this.m_Header;
            }

            set
            {
                if (this.m_Header != value)
                {
                    this.m_Header = value;
                    this.RaisePropertyChanged(() => this.Header);
                }
            }
        }
        

        /// <summary>
        /// Contiene el índice.
        /// </summary>
        public byte Index
        {
            get
            {
                return this.m_Index;
            }

            set
            {
                if (this.m_Index != value)
                {
                    this.m_Index = value;
                    this.RaisePropertyChanged(() => this.Index);
                }
            }
        }

        /// <summary>
        /// Contiene los parámetros a configurar.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Crea una nueva instancia de la clase <see cref="TabItemParametersViewModel"/>.
        /// </summary>
        /// <param name="header">Contiene la cabecera.</param>
        /// <param name="tabItemIndex">Contiene el índice.</param>
        public TabItemParametersViewModel(string header, byte tabItemIndex)
        {
            this.Header = header;
            this.Index = tabItemIndex; 
            // Only parameters added through AddParameter get the ValueChanged subscription.
            this.Parameters = new System.Collections.ObjectModel.ObservableCollection<BaseConfigurationParameterViewModel>();
        }

       
        /// <summary>
        /// Se añade un parámetro a la TabItem.           
        /// </summary>
        /// <param name="parameter">Contiene el parámetro a añadir</param>
        public void AddParameter(BaseConfigurationParameterViewModel parameter)
        {
            this.Parameters.Add(parameter);
            // Adding the same parameter twice stores it twice and subscribes twice, so each of its
            // changes is forwarded twice. The subscription also keeps a reference to this tab in
            // the parameter until Cleanup removes it.
            parameter.ValueChanged += this.OnValueChanged;
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // ToList takes a snapshot, so the loop walks a copy of Parameters while each item is
            // unsubscribed and cleaned up.
            this.Parameters.ToList().ForEach(x => { x.ValueChanged -= this.OnValueChanged; x.Cleanup(); });
        }
        #endregion Constructors

        #region Propiedades
        public ValueChangedDelegate ValueChanged { get; set; }
        #endregion

        #region Events

        private void OnValueChanged(object source, object lastvalue, object newvalue)
        {
            if (this.ValueChanged != null)
            {
                // The parameter that raised the change is replaced by this tab as source; only the
                // old and new values pass through unchanged.
                this.ValueChanged(this, lastvalue, newvalue);
            }
        }

        #endregion

        #region Methods
        public void BeginEdit()
        {
            // Edits start on all parameters together, so a later CancelEdit on the tab can roll
            // each of them back to this point.
            this.Parameters.ToList().ForEach(x => x.BeginEdit());
        }

        public void EndEdit()
        {
            this.Parameters.ToList().ForEach(x => x.EndEdit());
        }

        public void CancelEdit()
        {
            this.Parameters.ToList().ForEach(x => x.CancelEdit());
        }
        #endregion

        #region Propiedades
        public bool IsEnabled
        {
            get
            {
                return this.m_IsEnabled;
            }

            set
            {
                if (this.m_IsEnabled != value)
                {
                    this.m_IsEnabled = value;
                    this.RaisePropertyChanged(() => this.IsEnabled);
                }

                // This line runs even when the value is unchanged. Setting the same flag again
                // therefore re-applies it to every parameter, including ones added since it was
                // last set.
                this.Parameters.ToList().ForEach(x=> x.IsEnabled = this.m_IsEnabled);
            }
        }
        #endregion
    }
}
