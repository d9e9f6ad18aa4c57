/*
 * Six-entry chooser for the alarm system's spoken language. Values lists Dutch, English, French,
 * German, Italian and Spanish at positions 0 to 5. ApplySelection turns the stored language into
 * that position and SetSelectedEnum turns a position back, with both falling back to English at
 * position 1. The stored language changes only in the constructor and in SetSelectedEnum, which
 * the base class queues on the dispatcher after each index change.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    public class VocaleLanguageViewModel : EnumChooserViewModel
    {
        private AlarmSystemVocalLanguage m_SelectedLanguage;

        /// <summary>
        /// Read-only; it lags a new selection until the queued SetSelectedEnum has run.
        /// </summary>
        public AlarmSystemVocalLanguage SelectedItem
        {
            get 
            {
                return m_SelectedLanguage;
            }
        }

        public VocaleLanguageViewModel(string title, string description, AlarmSystemVocalLanguage selectedLanguage)
            : base(title, description)
        {
            m_SelectedLanguage = selectedLanguage;
            // The language is set first because ApplySelection reads it. Example: German gives
            // SelectedIndex 3, and the queued SetSelectedEnum maps 3 back to German.
            SetValues();
        }

        /// <summary>
        /// These positions must match the order in which SetValues adds the texts.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedLanguage = AlarmSystemVocalLanguage.Dutch;
                    break;
                case 1:
                    m_SelectedLanguage = AlarmSystemVocalLanguage.English;
                    break;
                case 2:
                    m_SelectedLanguage = AlarmSystemVocalLanguage.French;
                    break;
                case 3:
                    m_SelectedLanguage = AlarmSystemVocalLanguage.German;
                    break;
                case 4:
                    m_SelectedLanguage = AlarmSystemVocalLanguage.Italian;
                    break;
                case 5:
                    m_SelectedLanguage = AlarmSystemVocalLanguage.Spanish;
                    break;
                default:
                    m_SelectedLanguage = AlarmSystemVocalLanguage.English;
                    break;
            }
        }

        protected override void SetValues()
        {
            Values.Clear();

            // The order here defines the positions that both switches use, so adding a language
            // means changing all three methods in step.
            Values.Add(LocalizationStrings.Dutch);
            Values.Add(LocalizationStrings.English);
            Values.Add(LocalizationStrings.French);
            Values.Add(LocalizationStrings.German);
            Values.Add(LocalizationStrings.Italian);
            Values.Add(LocalizationStrings.Spanish);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedLanguage)
            {
                case AlarmSystemVocalLanguage.Dutch:
                    SelectedIndex = 0;
                    break;
                case AlarmSystemVocalLanguage.German:
                    SelectedIndex = 3;
                    break;
                case AlarmSystemVocalLanguage.French:
                    SelectedIndex = 2;
                    break;
                case AlarmSystemVocalLanguage.Italian:
                    SelectedIndex = 4;
                    break;
                case AlarmSystemVocalLanguage.Spanish:
                    SelectedIndex = 5;
                    break;
                // English has no case of its own and lands here together with any unknown value,
                // giving position 1.
                default:
                    SelectedIndex = 1;
                    break;
            }
        }
    }
}
