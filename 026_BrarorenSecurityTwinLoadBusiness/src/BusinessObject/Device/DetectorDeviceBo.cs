namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device
{
    using System;
    using System.Collections.Generic;
    using Enumeration;

    /// <summary>
    /// Classe DetectorDeviceBo heritee de la classe DeviceBo
    /// </summary>
    [TypeDevice( TypeDevice.Detector )]
    [Descriptor( 65535 )]
    public class DetectorDeviceBo : DeviceBo
    {
        /// <summary>
        /// Liste memoire par défaut (vide)
        /// </summary>
        /// <value>The device default memory areas.</value>
        public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas
        {
            get
            {
                // A new empty list is returned on each call; detectors have no default memory
                // area.
                return new List<TypeMemoryArea>();
            }
        }

        /// <summary>
        /// Initializes a new instance of the DetectorDeviceBo class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="installationId">The installation id.</param>
        /// <param name="deviceIndex">The device index.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="dateLastLogin">Date of the last login.</param>
        /// <param name="memoryAreas">The memory areas.</param>
        /// <param name="loaded">if set to <c>true</c> [loaded].</param>
        public DetectorDeviceBo( Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded )
            : base( id, installationId, TypeDevice.Detector, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded )
        {
        }

        /// <summary>
        /// Initializes a new instance of the DetectorDeviceBo class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="installationId">The installation id.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="dateLastLogin">Date of the last login.</param>
        /// <param name="memoryAreas">The memory areas.</param>
        public DetectorDeviceBo( Guid id, Guid installationId, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas )
            : this( id, installationId, -1, addressInova, dateLastLogin, memoryAreas, false )
        {
        }

        /// <summary>
        /// Initializes a new instance of the DetectorDeviceBo class.
        /// Surchage du constructeur de copie
        /// </summary>
        /// <param name="device">The device.</param>
        public DetectorDeviceBo( DeviceBo device )
            : base( device )
        {
        }

        /// <summary>
        /// Initializes a new instance of the DetectorDeviceBo class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public DetectorDeviceBo( IDictionary<string, object> parameters )
            : this( Guid.Empty
                    , Guid.Empty
                    , DetectorDeviceBo.GetParameterDeviceIndex( parameters )
                    , DetectorDeviceBo.GetParameterAddressInova( parameters )
                    , DetectorDeviceBo.GetParameterDateLastLogin( parameters )
                    , DetectorDeviceBo.GetParameterMemoryAreas( parameters )
                    , DetectorDeviceBo.GetParameterLoaded( parameters ) )
        {
        }

        /// <summary>
        /// Methode permettant de verifier que les blocks sont correctes et updated
        /// </summary>
        override protected void AssertMemoryBlocksAreCorrectAndUpdated()
        {
        }
    }
}
