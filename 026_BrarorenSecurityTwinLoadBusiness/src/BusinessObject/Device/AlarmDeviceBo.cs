namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device
{
    using System;
    using System.Collections.Generic;
    using Enumeration;

    /// <summary>
    /// Classe AlarmDeviceBo heritee de la classe DeviceBo
    /// </summary>
    [TypeDevice( TypeDevice.Alarm )]
    [Descriptor( 65535 )]
    public class AlarmDeviceBo : DeviceBo
    {
        /// <summary>
        /// DeviceDefaultMemoryAreas.
        /// Get DeviceDefaultMemoryAreas
        /// </summary>
        /// <value>The device default memory areas.</value>
        public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas
        {
            get
            {
                // A new empty list is returned on every call, so items a caller adds are lost and
                // the alarm has no default memory area.
                return new List<TypeMemoryArea>();
            }
        }

        /// <summary>
        /// Initializes a new instance of the AlarmDeviceBo class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="installationId">The installation id.</param>
        /// <param name="deviceIndex">The device index.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="dateLastLogin">Date of the last login.</param>
        /// <param name="memoryAreas">The memory areas.</param>
        /// <param name="loaded">if set to <c>true</c> [loaded].</param>
        public AlarmDeviceBo( Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded )
            : base( id, installationId, TypeDevice.Alarm, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded )
        {
        }

        /// <summary>
        /// Initializes a new instance of the AlarmDeviceBo class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="installationId">The installation id.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="dateLastLogin">Date of the last login.</param>
        /// <param name="memoryAreas">The memory areas.</param>
        public AlarmDeviceBo( Guid id, Guid installationId, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas )
            : this( id, installationId, -1, addressInova, dateLastLogin, memoryAreas, false )
        {
        }

        /// <summary>
        /// Initializes a new instance of the AlarmDeviceBo class.
        /// Surchage du constructeur de copie
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmDeviceBo( DeviceBo device )
            : base( device )
        {
        }

        /// <summary>
        /// Initializes a new instance of the AlarmDeviceBo class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public AlarmDeviceBo( IDictionary<string, object> parameters )
            : this( Guid.Empty
                    , Guid.Empty
                    , AlarmDeviceBo.GetParameterDeviceIndex( parameters )
                    , AlarmDeviceBo.GetParameterAddressInova( parameters )
                    , AlarmDeviceBo.GetParameterDateLastLogin( parameters )
                    , AlarmDeviceBo.GetParameterMemoryAreas( parameters )
                    , AlarmDeviceBo.GetParameterLoaded( parameters ) )
        {
        }

        /// <summary>
        /// Methode permettant de verifier que les blocks sont correctes et updated
        /// </summary>
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
        }
    }
}
