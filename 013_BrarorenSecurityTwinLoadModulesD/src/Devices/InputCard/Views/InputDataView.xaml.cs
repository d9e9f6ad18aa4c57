using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Diagnostics.CodeAnalysis;
using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.Views
{
    /// <summary>
    /// Interaction logic for the InputDataView.xaml
    /// </summary>
    public partial class InputDataView : UserControl, IPrintableView
    {
        /// <summary>
        /// This dictionary stores elements of this view as key and the respective DataContext as value.
        /// This dictionary is used in order know wich elements can be printed as defined in PrintableRegionBehavior.
        /// This dictionary is filled in GetPrintableElements and uses lambda-expressions in order
        /// to determine and return the DataContext on runtime, because the DataContext of this View changes dynamicaly.
        /// </summary>
        Dictionary<UIElement,Func<object>> m_Dictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="InputDataView"/> class.
        /// </summary>
        public InputDataView()
        {
            InitializeComponent();
        }

        #region IPrintableView Members

        /// <summary>
        /// Returns a list of elements which are printe by default.
        /// </summary>
        /// <returns></returns>
        public List<UIElement> GetPrintableElements()
        {
            // The map is built on the first call only, after InitializeComponent has set the named
            // elements; later calls reuse the same keys so GetDataContext can find them.
            if (m_Dictionary == null)
            {
                // Each value is a lambda rather than the current DataContext, so a print reads
                // whatever data the view holds at print time, not at the first call.
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    {InputDataParameters, () => DataContext},
                    {InputDataLearning, () => DataContext}
                };
            }

            // A new list is returned so callers can change it without altering the keys of the
            // map.
            return new List<UIElement>(m_Dictionary.Keys);
        }

        /// <summary>
        /// Returns the DataContext of the specified element.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public object GetDataContext(UIElement element)
        {
            // Before the first GetPrintableElements call the map is null, and an element not in it
            // yields null rather than an exception.
            if (m_Dictionary != null && m_Dictionary.ContainsKey(element))
            {
                var function = m_Dictionary[element];

                if (function != null)
                {
                    return function();
                }
            }

            return null;
        }

        #endregion
    }
}
