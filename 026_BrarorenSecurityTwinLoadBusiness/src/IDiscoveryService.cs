namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using System;
    using System.Collections.Generic;

    #region Interface

    /// <summary>
    /// IDiscoveryService
    /// </summary>
    public interface IDiscoveryService : IService
    {
        #region Evenements

        /// <summary>
        /// Fires when discovery is over.
        /// </summary>
        event Action<IList<DiscoveryDeviceBo>, DiscoveryType> DiscoveryOver;

        #endregion Evenements

        #region Proprietes
		
		/// <summary>
		/// Gets the type of the discovery.
		/// </summary>
		/// <value>The type.</value>
		DiscoveryType Type
		{
			// None (-1) is the value for no discovery; ONVIF (0) and UPnP (1) are the values that
			// DiscoveryOver reports with its device list.
			get;
		}

        /// <summary>
        /// Gets the discovery state.
        /// </summary>
        /// <value>The discovery state.</value>
        DiscoveryState State
        {
            // Only NotDiscovering (0) and Discovering (1) exist, so this tells whether a discovery
            // is running but not which kind; Type gives the kind.
            get;
        }

        #endregion Proprietes

        #region Methodes

        /// <summary>
        /// Launch the discovery of onvif sony cameras.
        /// </summary>
        void LaunchDiscoveryOnvifSonyCameras();

        /// <summary>
        /// Launch the discovery of onvif sony and bralenia cameras.
        /// </summary>
        void LaunchDiscoveryOnvifSonyAndBraleniaCameras();

        /// <summary>
        /// Launch the discovery of IgdEnabled modems.
        /// </summary>
        void LaunchDiscoveryIgdEnabledModems();

        /// <summary>
        /// Launch the discovery of bralenia plugs.
        /// </summary>
        void LaunchDiscoveryBraleniaPlugs();

        /// <summary>
        /// Closes this instance.
        /// </summary>
        void Close();

        #endregion Methodes
    }

    #endregion Interface
}
