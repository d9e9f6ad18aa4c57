/*
 * Holds the description of one UPnP device as a read-only record: every property has a private
 * setter and is set once by the constructor, so nothing in this class changes it later. Children
 * holds further UpnpDevice instances, so a root device and its embedded devices form a tree, and
 * Services lists that device's UpnpService entries.
 */
using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Upnp
{
	public class UpnpDevice
	{
		public string UniqueDeviceName { get; private set; }
		public string Description { get; private set; }
		public string FriendlyName { get; private set; }
		/// <summary>
		/// Taken from the caller as is rather than derived from Children.
		/// </summary>
		public bool HasChildren { get; private set; }
		public bool IsRootDevice { get; private set; }
		public string ManufacturerName { get; private set; }
		public string ManufacturerURL { get; private set; }
		public string ModelName { get; private set; }
		public string ModelNumber { get; private set; }
		public string ModelURL { get; private set; }
		public string PresentationURL { get; private set; }
		public string SerialNumber { get; private set; }
		public string Type { get; private set; }
		public string UPC { get; private set; }
		public IList<UpnpService> Services { get; private set; }
		public IList<UpnpDevice> Children { get; private set; }
		/// <summary>
		/// Any int is accepted, since there is no range check.
		/// </summary>
		public int DevicePresentationPort { get; private set; }

		public UpnpDevice
		(
			string uniqueDeviceName,
			string description,
			string friendlyName,
			bool hasChildren,
			bool isRootDevice,
			string manufacturerName,
			string manufacturerURL,
			string modelName,
			string modelNumber,
			string modelURL,
			string presentationURL,
			string serialNumber,
			string type,
			string upc,
			IList<UpnpService> services,
			IList<UpnpDevice> children,
			int devicePresentationPort
		)
		{
			this.UniqueDeviceName = uniqueDeviceName;
			this.Description = description;
			this.FriendlyName = friendlyName;
			this.HasChildren = hasChildren;
			this.IsRootDevice = isRootDevice;
			this.ManufacturerName = manufacturerName;
			this.ManufacturerURL = manufacturerURL;
			this.ModelName = modelName;
			this.ModelNumber = modelNumber;
			this.ModelURL = modelURL;
			this.PresentationURL = presentationURL;
			this.SerialNumber = serialNumber;
			this.Type = type;
			this.UPC = upc;
			// Both lists are kept by reference, not copied, so later changes the caller makes to
			// them show through Services and Children; null is stored unchanged.
			this.Services = services;
			this.Children = children;
			this.DevicePresentationPort = devicePresentationPort;
		}
	}
}
