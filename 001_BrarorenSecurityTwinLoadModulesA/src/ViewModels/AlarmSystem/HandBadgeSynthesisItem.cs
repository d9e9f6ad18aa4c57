/*
 * Display row for one hand badge record, holding its index, date, command code, badge number and
 * signal level. The constructor sets these once through private setters. FormattedDate,
 * FormattedTime and FormattedCommand are computed from those values, the current culture and the
 * resource classes each time they are read. They raise no notification of their own, so after a
 * culture change the parent calls UpdateLocalization to refresh bindings. GroupIndex is the only
 * value changed after construction: HandBadgeAlarmSystemViewModel writes it while grouping
 * same-day rows.
 */
namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.AlarmSystem
{
    #region Using Directives

    #region Microsoft

    using Microsoft.Practices.Unity;

    #endregion

    #region Telerik

    #endregion

    #region System

    using System.Globalization;
    using System;

    #endregion

    #region Braroren

    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Localization;

    #endregion

    #endregion

    public class HandBadgeSynthesisItem : BrarorenViewModelBase
    {
        #region Properties

        /// <summary>
        /// Plain auto-property with no change notification. The parent sets it before the rows are
        /// shown, and any later change would not reach bindings.
        /// </summary>
        public Int32 GroupIndex { get; set; }

        private Int32 m_Index;
        public Int32 Index
        {
            get { return m_Index; }
            // Private setter used only by the constructor. The equality check skips the
            // notification when the value is unchanged, including a 0 that matches the field's
            // default.
            private set
            {
                if (!value.Equals(m_Index))
                {
                    m_Index = value;
                    RaisePropertyChanged(() => Index);
                }
            }
        }

        private DateTime? m_Date;
        /// <summary>
        /// Null when the parent could not build a valid date from the record's fields.
        /// </summary>
        public DateTime? Date
        {
            get { return m_Date; }
            private set
            {
                // Uses Nullable equality, where null equals null, so setting null on a fresh row
                // raises nothing.
                if (!value.Equals(m_Date))
                {
                    m_Date = value;
                    RaisePropertyChanged(() => Date);
                }
            }
        }

        public String FormattedDate
        {
            // A null date shows the localized invalid-date text. Otherwise the "F" pattern gives
            // the full date with long time in the current culture.
            get { return Date == null ? EventLogResources.DescriptionInvalidDate : String.Format(CultureInfo.CurrentCulture, "{0:F}", Date); }
        }

        public String FormattedTime
        {
            // Returns an empty string rather than a placeholder for a null date, because
            // FormattedDate already carries the invalid-date text. "T" is the current culture's
            // long time pattern.
            get { return Date == null ? String.Empty : String.Format(CultureInfo.CurrentCulture, "{0:T}", Date); }
        }

        private Int32 m_Command;
        /// <summary>
        /// Raw command code as stored in the record; FormattedCommand is its display text.
        /// </summary>
        public Int32 Command
        {
            get { return m_Command; }
            private set
            {
                if (!value.Equals(m_Command))
                {
                    m_Command = value;
                    RaisePropertyChanged(() => Command);
                }
            }
        }

        public String FormattedCommand
        {
            // Has no backing field: the label is looked up again on every read, so it follows
            // whatever culture the resources resolve to at that moment.
            get { return GetFormattedCommand(); }
        }

        private Int32 m_NumberHandBadge;
        public Int32 NumberHandBadge
        {
            get { return m_NumberHandBadge; }
            private set
            {
                if (!value.Equals(m_NumberHandBadge))
                {
                    m_NumberHandBadge = value;
                    RaisePropertyChanged(() => NumberHandBadge);
                }
            }
        }

        private Int32 m_RssiLevel;
        /// <summary>
        /// Stored exactly as read from the record, with no scaling or range check.
        /// </summary>
        public Int32 RssiLevel
        {
            get { return m_RssiLevel; }
            private set
            {
                if (!value.Equals(m_RssiLevel))
                {
                    m_RssiLevel = value;
                    RaisePropertyChanged(() => RssiLevel);
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Values are stored in the order given. The parent passes the record's RelativeIndex as
        /// index and a possibly null converted date.
        /// </summary>
        public HandBadgeSynthesisItem(
                               Int32 index,
                               DateTime? date,
                               Int32 command,
                               Int32 numberHandBadge,
                               Int32 rssiLevel)
        {
            Index = index;
            Date = date;
            Command = command;
            NumberHandBadge = numberHandBadge;
            RssiLevel = rssiLevel;
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// Maps known command codes to localized labels taken from two resource classes. Codes must
        /// match a case exactly, so any number between the listed ones falls through to the
        /// default. Some labels are shared by more than one code, such as 26 and 28.
        /// </summary>
        private String GetFormattedCommand()
        {
            switch (m_Command)
            {
                case 0: return AfterSalesServiceResources.AutomaticOff;        
                case 1: return AfterSalesServiceResources.ButtonCommand;       
                case 2: return AfterSalesServiceResources.HandBadgeScan;       
                case 3: return AfterSalesServiceResources.KeyboardDetectionWithBadge;    
                case 4: return AfterSalesServiceResources.KeyboardDetectionWithoutBadge;
                case 21: return AfterSalesServiceResources.OffComplete;
                case 22: return LocalizationStrings.Alarm;
                case 23: return LocalizationStrings.Armed;
                case 24: return LocalizationStrings.AlarmSilent;
                case 25: return LocalizationStrings.ArmedPartial1;
                case 26: return AfterSalesServiceResources.MedicalEmergency;
                case 27: return LocalizationStrings.ArmedPartial2;
                case 28: return AfterSalesServiceResources.MedicalEmergency;        
                case 32: return LocalizationStrings.FireAlarm;
                case 33: return LocalizationStrings.ModePresence;
                case 34: return AfterSalesServiceResources.StopStress;
                case 36: return LocalizationStrings.SilentCommand;           
                case 37: return LocalizationStrings.SignalizationOff;           
                case 38: return LocalizationStrings.DoorbellChime;   
                case 42: return  LocalizationStrings.AudibleSignalChime;
                case 44: return LocalizationStrings.InactiveCommand;   
                case 50: return LocalizationStrings.LightPulse;   
                case 52: return LocalizationStrings.LightOff;   
                case 54: return LocalizationStrings.LightOn;   
                case 56: return LocalizationStrings.LightToggleSwitch;   
                case 58: return LocalizationStrings.LightTimer;   
                case 60: return LocalizationStrings.Relay1Pulse;   
                case 62: return LocalizationStrings.Relay1Off;   
                case 64: return LocalizationStrings.Relay1On;   
                case 66: return LocalizationStrings.Relay1ToggleSwitch;   
                case 68: return LocalizationStrings.Relay1Timer;   
                case 70: return LocalizationStrings.Relay2Pulse;   
                case 72: return LocalizationStrings.Relay2Off;   
                case 74: return LocalizationStrings.Relay2On;   
                case 76: return LocalizationStrings.Relay2ToggleSwitch;   
                case 78: return LocalizationStrings.Relay2Timer;   
                case 80: return LocalizationStrings.Relay3Pulse;   
                case 82: return LocalizationStrings.Relay3Off;   
                case 84: return LocalizationStrings.Relay3On;   
                case 86: return LocalizationStrings.Relay3ToggleSwitch;   
                case 88: return LocalizationStrings.Relay3Timer;   
                case 90: return LocalizationStrings.Relay4Pulse;   
                case 92: return LocalizationStrings.Relay4Off;   
                case 94: return LocalizationStrings.Relay4On;   
                case 96: return LocalizationStrings.Relay4ToggleSwitch;   
                case 98: return LocalizationStrings.Relay4Timer;   
                case 100:    return AfterSalesServiceResources.AutomaticTestAlarmMeans; 
                case 110: return LocalizationStrings.AlarmSystemRelay1Pulse;   
                case 112: return LocalizationStrings.AlarmSystemRelay1Off;   
                case 114: return LocalizationStrings.AlarmSystemRelay1On;   
                case 116: return LocalizationStrings.AlarmSystemRelay1ToggleSwitch;   
                case 118: return LocalizationStrings.AlarmSystemRelay1Timer;   
                case 120: return LocalizationStrings.AlarmSystemRelay2Pulse;   
                case 121: return LocalizationStrings.ZoneOff;
                case 122: return LocalizationStrings.AlarmSystemRelay2Off;   
                case 123: return LocalizationStrings.ZoneOn;
                case 124: return LocalizationStrings.AlarmSystemRelay2On;   
                case 126: return LocalizationStrings.AlarmSystemRelay2ToggleSwitch;   
                case 128: return LocalizationStrings.AlarmSystemRelay2Timer;   
                case 129: return LocalizationStrings.SystemState;
                case 131: return LocalizationStrings.OldStopZone1;   
                case 133: return LocalizationStrings.OldStopZone2;   
                case 135: return LocalizationStrings.OldStopZone12;   
                case 137: return LocalizationStrings.OldStopZone3;   
                case 139: return LocalizationStrings.OldStopZone13;   
                case 141: return LocalizationStrings.OldStopZone23;   
                case 143: return LocalizationStrings.OldStopZone123;   
                case 145: return LocalizationStrings.OldStopZone4;   
                case 147: return LocalizationStrings.OldStopZone14;   
                case 149: return LocalizationStrings.OldStopZone24;   
                case 151: return LocalizationStrings.OldStopZone124;   
                case 153: return LocalizationStrings.OldStopZone34;   
                case 155: return LocalizationStrings.OldStopZone134;   
                case 157: return LocalizationStrings.OldStopZone234;   
                case 159: return LocalizationStrings.OldStopZone1234;   
                case 163: return LocalizationStrings.OldRunZone1;   
                case 165: return LocalizationStrings.OldRunZone2;   
                case 167: return LocalizationStrings.OldRunZone12;   
                case 169: return LocalizationStrings.OldRunZone3;   
                case 171: return LocalizationStrings.OldRunZone13;   
                case 173: return LocalizationStrings.OldRunZone23;                
                case 175: return LocalizationStrings.OldRunZone123;                
                case 177: return LocalizationStrings.OldRunZone4;                
                case 179: return LocalizationStrings.OldRunZone14;                
                case 181: return LocalizationStrings.OldRunZone24;                
                case 183: return LocalizationStrings.OldRunZone124;                
                case 185: return LocalizationStrings.OldRunZone34;                
                case 187: return LocalizationStrings.OldRunZone134;                
                case 189: return LocalizationStrings.OldRunZone234;                
                case 191: return LocalizationStrings.OldRunZone1234;

                // An unlisted code is shown as its plain number, formatted with the invariant
                // culture so it reads the same in every language: code 5 gives "5".
                default: return m_Command.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Called by the parent when the culture changes. Only the three computed text properties
        /// are re-raised, because the stored values do not depend on culture.
        /// </summary>
        public void UpdateLocalization()
        {
            RaisePropertyChanged(() => FormattedDate);
            RaisePropertyChanged(() => FormattedTime);
            RaisePropertyChanged(() => FormattedCommand);
        }

        #endregion 
    }
}
