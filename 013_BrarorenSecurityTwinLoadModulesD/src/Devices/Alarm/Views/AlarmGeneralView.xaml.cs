/*
 * Code-behind for a user control that offers one element, AlarmGeneralParameters, for printing and
 * pairs it with the control's DataContext. GetPrintableElements has to run first, because it
 * builds the element-to-data map that GetDataContext reads.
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
    #region AlarmGeneralView

    public partial class AlarmGeneralView : UserControl, IPrintableView
    {
        #region Fields
        /// <summary>
        /// Maps each printable element to a function that reads its data when called. It stays null
        /// until GetPrintableElements first runs.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructors
        public AlarmGeneralView()
        {
            InitializeComponent();
        }

        #endregion

        #region IPrintableView Members

        public List<UIElement> GetPrintableElements()
        {
            if (m_Dictionary == null)
            {
                // The map is built only once. The lambda reads DataContext each time it is
                // invoked, so a DataContext set later is still picked up.
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                                  {
                                     { AlarmGeneralParameters, () => DataContext },
                                  };
            }

            // Returns a new list on each call, so callers cannot change the map's keys.
            return new List<UIElement>(m_Dictionary.Keys);
        }

        public object GetDataContext(UIElement element)
        {
            // Returns null for an element that is not in the map, and for every element while the
            // map is not yet built.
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
