using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Communication.Generic.Discoverer
{
    /// <summary>
    /// Base container passed to the worker thread and handed back through DiscoveryOver; subclasses
    /// add the protocol settings, while this part carries the id and the result list.
    /// </summary>
    public class DiscoverAction
    {
        /// <summary>
        /// The id of the action
        /// </summary>
        public Guid Id { get; private set; }

        /// <summary>
        /// The returned devices.
        /// </summary>
        public IList<DiscoveredDevice> DiscoveredDevices { get; internal set; }

        /// <summary>
        /// Initialize a new instance of <see cref="DiscoverAction"/> in according with the specified id.
        /// </summary>
        /// <param name="id">The Id of the action.</param>
        public DiscoverAction(Guid id)
        {
            Id = id;
            // Stays null until a discoverer fills it, so handlers must tell a null list apart from
            // an empty one.
            DiscoveredDevices = null;
        }
    }
}
