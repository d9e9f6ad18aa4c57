namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Braroren.Security.TwinLoad.Core.ViewModels.Common;

    /// <summary>
    /// Representa un selector de mes y día.
    /// </summary>
    public class NextYearDateChooserViewModel : BaseConfigurationParameterViewModel
    {
        #region Constants
        /// <summary>
        /// A fixed non leap year, so February always offers 28 days and a stored 29 February cannot
        /// be chosen.
        /// </summary>
        private const Int32 NOT_BISEXTIL_YEAR = 2013;
        #endregion

        #region Fields
        private DateTime m_Date;
        private Int32 m_SelectedMonthIndex;
        private Int32 m_SelectedDay;
        /// <summary>
        /// While true, SelectedMonthIndex and SelectedDay changes are not reported through
        /// ValueChanged.
        /// </summary>
        private Boolean m_IsReloadingData;
        private Int32 m_SelectedDayCopy;
        private Int32 m_SelectedMonthIndexCopy;
        private DateTime m_DateCopy;

        #endregion

        #region Properties
        /// <summary>
        /// Obtiene la fecha.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return this.m_Date;
            }

            set
            {
                if (!value.Equals(this.m_Date))
                {
                    this.m_Date = value;
                    this.RaisePropertyChanged(() => this.Date);
                }
            }
        }

        /// <summary>
        /// Obtiene los días.
        /// </summary>
        public IList<Int32> Days { get; set; }

        /// <summary>
        /// Obtiene los meses.
        /// </summary>
        public IList<String> Months { get; set; }

        /// <summary>
        /// Obtiene el índice del mes seleccionado.
        /// </summary>
        public Int32 SelectedMonthIndex
        {
            get
            {
                return this.m_SelectedMonthIndex;
            }

            set
            {
                if (value != this.m_SelectedMonthIndex)
                {
                    // Both the old and the new value passed on are zero based indexes.
                    Int32 lastSelectedMonth = this.m_SelectedMonthIndex;
                    this.m_SelectedMonthIndex = value;
                    // Rebuilds the day list first, which may clamp the day, for example 31 becomes
                    // 30 when moving to April.
                    this.OnSelectedMonthChanged(this.m_SelectedMonthIndex);

                    if (this.ValueChanged != null && !this.m_IsReloadingData)
                    {
                        this.ValueChanged(this, lastSelectedMonth, this.m_SelectedMonthIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el día seleccionado.
        /// </summary>
        public Int32 SelectedDay
        {
            get
            {
                return this.m_SelectedDay;
            }

            set
            {
                if (value != this.m_SelectedDay)
                {
                    Int32 lastValue = this.m_SelectedDay;
                    this.m_SelectedDay = value;
                    // Minute and second are always 1 and the hour is kept, so only month, day and
                    // hour carry information.
                    this.Date = new DateTime(NOT_BISEXTIL_YEAR, this.m_SelectedMonthIndex + 1, this.m_SelectedDay,this.Date.Hour,1,1);
                    this.RaisePropertyChanged(() => this.SelectedDay);

                    if (this.ValueChanged != null && !this.m_IsReloadingData)
                    {
                        this.ValueChanged(this, lastValue, this.m_SelectedDay);
                    }
                }
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Crea una nueva instancia de la clase <see cref="NextYearDateChooserViewModel"/>.
        /// </summary>
        /// <param name="title">Contiene el título.</param>
        /// <param name="description">Contiene la descripción.</param>
        /// <param name="value">Contiene el día y mes actual.</param>
        public NextYearDateChooserViewModel(String title, String description, DateTime value)
            : base(title, description)
        {
            // The day is clamped to the month's length in the fixed year, so 29 February becomes 28.
            this.Date = new DateTime(NOT_BISEXTIL_YEAR, value.Month, Math.Min(value.Day, DateTime.DaysInMonth(NOT_BISEXTIL_YEAR, value.Month)), value.Hour, 1, 1);
            this.Days = new System.Collections.ObjectModel.ObservableCollection<Int32>();
            this.Months = new System.Collections.ObjectModel.ObservableCollection<String>();

            // Fields are set directly so no ValueChanged fires during construction.
            this.m_SelectedDay = value.Day;
            this.m_SelectedMonthIndex = value.Month - 1;

            this.SetValues();

            // Notifies the view explicitly because the fields were set without their setters.
            this.RaisePropertyChanged(() => this.SelectedMonthIndex);
            this.RaisePropertyChanged(() => this.SelectedDay);
        }
        

        #endregion

        #region Methods
        /// <summary>
        /// Establece los días disponibles en el selector.
        /// </summary>
        /// <param name="selectedMonth">Contiene el mes seleccionado.</param>
        private void OnSelectedMonthChanged(Int32 selectedMonth)
        {
            // -1 means no selection in the bound control, so the day list is left as it is.
            if (selectedMonth != -1)
            {
                this.UpdateDays(selectedMonth + 1);
            }
        }

        /// <summary>
        /// Establece los días y meses disponibles en el selector.
        /// </summary>
        private void SetValues()
        {
            this.UpdateDays(this.Date.Month);
            this.SetMonths();
        }

        /// <summary>
        /// Establece los meses disponibles en el selector.
        /// </summary>
        private void SetMonths()
        {
            // Saved because a bound control can reset its selected index when the list is cleared;
            // it is restored below.
            Int32 selectedMonthIndex = this.m_SelectedMonthIndex;
            this.Months.Clear();

            for (Int32 i = 1; i <= 12; i++)
            {
                DateTime date = new DateTime(NOT_BISEXTIL_YEAR, i, 1);
                String month = String.Format("{0:MMMM}", date);
                this.Months.Add((Char.ToUpper(month[0]) + month.Substring(1)));
            }

            this.m_SelectedMonthIndex = selectedMonthIndex;
            this.RaisePropertyChanged(() => this.SelectedMonthIndex);
        }

        /// <summary>
        /// Establece los días disponibles en el selector.
        /// </summary>
        /// <param name="selectedMonth">Contiene el mes seleccionado.</param>
        private void UpdateDays(Int32 selectedMonth)
        {
            // Saved before clearing the list, since clearing may push a new selection back through
            // the binding.
            Int32 selectedDay = this.m_SelectedDay;
            Int32 daysInMonth = DateTime.DaysInMonth(NOT_BISEXTIL_YEAR, selectedMonth);
            this.Days.Clear();

            for (Int32 i = 1; i <= daysInMonth; i++)
            {
                this.Days.Add(i);
            }

            this.m_SelectedDay = selectedDay;

            // Clamps to the month's last day; 31 in February becomes 28.
            if (!this.Days.Contains(this.m_SelectedDay))
            {
                this.m_SelectedDay = this.Days.Last();
            }

            this.RaisePropertyChanged(() => this.SelectedDay);
            // Rebuilds Date from the clamped day so Date and the selectors stay consistent.
            this.Date = new DateTime(NOT_BISEXTIL_YEAR, selectedMonth, this.m_SelectedDay,this.Date.Hour,1,1);
        }

        /// <summary>
        /// Método invocado cuando el cultureinfo ha cambiado.
        /// </summary>
        /// <param name="cultureInfo">Contiene el cultureiInfo.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Month names are rebuilt in the new culture without reporting it as a user change.
            this.m_IsReloadingData = true;
            this.SetMonths();
            this.m_IsReloadingData = false;
        }

        public override void BeginEdit()
        {
            base.BeginEdit();
            this.m_SelectedDayCopy = this.SelectedDay;
            this.m_SelectedMonthIndexCopy = this.SelectedMonthIndex;
            this.m_DateCopy = this.Date;
        }

        /// <summary>
        /// Only refreshes the copies; the current values stay as they are.
        /// </summary>
        public override void EndEdit()
        {
            this.m_SelectedDayCopy = this.m_SelectedDay;
            this.m_SelectedMonthIndexCopy = this.SelectedMonthIndex;
            this.m_DateCopy = this.Date;

            this.RaisePropertyChanged(() => this.SelectedMonthIndex);
            this.RaisePropertyChanged(() => this.SelectedDay);
        }

        public override void CancelEdit()
        {
            base.CancelEdit();
            // Month is restored before day so the day list is rebuilt for the right month before
            // the saved day is selected.
            this.SelectedMonthIndex = this.m_SelectedMonthIndexCopy;
            this.SelectedDay = this.m_SelectedDayCopy;
            // Date is restored last because the setters above also rebuild it.
            this.Date = this.m_DateCopy;
            this.RaisePropertyChanged(() => this.SelectedMonthIndex);
            this.RaisePropertyChanged(() => this.SelectedDay);
        }
        #endregion
    }
}
