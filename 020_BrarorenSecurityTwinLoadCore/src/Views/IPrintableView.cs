using System.Collections.Generic;
using System.Windows;

namespace Braroren.Security.TwinLoad.Core.Views
{
  /// <summary>
  /// Supplies the UI elements to print and the data context behind each element.
  /// </summary>
  public interface IPrintableView
  {
    List<UIElement> GetPrintableElements();
    object GetDataContext(UIElement element);
  }
}
