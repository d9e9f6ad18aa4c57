/*
 * Code-behind for a user control that offers its AlarmNotification element for printing and pairs
 * it with the control's own DataContext. GetPrintableElements lazily builds the element-to-data
 * map, and GetDataContext only reads that map.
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
    #region AlarmNotificationView

    public partial class AlarmNotificationView : UserControl, IPrintableView
    {
        #region Fields
        /// <summary>
        /// Null until GetPrintableElements first runs. After that it holds one entry, keyed by the
        /// AlarmNotification element.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructors
        public AlarmNotificationView()
        {
            InitializeComponent();
        }

        #endregion

        #region IPrintableView Members

        public List<UIElement> GetPrintableElements()
        {
            if (m_Dictionary == null)
            {
                // The lambda is evaluated only when GetDataContext is called, so it returns
                // whatever DataContext holds at that moment.
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                                  {
                                     { AlarmNotification, () => DataContext },
                                  };
            }

            // A fresh copy of the keys is returned, so changes to the list do not touch the map.
            return new List<UIElement>(m_Dictionary.Keys);
        }

        public object GetDataContext(UIElement element)
        {
            // If GetPrintableElements has never run, the map is null and every element yields
            // null.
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
