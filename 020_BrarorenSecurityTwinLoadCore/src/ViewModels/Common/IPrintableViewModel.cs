using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Common
{
  /// <summary>
  /// Lets a view model switch into print mode, configured through string key/value parameters.
  /// </summary>
  public interface IPrintableViewModel
  {
    bool IsPrinting { get; set; }
    void SetAsPrintableViewModel(IDictionary<string, string> parameters);
  }
}
