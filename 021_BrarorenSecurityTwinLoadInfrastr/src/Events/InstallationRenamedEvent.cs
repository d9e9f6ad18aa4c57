using System;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// An installation was renamed; the payload is its id.
    /// </summary>
    public class InstallationRenamedEvent : CompositePresentationEvent<Guid>
    {
    }
}
