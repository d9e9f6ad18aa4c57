/*
 * Display row for one stack record, holding its relative index and its maximum and minimum stack
 * and temperature measures. Each property has a public setter that raises change notification only
 * when the value actually differs. A row can therefore be updated after construction and its
 * bindings will follow. Values are stored as given, with no range check, conversion or formatting.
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

    using System;

    #endregion

    #region Braroren

    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure;    

    #endregion

    #endregion

    public class StackSynthesisItem : BrarorenViewModelBase
    {
        #region Properties

        private Int32 m_Index;
        public Int32 Index
        {
            get { return m_Index; }

            // Public, unlike the hand badge row's Index, so code holding a row can renumber it.
            set
            {
                if (!value.Equals(m_Index))
                {
                    m_Index = value;
                    RaisePropertyChanged(() => Index);
                }
            }
        }

        private Int32 m_StackMeasureMax;
        public Int32 StackMeasureMax
        {
            get { return m_StackMeasureMax; }
            set
            {
                // Comparing Int32 with != behaves the same as the Equals used for Index. Both skip
                // the notification when the value is unchanged.
                if(value != m_StackMeasureMax)
                {
                    m_StackMeasureMax = value;
                    RaisePropertyChanged(() => StackMeasureMax);
                }
            }
        }

        private Int32 m_TemperatureMeasureMax;
        public Int32 TemperatureMeasureMax
        {
            get { return m_TemperatureMeasureMax; }
            set
            {
                if (value != m_TemperatureMeasureMax)
                {
                    m_TemperatureMeasureMax = value;
                    RaisePropertyChanged(() => TemperatureMeasureMax);
                }
            }
        }

        private Int32 m_StackMeasureMin;
        public Int32 StackMeasureMin
        {
            get { return m_StackMeasureMin; }
            set
            {
                if (value != m_StackMeasureMin)
                {
                    m_StackMeasureMin = value;
                    RaisePropertyChanged(() => StackMeasureMin);
                }
            }
        }


        private Int32 m_TemperatureMeasureMin;
        public Int32 TemperatureMeasureMin
        {
            get { return m_TemperatureMeasureMin; }
            set
            {
                if (value != m_TemperatureMeasureMin)
                {
                    m_TemperatureMeasureMin = value;
                    RaisePropertyChanged(() => TemperatureMeasureMin);
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Parameter order is maximum stack, maximum temperature, minimum stack, minimum
        /// temperature. All are Int32, so callers must follow this order exactly.
        /// </summary>
        public StackSynthesisItem(
                               Int32 index,
                               Int32 stackMeasureMax,
                               Int32 temperatureMeasureMax,
                               Int32 stackMeasureMin,
                               Int32 temperatureMeasureMin)
        {
            // Each assignment goes through its setter. A value of 0 equals the field default and
            // raises nothing, which is harmless because nothing can be bound to the row yet.
            Index = index;
            StackMeasureMax = stackMeasureMax;
            TemperatureMeasureMax = temperatureMeasureMax;
            StackMeasureMin = stackMeasureMin;
            TemperatureMeasureMin = temperatureMeasureMin;
        }

        #endregion
    }
}
