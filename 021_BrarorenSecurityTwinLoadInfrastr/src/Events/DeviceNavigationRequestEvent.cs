using System;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// Asks the navigation tree to select a device; the payload is its TreeViewNodeCategory as an integer and its Inova address (or camera uuid).
    /// </summary>
    public class DeviceNavigationRequestEvent : CompositePresentationEvent<Tuple<int, string>>
    {
    }
}
