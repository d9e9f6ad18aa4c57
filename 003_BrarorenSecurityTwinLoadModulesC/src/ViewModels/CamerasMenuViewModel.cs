/*
 * A cameras menu view model that adds nothing to BrarorenViewModelBase except a public
 * parameterless constructor.
 */
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.Cameras.ViewModels
{
    public class CamerasMenuViewModel : BrarorenViewModelBase
    {
        public CamerasMenuViewModel()
        {
        }
    }
}
