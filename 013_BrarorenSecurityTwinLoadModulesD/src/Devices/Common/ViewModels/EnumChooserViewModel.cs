/*
 * Base for a dropdown that chooses one value of an enumeration. Subclasses fill Values with
 * localized texts in SetValues and map a position to their enum field in SetSelectedEnum. Setting
 * SelectedIndex stores the position at once and reports the change through ValueChanged unless a
 * reload is running. It also queues SetSelectedEnum on the application dispatcher, so the
 * subclass's enum value catches up later, or not at all when no application is running. Edit
 * support keeps only the selected position.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using System.Collections.ObjectModel;
using System.Windows;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    public abstract class EnumChooserViewModel : BaseConfigurationParameterViewModel
    {
        #region privates

        private int m_SelectedIndex;
        private int m_SelectedIndexCopy;
        /// <summary>
        /// True while restoring or relocalizing, so those index changes are not reported as edits.
        /// </summary>
        private bool m_IsReloading;
        #endregion

        #region Properties

        public IList<string> Values { get; private set; }
        public int SelectedIndex
        {
            get
            {
                return m_SelectedIndex;
            }
            set
            {
                if (m_SelectedIndex != value)
                {
                    int lastSelectedIndex = m_SelectedIndex;
                    m_SelectedIndex = value;
                    if (Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        // BeginInvoke queues the call instead of running it inline, so the
                        // subclass's enum field is stale until the dispatcher processes it.
                        Application.Current.Dispatcher.BeginInvoke(new Action(SetSelectedEnum));
                    }
                    if (!m_IsReloading && ValueChanged != null)
                    {
                        ValueChanged(this, lastSelectedIndex, m_SelectedIndex);
                    }
                    RaisePropertyChanged(() => SelectedIndex);
                }
            }
        }

        protected EnumChooserViewModel(string title, string description)
            : base(title, description)
        {
            Values = new ObservableCollection<string>();
        }

        #endregion

        #region Methods

        #region Public Methods

        public override void BeginEdit()
        {
            m_SelectedIndexCopy = m_SelectedIndex;
        }

        public override void CancelEdit()
        {
            // Reverting through the setter with the flag set still queues the enum update and
            // raises PropertyChanged, but does not raise ValueChanged.
            m_IsReloading = true;
            SelectedIndex = m_SelectedIndexCopy;
            m_IsReloading = false;
        }

        public override void EndEdit()
        {
            m_SelectedIndexCopy = m_SelectedIndex;
        }

        #endregion

        #region Protected/Private Methods

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                // Runs queued on the dispatcher. SetValues rebuilds the texts in the new culture
                // and may move the selection according to the subclass's enum field; the position
                // saved before the rebuild is then put back.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    m_IsReloading = true;
                    int index = SelectedIndex;
                    SetValues();
                    SelectedIndex = index;
                    m_IsReloading = false;
                }));
            }
        }

        protected abstract void SetValues();

        protected abstract void SetSelectedEnum();

        #endregion

        #endregion
    }
}
