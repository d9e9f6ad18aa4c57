/*
 * Code-behind for a user control that offers its AlarmStatus element for printing. The element's
 * data is simply the control's DataContext. GetPrintableElements creates the map on first use, and
 * GetDataContext depends on that having happened.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;

#endregion

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.Views
{
    #region AlarmStatusView

    public partial class AlarmStatusView : UserControl, IPrintableView
    {
        #region Fields
        /// <summary>
        /// Built lazily by GetPrintableElements. It links each printable element to a function that
        /// supplies its data on demand.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructors
        public AlarmStatusView()
        {
            InitializeComponent();
        }

        #endregion

        #region IPrintableView Members

        public List<UIElement> GetPrintableElements()
        {
            if (m_Dictionary == null)
            {
                // One entry only. DataContext is read inside the lambda at call time, not captured
                // when the map is built.
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                                  {
                                     { AlarmStatus, () => DataContext },
                                  };
            }

            // Copies the keys into a new list on each call.
            return new List<UIElement>(m_Dictionary.Keys);
        }

        public object GetDataContext(UIElement element)
        {
            // Yields null when the map is missing or the element was never registered.
            if (m_Dictionary != null && m_Dictionary.ContainsKey(element))
            {
                Func<object> func = m_Dictionary[element];
                if (func != null)
                {
                    return func();
                }
            }

            return null;
        }

        #endregion
    }

    #endregion
}
