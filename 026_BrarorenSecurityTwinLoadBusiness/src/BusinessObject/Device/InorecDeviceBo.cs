namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device
{
    using System;
    using System.Collections.Generic;
    using Enumeration;

    /// <summary>
    /// Class InorecDeviceBo
    /// </summary>
    [TypeDevice( TypeDevice.Inorec )]
    [Descriptor( ushort.MaxValue )]
    public class InorecDeviceBo : DeviceBo
    {
        /// <summary>
        /// Get memoire par défaut (vide)
        /// </summary>
        /// <value>The device default memory areas.</value>
        public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas
        {
            get
            {
                // A new empty list is returned on each call; an Inorec device has no default
                // memory area.
                return new List<TypeMemoryArea>();
            }
        }

        /// <summary>
        /// Initializes a new instance of the InorecDeviceBo class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="installationId">The installation id.</param>
        /// <param name="deviceIndex">The device index.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="dateLastLogin">Date of the last login.</param>
        /// <param name="memoryAreas">The memory areas.</param>
        /// <param name="loaded">if set to <c>true</c> [loaded].</param>
        public InorecDeviceBo( Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded )
            : base( id, installationId, TypeDevice.Inorec, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded )
        {
        }

        /// <summary>
        /// Initializes a new instance of the InorecDeviceBo class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="installationId">The installation id.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="dateLastLogin">Date of the last login.</param>
        /// <param name="memoryAreas">The memory areas.</param>
        public InorecDeviceBo( Guid id, Guid installationId, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas )
            : this( id, installationId, -1, addressInova, dateLastLogin, memoryAreas, false )
        {
        }

        /// <summary>
        /// Initializes a new instance of the InorecDeviceBo class.
        /// Surchage du constructeur de copie
        /// </summary>
        /// <param name="device">The device.</param>
        public InorecDeviceBo( DeviceBo device )
            : base( device )
        {
        }

        /// <summary>
        /// Initializes a new instance of the InorecDeviceBo class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public InorecDeviceBo( IDictionary<string, object> parameters )
            : this( Guid.Empty
                    , Guid.Empty
                    , InorecDeviceBo.GetParameterDeviceIndex( parameters )
                    , InorecDeviceBo.GetParameterAddressInova( parameters )
                    , InorecDeviceBo.GetParameterDateLastLogin( parameters )
                    , InorecDeviceBo.GetParameterMemoryAreas( parameters )
                    , InorecDeviceBo.GetParameterLoaded( parameters ) )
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
