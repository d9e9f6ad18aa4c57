/*
 * Holds an hour and minute pair, each limited to bounds given at construction, and supports
 * editing by snapshotting and restoring the pair. The setters silently ignore out-of-range values.
 * For an accepted value they raise ValueChanged with the old and new value before storing it.
 * BeginEdit, CancelEdit and EndEdit work on private copies of the two values.
 */
using System;

using Microsoft.Practices.Prism.Commands;

using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    public class HourCyclicCallViewModel : BaseConfigurationParameterViewModel
    {
        #region change, decimalPlaces

        /// <summary>
        /// A fixed step of 1 and zero decimal places, exposed as read-only values.
        /// </summary>
        public Int32 Change
        {
            get
            {
                return CHANGE_VALUE;
            }
        }
        private const Int32 CHANGE_VALUE = 1;

        public Int32 DecimalPlaces
        {
            get
            {
                return DECIMAL_PLACES_VALUE;
            }
        }
        private const Int32 DECIMAL_PLACES_VALUE = 00;

        #endregion

        #region Hour - Minute Properties and Attributes

        private Byte m_Hour;
        public Byte Hour
        {
            get
            {
                return m_Hour;
            }
            set
            {
                if(m_Hour != value)
                {
                    // A value outside MinimumHour to MaximumHour is dropped with no event and no
                    // error. With bounds 0 and 23, for example, setting 24 keeps the previous
                    // hour.
                    if (value >= m_MinimumHour && value <= m_MaximumHour)
                    {
                        if (ValueChanged != null)
                        {
                            ValueChanged(this, m_Hour, value);
                        }
                        m_Hour = value;
                        RaisePropertyChanged(() => Hour);
                    }
                }
            }
        }
        private Byte m_Minute;
        public Byte Minute
        {
            get
            {
                return m_Minute;
            }
            set
            {
                if(m_Minute != value)
                {
                    // Minutes follow the same rule: with bounds 0 and 59, setting 60 leaves Minute
                    // unchanged.
                    if (value >= m_MinimumMinute && value <= m_MaximumMinute)
                    {
                        if (ValueChanged != null)
                        {
                            ValueChanged(this, m_Minute, value);
                        }
                        m_Minute = value;
                        RaisePropertyChanged(() => Minute);
                    }
                }
            }
        }

        #endregion

        #region Minimum/Maximum Hour-Minute

        /// <summary>
        /// Changing a bound does not recheck the current Hour or Minute.
        /// </summary>
        private Int32 m_MaximumHour;
        public Int32 MaximumHour
        {
            get
            {
                return m_MaximumHour;
            }
            set
            {
                if(m_MaximumHour != value)
                {
                    m_MaximumHour = value;
                    RaisePropertyChanged(() => MaximumHour);
                }
            }
        }

        private Int32 m_MinimumHour;
        public Int32 MinimumHour
        {
            get
            {
                return m_MinimumHour;
            }
            set
            {
                if(m_MinimumHour != value)
                {
                    m_MinimumHour = value;
                    RaisePropertyChanged(() => MinimumHour);
                }
            }
        }

        private Int32 m_MaximumMinute;
        public Int32 MaximumMinute
        {
            get
            {
                return m_MaximumMinute;
            }
            set
            {
                if(m_MaximumMinute != value)
                {
                    m_MaximumMinute = value;
                    RaisePropertyChanged(() => MaximumMinute);
                }
            }
        }

        private Int32 m_MinimumMinute;
        public Int32 MinimumMinute
        {
            get
            {
                return m_MinimumMinute;
            }
            set
            {
                if(m_MinimumMinute != value)
                {
                    m_MinimumMinute = value;
                    RaisePropertyChanged(() => MinimumMinute);
                }
            }
        }

        #endregion

        #region Constructor

        public HourCyclicCallViewModel(String title,
                                       String description,
                                       Byte selectedHour,
                                       Byte selectedMinute,
                                       Byte minHour,
                                       Byte maxHour,
                                       Byte minMinute,
                                       Byte maxMinute)
                                            : base(title, description)
        {
            // The bounds are set before the values because the setters check them; with all bounds
            // still 0, any non-zero selectedHour would be dropped. A selected value of 0 equals
            // the field's default, so no event is raised for it.
            MinimumHour = minHour;
            MaximumHour = maxHour;
            MinimumMinute = minMinute;
            MaximumMinute = maxMinute;

            Hour = selectedHour;
            Minute = selectedMinute;
        }

        #endregion

        #region Edit Region

        /// <summary>
        /// Snapshot taken by BeginEdit and refreshed by EndEdit.
        /// </summary>
        private Byte m_HourCopy;
        private Byte m_MinuteCopy;

        public override void BeginEdit()
        {
            m_HourCopy = Hour;
            m_MinuteCopy = Minute;
        }
        public override void CancelEdit()
        {
            // Restores through the setters, so the range check applies and ValueChanged fires for
            // each value that differs.
            Hour = m_HourCopy;
            Minute = m_MinuteCopy;
        }
        public override void EndEdit()
        {
            m_HourCopy = Hour;
            m_MinuteCopy = Minute;
        }

        #endregion
    }
}
