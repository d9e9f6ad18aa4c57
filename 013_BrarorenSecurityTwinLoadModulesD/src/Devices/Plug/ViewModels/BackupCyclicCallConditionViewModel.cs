/*
 * Lets the user pick one of two backup cyclic call conditions by list index. The constructor
 * stores the starting enum value, SetValues fills Values with two localized labels and sets
 * SelectedIndex to match, and SetSelectedEnum turns SelectedIndex back into the enum. Index 0
 * means WhenMainMediaIsBroken and index 1 means Always.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    public class BackupCyclicCallConditionViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// Holds the current choice; written by the constructor and SetSelectedEnum, and read by
        /// ApplySelection.
        /// </summary>
        private PlugBackupCyclicCallConditionType m_Selecteditem;
        public PlugBackupCyclicCallConditionType SelectedItem
        {
            get { return m_Selecteditem; }
        }

        #region Constructor

        public BackupCyclicCallConditionViewModel(string title, string description, PlugBackupCyclicCallConditionType selectedItem)
            :base(title, description)
        {
            // Must be assigned before SetValues, because ApplySelection reads it to pick the
            // starting index.
            m_Selecteditem = selectedItem;
            SetValues();
        }

        #endregion

        protected override void SetSelectedEnum()
        {
            // Any index other than 0 or 1, such as -1 for no selection, falls back to
            // WhenMainMediaIsBroken.
            switch (SelectedIndex)
            {
                case 0:
                    {
                        m_Selecteditem = PlugBackupCyclicCallConditionType.WhenMainMediaIsBroken;
                    }
                    break;
                case 1:
                    {
                        m_Selecteditem = PlugBackupCyclicCallConditionType.Always;
                    }
                    break;
                default:
                    m_Selecteditem = PlugBackupCyclicCallConditionType.WhenMainMediaIsBroken;
                    break;
            }
        }

        protected override void SetValues()
        {
            Values.Clear();
            // The Add order sets the indices both switches rely on: this label is index 0 and the
            // next is index 1.
            Values.Add(LocalizationStrings.BackupCyclicCallConditionWhenMainMediaIsBroken);
            Values.Add(LocalizationStrings.BackupCyclicCallConditionAlways);

            ApplySelection();
        }

        private void ApplySelection()
        {
            // Example: Always gives SelectedIndex 1, and a value outside the two named members
            // selects index 0.
            switch (m_Selecteditem)
            {
                case PlugBackupCyclicCallConditionType.WhenMainMediaIsBroken:
                    {
                        SelectedIndex = 0;
                    }
                    break;
                case PlugBackupCyclicCallConditionType.Always:
                    {
                        SelectedIndex = 1;
                    }
                    break;
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
