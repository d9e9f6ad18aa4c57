using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// The installations / clients selected in the lists changed (null when none).
    /// </summary>
    public class SelectedInstallationClientsChangedEvent : CompositePresentationEvent<IList<InstallationClientBo>>
    {
    }
}
