using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Views
{
  /// <summary>
  /// Interaktionslogik für CameraStatusView.xaml
  /// </summary>
  public partial class CameraStatusView : UserControl,IPrintableView
  {
    /// <summary>
    /// Maps each printable element to a function that supplies its data context; built lazily on
    /// the first call to GetPrintableElements.
    /// </summary>
    private Dictionary<UIElement, Func<object>> m_Dictionary;

    public CameraStatusView()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Gets an enumerable of all printable elements.
    /// </summary>
    /// <returns>The printable elements.</returns>
    public List<UIElement> GetPrintableElements()
    {
      // Built once, so later calls return the same keys.
      if (this.m_Dictionary == null)
      {
        this.m_Dictionary = new Dictionary<UIElement, Func<object>>()
                            {
                                { this.CameraStatus, () => this.DataContext },
                            };
      }

      // A new list each call, so callers can change it without touching the map.
      return new List<UIElement>(this.m_Dictionary.Keys);
    }

    /// <summary>
    /// Gets the data context of the element.
    /// If the element is <c>null</c> the result is also <c>null</c>.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <returns>The data context.</returns>
    public object GetDataContext(UIElement element)
    {
      // Returns null when GetPrintableElements has not run yet or the element is not a key.
      if (this.m_Dictionary != null && this.m_Dictionary.ContainsKey(element))
      {
        Func<object> getDataContextMethod = this.m_Dictionary[element];
        if (getDataContextMethod != null)
        {
          // Read when invoked, so the result follows the view's current DataContext.
          return getDataContextMethod.Invoke();
        }
      }

      return null;
    }
  }
}
