using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    /// <summary>
    /// Checks the text typed in a parameter field and gives the guides shown when it is refused.
    /// </summary>
    public interface IInputValidator
    {
        bool IsValid(string inputValue);

        IList<string> GetGuides();
    }
}
