/*
 * Describes one service of a UPnP device: its identifier, type, and control, event subscription
 * and description URLs, fixed at construction.
 */
namespace Braroren.Security.TwinLoad.Communication.Concrete.Upnp
{
	public class UpnpService
	{
		public string ServiceId { get; private set; }
		public string ServiceType { get; private set; }
		public string ControlUrl { get; private set; }
		public string EventSubUrl { get; private set; }
		public string ScpdUrl { get; private set; }

		/// <summary>
		/// Stores each argument unchanged, null included.
		/// </summary>
		public UpnpService(string serviceId, string serviceType, string controlUrl, string eventSubUrl, string scpdUrl)
		{
			this.ServiceId = serviceId;
			this.ServiceType = serviceType;
			this.ControlUrl = controlUrl;
			this.EventSubUrl = eventSubUrl;
			this.ScpdUrl = scpdUrl;
		}
	}
}
