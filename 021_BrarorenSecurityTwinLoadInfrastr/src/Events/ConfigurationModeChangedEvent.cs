using System;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// The installation being configured changed; the payload is its id (Guid.Empty when none).
    /// </summary>
    public class ConfigurationModeChangedEvent : CompositePresentationEvent<Guid>
    {
    }
}
