using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// Asks to delete the installations given.
    /// </summary>
    public class InstallationsToDeleteEvent : CompositePresentationEvent<IList<InstallationClientBo>>
    {
    }
}
