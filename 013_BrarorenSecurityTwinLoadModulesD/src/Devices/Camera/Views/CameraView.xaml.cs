using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Views
{
  /// <summary>
  /// Interaction logic for CameraView.xaml
  /// </summary>
  public partial class CameraView : UserControl, IPrintableView
  {
    /// <summary>
    /// Maps each printable element to a function that supplies its data context; built lazily on
    /// the first call to GetPrintableElements.
    /// </summary>
    private Dictionary<UIElement, Func<object>> m_Dictionary;

    public CameraView()
    {
      InitializeComponent();
    }

    public CameraView(CameraViewModel viewModel) : this()
    {
      DataContext = viewModel;
    }

    /// <summary>
    /// Gets an enumerable of all printable elements.
    /// </summary>
    /// <returns>The printable elements.</returns>
    public List<UIElement> GetPrintableElements()
    {
      if (m_Dictionary == null)
      {
        m_Dictionary = new Dictionary<UIElement, Func<object>>
        {
          { CameraInformations, () => (DataContext as CameraViewModel) == null ? null : ((CameraViewModel)DataContext).CameraInformations },
          { CameraStatusView, () => (DataContext as CameraViewModel) == null ? null : ((CameraViewModel)DataContext).CameraStatus },
          { CameraGeneral, () => (DataContext as CameraViewModel) == null ? null : ((CameraViewModel)DataContext).CameraGeneralDataContext }
        };
      }
      return new List<UIElement>(m_Dictionary.Keys);
    }

    /// <summary>
    /// Gets the data context of a printable element, or null for an element it does not know.
    /// </summary>
    public object GetDataContext(UIElement element)
    {
      if (m_Dictionary != null && m_Dictionary.ContainsKey(element))
      {
        Func<object> f = m_Dictionary[element];
        if (f != null)
        {
          return f();
        }
      }
      return null;
    }
  }
}
