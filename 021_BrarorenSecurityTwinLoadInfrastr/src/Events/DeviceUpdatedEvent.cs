using System;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// A device changed; the payload is its type (TypeDevice as an integer) and its Inova address.
    /// </summary>
    public class DeviceUpdatedEvent : CompositePresentationEvent<Tuple<int, string>>
    {
    }
}
