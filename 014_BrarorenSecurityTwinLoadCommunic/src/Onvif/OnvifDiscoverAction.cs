using System;
using System.Xml;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Communication.Generic.Discoverer.Onvif
{
    /// <summary>
    /// Carries the ONVIF probe settings; each instance gets a fresh id. The duration, the device
    /// limit, the contract type and the scopes are stored exactly as given, with no range checks.
    /// </summary>
    public class OnvifDiscoverAction : DiscoverAction
    {
        public TimeSpan DiscoveryDuration { get; private set; }
        public int MaximumDevices { get; private set; }
        public XmlQualifiedName ContractType { get; private set; }
        public IList<Uri> ManufacturerScopes { get; private set; }

        /// <summary>
        /// Initialize a new instance of <see cref="OnvifDiscoverAction"/> in according with the specified parameters.
        /// </summary>
        /// <param name="discoveryDuration">The length of time that the device must remain in discovery mode for packet.Maximum time allowed for broadcast is 4 seconds.
        /// For any import longer than 4 seconds, it is necessary to broadcast Probe package several times as WS-DISCOVER is based on UDP where the packages can be lost.</param>
        /// <param name="maximumDevices">Maximum device(s) that must count in discovery.</param>
        /// <param name="contractType">Contract types of the service to be found.
        /// If the recipient does not support all contract types listed in the type element of the received Probe package,
        /// the recipient should ignore the Probe package.</param>
        /// <param name="manufacturerScopes">Returned scopes.</param>
        public OnvifDiscoverAction(TimeSpan discoveryDuration, int maximumDevices, XmlQualifiedName contractType,
            IList<Uri> manufacturerScopes)
            : base(Guid.NewGuid())
        {
            // No check is made on the values, so a zero or negative duration or device limit
            // reaches the worker unchanged.
            DiscoveryDuration = discoveryDuration;
            MaximumDevices = maximumDevices;
            ContractType = contractType;
            // Stored by reference, so the worker sees the caller's list, not a copy.
            ManufacturerScopes = manufacturerScopes;
        }
    }
}
