/*
 * Chooses the detector's voice language from six localized language names and converts between
 * list position and DetectorVocalLanguage. The constructor stores the given language and calls
 * SetValues. SetValues loads the names in alphabetical English order and lets ApplySelection set
 * SelectedIndex. SetSelectedEnum maps SelectedIndex back into the language SelectedItem returns.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorVocaleLanguageViewModel : EnumChooserViewModel
    {
        DetectorVocalLanguage m_SelectedLanguage;
        public DetectorVocalLanguage SelectedItem { get { return m_SelectedLanguage; } }

        public DetectorVocaleLanguageViewModel(string title, string description, DetectorVocalLanguage selectedLanguage)
            : base(title, description)
        {
            m_SelectedLanguage = selectedLanguage;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                // Unlike the other choosers here, the fallback is English rather than the index-0
                // entry, so an index of -1 or 6 yields English.
                case 0: m_SelectedLanguage = DetectorVocalLanguage.Dutch; break;
                case 1: m_SelectedLanguage = DetectorVocalLanguage.English; break;
                case 2: m_SelectedLanguage = DetectorVocalLanguage.French; break;
                case 3: m_SelectedLanguage = DetectorVocalLanguage.German; break;
                case 4: m_SelectedLanguage = DetectorVocalLanguage.Italian; break;
                case 5: m_SelectedLanguage = DetectorVocalLanguage.Spanish; break;
                default: m_SelectedLanguage = DetectorVocalLanguage.English; break;
            }
        }

        protected override void SetValues()
        {
            // Positions 0 to 5 follow Dutch, English, French, German, Italian and Spanish, so
            // inserting a language means renumbering both switches.
            Values.Clear();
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
                case DetectorVocalLanguage.Dutch: SelectedIndex = 0; break;
                case DetectorVocalLanguage.English: SelectedIndex = 1; break;
                case DetectorVocalLanguage.French: SelectedIndex = 2; break;
                case DetectorVocalLanguage.German: SelectedIndex = 3; break;
                case DetectorVocalLanguage.Italian: SelectedIndex = 4; break;
                case DetectorVocalLanguage.Spanish: SelectedIndex = 5; break;
                // Index 1 is English, so an unlisted language shows the same entry that
                // SetSelectedEnum uses as its fallback, while the field itself stays as given.
                default: SelectedIndex = 1; break;
            }
        }
    }
}
