using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.Views
{
    /// <summary>
    /// Interaction logic for the OutputDataView.xaml
    /// </summary>
    public partial class OutputDataView : ModuleViewBase, IPrintableView
    {
        /// <summary>
        /// This dictionary stores elements of this view as key and the respective DataContext as value.
        /// This dictionary is used in order know wich elements can be printed as defined in PrintableRegionBehavior.
        /// This dictionary is filled in GetPrintableElements and uses lambda-expressions in order
        /// to determine and return the DataContext on runtime, because the DataContext of this View changes dynamicaly.
        /// </summary>
        Dictionary<UIElement, Func<object>> m_Dictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputDataView"/> class.
        /// </summary>
        public OutputDataView()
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
            // Filled once on first call; the six keys are the named elements from the XAML, so
            // renaming one there needs the same change here.
            if (m_Dictionary == null)
            {
                // Lambdas defer the DataContext lookup, so every printed part gets the view's data
                // as it stands when printing, even after the DataContext changes.
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    {TextBlockOuput1, () => DataContext},
                    {OuputData1FourHeaders, () => DataContext},
                    {OuputData1ThreeHeaders, () => DataContext},
                    {TextBlockOuput2, () => DataContext},
                    {OuputData2FourHeaders, () => DataContext},
                    {OuputData2ThreeHeaders, () => DataContext}
                };
            }
            // A copy of the keys is handed out so a caller editing the list leaves the map
            // unchanged.
            return new List<UIElement>(m_Dictionary.Keys);
        }

        /// <summary>
        /// Returns the DataContext of the specified element.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public object GetDataContext(UIElement element)
        {
            // Returns null when called before GetPrintableElements or for an element that is not
            // one of the six printable parts.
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
