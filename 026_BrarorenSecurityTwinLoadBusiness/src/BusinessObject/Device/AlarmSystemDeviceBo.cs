namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BusinessObject.MemoryArea.AlarmSystem;
    using Enumeration;

    /// <summary>
    /// Classe AlarmSystemDeviceBo heritee de la classe DeviceBo
    /// </summary>
    [TypeDevice( TypeDevice.AlarmSystem )]
    [Descriptor( ushort.MaxValue )]
    public class AlarmSystemDeviceBo : DeviceBo
    {
        #region Variables

            #region Attributes

                /// <summary>
                /// Liste des device Command
                /// </summary>
                protected IList<AlarmSystemLearnedDeviceBo> m_CommandDevices;
                /// <summary>
                /// Liste des device Detector
                /// </summary>
                protected IList<AlarmSystemLearnedDeviceBo> m_DetectorDevices;
                /// <summary>
                /// Liste des device InputCard
                /// </summary>
                protected IList<AlarmSystemLearnedDeviceBo> m_InputCardDevices;
                /// <summary>
                /// Liste des device GenericTransceiver
                /// </summary>
                protected IList<AlarmSystemLearnedGenericTransceiverBo> m_GenericTransceiverDevices;
                /// <summary>
                /// Liste des device Alarm
                /// </summary>
                protected IList<AlarmSystemLearnedDeviceBo> m_AlarmDevices;
                /// <summary>
                /// Liste des device GenericTransmittor
                /// </summary>
                protected IList<AlarmSystemLearnedDeviceBo> m_GenericTransmittorDevices;
                /// <summary>
                /// Liste des device Transmitor
                /// </summary>
                protected IList<AlarmSystemLearnedDeviceBo> m_TransmittorDevices;
                /// <summary>
                /// Liste des device Plug
                /// </summary>
                protected IList<AlarmSystemLearnedDeviceBo> m_PlugDevices;
                /// <summary>
                /// Nom de la centrale
                /// </summary>
                private string m_NameAlarmSystem;

            #endregion Attributes

        #endregion Variables

        #region Properties

            #region DeviceBo override

                /// <summary>
                /// Gets default memory areas
                /// </summary>
                /// <value>The device default memory areas.</value>
                public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas
                {
                    // A new empty list is returned on every call; adding to it has no effect on
                    // the panel.
                    get
                    {
                        return new List<TypeMemoryArea>();
                    }
                }
                /// <summary>
                /// Get device name
                /// </summary>
                /// <value>The name.</value>
                public override string Name
                {
                    get
                    {
                        // Name never returns null, because NameAlarmSystem turns an unset name
                        // into an empty string.
                        return this.NameAlarmSystem;
                    }
                }

            #endregion

            #region AlarmSystemDeviceBo

                /// <summary>
                /// Gets the devices commande lie a la centrale
                /// </summary>
                /// <value>The command devices.</value>
                public virtual IList<AlarmSystemLearnedDeviceBo> CommandDevices
                {
                    get
                    {
                        // Each device list is created on first read, so these getters never return
                        // null, but reading one allocates its list.
                        if( this.m_CommandDevices == null )
                        {
                            this.m_CommandDevices = new List<AlarmSystemLearnedDeviceBo>();
                        }

                        return this.m_CommandDevices;
                    }
                }

                /// <summary>
                /// Get detectors devices
                /// </summary>
                /// <value>The detector devices.</value>
                public virtual IList<AlarmSystemLearnedDeviceBo> DetectorDevices
                {
                    get
                    {
                        if( this.m_DetectorDevices == null )
                        {
                            this.m_DetectorDevices = new List<AlarmSystemLearnedDeviceBo>();
                        }

                        return this.m_DetectorDevices;
                    }
                }

                /// <summary>
                /// Get input card
                /// </summary>
                /// <value>The input card device.</value>
                public virtual IList<AlarmSystemLearnedDeviceBo> InputCardDevices
                {
                    get
                    {
                        if( this.m_InputCardDevices == null )
                        {
                            this.m_InputCardDevices = new List<AlarmSystemLearnedDeviceBo>();
                        }

                        return this.m_InputCardDevices;
                    }
                }

                /// <summary>
                /// Gets the plug devices.
                /// </summary>
                /// <value>The plug devices.</value>
                public virtual IList<AlarmSystemLearnedDeviceBo> PlugDevices
                {
                    get
                    {
                        if( this.m_PlugDevices == null )
                        {
                            this.m_PlugDevices = new List<AlarmSystemLearnedDeviceBo>();
                        }

                        return this.m_PlugDevices;
                    }
                }

                /// <summary>
                /// Gets the alarm devices.
                /// </summary>
                /// <value>The alarm devices.</value>
                public virtual IList<AlarmSystemLearnedDeviceBo> AlarmDevices
                {
                    get
                    {
                        if( this.m_AlarmDevices == null )
                        {
                            this.m_AlarmDevices = new List<AlarmSystemLearnedDeviceBo>();
                        }

                        return this.m_AlarmDevices;
                    }
                }

                /// <summary>
                /// Gets the generic transmittor devices.
                /// </summary>
                /// <value>The generic transmittor devices.</value>
                public virtual IList<AlarmSystemLearnedDeviceBo> GenericTransmittorDevices
                {
                    get
                    {
                        if( this.m_GenericTransmittorDevices == null )
                        {
                            this.m_GenericTransmittorDevices = new List<AlarmSystemLearnedDeviceBo>();
                        }

                        return this.m_GenericTransmittorDevices;
                    }
                }

                /// <summary>
                /// Gets the transmittor devices.
                /// </summary>
                /// <value>The transmittor devices.</value>
                public virtual IList<AlarmSystemLearnedDeviceBo> TransmittorDevices
                {
                    get
                    {
                        if( this.m_TransmittorDevices == null )
                        {
                            this.m_TransmittorDevices = new List<AlarmSystemLearnedDeviceBo>();
                        }

                        return this.m_TransmittorDevices;
                    }
                }

                /// <summary>
                /// Get generic transceiver
                /// </summary>
                /// <value>The generic transceiver device.</value>
                public virtual IList<AlarmSystemLearnedGenericTransceiverBo> GenericTransceiverDevices
                {
                    get
                    {
                        if( this.m_GenericTransceiverDevices == null )
                        {
                            this.m_GenericTransceiverDevices = new List<AlarmSystemLearnedGenericTransceiverBo>();
                        }

                        return this.m_GenericTransceiverDevices;
                    }
                }

                /// <summary>
                /// Indicates if the command, detector, alarm, transmittor and generic transceiver lists are all empty
                /// </summary>
                /// <value><c>true</c> if this instance is empty from external devices; otherwise, <c>false</c>.</value>
                public bool IsEmptyFromExternalDevices
                {
                    get
                    {
                        // PlugDevices, InputCardDevices and GenericTransmittorDevices are not
                        // checked, so the panel counts as empty even when those lists hold
                        // devices. Reading the lists here also creates any that are still null.
                        return this.CommandDevices.Count == 0 && this.DetectorDevices.Count == 0 && this.AlarmDevices.Count == 0 && this.TransmittorDevices.Count == 0 && this.GenericTransceiverDevices.Count == 0;
                    }
                }

                /// <summary>
                /// Indicates if a plug IP is connected to the system, only the Virtuo system has the capabilities to retreive this information
                /// </summary>
                /// <value><c>true</c> if [is plug IP connected]; otherwise, <c>false</c>.</value>
                public virtual bool IsPlugIPConnected
                {
                    get
                    {
                        // The base panel reports no plug IP; only a subclass that overrides this
                        // property can return true.
                        return false;
                    }
                }

                /// <summary>
                /// Indicates if a plug RTC is connected to the system, only the DNDI-V1.1 system has the capabilities to retreive this information
                /// </summary>
                /// <value><c>true</c> if [is plug RTC connected]; otherwise, <c>false</c>.</value>
                public virtual bool IsPlugRTCConnected
                {
                    get
                    {
                        return false;
                    }
                }

                /// <summary>
                /// Indicates if a plug GSM is connected to the system
                /// </summary>
                /// <value><c>true</c> if [is plug GSM connected]; otherwise, <c>false</c>.</value>
                public virtual bool IsPlugGSMConnected
                {
                    get
                    {
                        return false;
                    }
                }

                /// <summary>
                /// Indicates if a input card is connected to the system, only the Virtuo system has the capabilities to retreive this information
                /// </summary>
                /// <value><c>true</c> if [is input card connection telecommande ou muver]; otherwise, <c>false</c>.</value>
                public virtual bool IsInputCardConnected
                {
                    get
                    {
                        return false;
                    }
                }

                /// <summary>
                /// Gets or sets the alarm system name.
                /// </summary>
                /// <value>The name of the alarm system.</value>
                public virtual string NameAlarmSystem
                {
                    get
                    {
                        // A null name, including one set explicitly, is replaced by an empty
                        // string on the next read.
                        if( this.m_NameAlarmSystem == null )
                        {
                            this.m_NameAlarmSystem = string.Empty;
                        }

                        return this.m_NameAlarmSystem;
                    }

                    set
                    {
                        this.m_NameAlarmSystem = value;
                    }
                }

                /// <summary>
                /// Indicates if the existing vocal message is rereg
                /// </summary>
                /// <value><c>true</c> if [new vocal message]; otherwise, <c>false</c>.</value>
                public virtual bool NewVocalMessage
                {
                    get
                    {
                        // The getter always returns false and the setter discards its value,
                        // unless a subclass overrides them.
                        return false;
                    }

                    set
                    {
                    }
                }

            #endregion AlarmSystemDeviceBo
        #endregion Properties

        #region Constructor

            /// <summary>
            /// Initializes a new instance of the AlarmSystemDeviceBo class.
            /// </summary>
            /// <param name="id">The id.</param>
            /// <param name="installationId">The installation id.</param>
            /// <param name="addressInova">The address inova.</param>
            /// <param name="dateLastLogin">Date of the last login.</param>
            /// <param name="memoryAreas">The memory areas.</param>
            /// <param name="loaded">if set to <c>true</c> [loaded].</param>
            /// <param name="refCode">The reference code.</param>
            public AlarmSystemDeviceBo( Guid id, Guid installationId, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded, string refCode )
                : base( id, installationId, TypeDevice.AlarmSystem, -1, addressInova, dateLastLogin, memoryAreas, true, loaded, refCode )
            {
            }

            /// <summary>
            /// Initializes a new instance of the AlarmSystemDeviceBo class.
            /// </summary>
            /// <param name="id">The id.</param>
            /// <param name="installationId">The installation id.</param>
            /// <param name="addressInova">The address inova.</param>
            /// <param name="dateLastLogin">Date of the last login.</param>
            /// <param name="memoryAreas">The memory areas.</param>
            /// <param name="refCode">The reference code.</param>
            public AlarmSystemDeviceBo( Guid id, Guid installationId, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, string refCode )
                : this( id
                        , installationId
                        , addressInova
                        , dateLastLogin
                        , memoryAreas
                        , false
                        , refCode )
            {
            }

            /// <summary>
            /// Initializes a new instance of the AlarmSystemDeviceBo class.
            /// </summary>
            /// <param name="id">The id.</param>
            /// <param name="installationId">The installation id.</param>
            /// <param name="addressInova">The address inova.</param>
            /// <param name="dateLastLogin">Date of the last login.</param>
            /// <param name="memoryAreas">The memory areas.</param>
            /// <param name="loaded">if set to <c>true</c> [loaded].</param>
            public AlarmSystemDeviceBo( Guid id, Guid installationId, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded )
                : this( id
                        , installationId
                        , addressInova
                        , dateLastLogin
                        , memoryAreas
                        , loaded
                        , "0" )
            {
            }

            /// <summary>
            /// Initializes a new instance of the AlarmSystemDeviceBo class.
            /// </summary>
            /// <param name="id">The id.</param>
            /// <param name="installationId">The installation id.</param>
            /// <param name="addressInova">The address inova.</param>
            /// <param name="dateLastLogin">Date of the last login.</param>
            /// <param name="memoryAreas">The memory areas.</param>
            public AlarmSystemDeviceBo( Guid id, Guid installationId, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas )
                : this( id
                        , installationId
                        , addressInova
                        , dateLastLogin
                        , memoryAreas
                        , false
                        , "0" )
            {
            }

            /// <summary>
            /// Initializes a new instance of the AlarmSystemDeviceBo class.
            /// Surchage du constructeur de copie
            /// </summary>
            /// <param name="device">The device.</param>
            public AlarmSystemDeviceBo( DeviceBo device )
                : base( device )
            {
            }

            /// <summary>
            /// Initializes a new instance of the AlarmSystemDeviceBo class.
            /// </summary>
            /// <param name="parameters">The parameters.</param>
            public AlarmSystemDeviceBo( IDictionary<string, object> parameters )
                : this( Guid.Empty
                        , Guid.Empty
                        , AlarmSystemDeviceBo.GetParameterAddressInova( parameters )
                        , AlarmSystemDeviceBo.GetParameterDateLastLogin( parameters )
                        , AlarmSystemDeviceBo.GetParameterMemoryAreas( parameters )
                        , AlarmSystemDeviceBo.GetParameterLoaded( parameters ) )
            {
            }
        #endregion Constructor

        #region Methods

            #region AlarmSystemDeviceBo

                /// <summary>
                /// Return an AlarmSystemLearnedDeviceBo corresponding to the "addressInova" parameter and the device type
                /// </summary>
                /// <param name="addressInova">The address inova.</param>
                /// <param name="typeDevice">The type device.</param>
                /// <returns>The matching learned device</returns>
                public AlarmSystemLearnedDeviceBo GetLearnedDeviceWithMatchingAddressInova( string addressInova, TypeDevice typeDevice )
                {
                    AlarmSystemLearnedDeviceBo dev;

                    // A null or empty address is logged and then raises ArgumentNullException, so
                    // callers get an exception instead of a null result.
                    if( string.IsNullOrEmpty( addressInova ) )
                    {
                        string msg = this.GetType().Name + " - Method GetLearnedDeviceWithMatchingAddressInova - The parameter 'addressInova' is null or empty.";
                        DeviceBo.m_Logger.Error( msg );
                        throw new ArgumentNullException( "addressInova", "The parameter 'addressInova' is null or empty" );
                    }

                    // Each device type is searched only in its own list; Relay and Inorec share
                    // the generic transceiver list.
                    switch( typeDevice )
                    {
                        case TypeDevice.TT:
                            // The first character of the address is dropped and a learned device
                            // matches when its InovaId ends with the rest. For example "A1234"
                            // searches for an InovaId ending in "1234". A one-character address
                            // leaves an empty suffix, which matches the first device in the list.
                            // A device whose InovaId is null throws NullReferenceException.
                            dev = this.TransmittorDevices.FirstOrDefault( x => x.InovaId.EndsWith( addressInova.Substring( 1, addressInova.Length - 1 ) ) );
                            break;

                        case TypeDevice.Alarm:
                            dev = this.AlarmDevices.FirstOrDefault( x => x.InovaId.EndsWith( addressInova.Substring( 1, addressInova.Length - 1 ) ) );
                            break;

                        case TypeDevice.Relay:
                        case TypeDevice.Inorec:
                            dev = this.GenericTransceiverDevices.FirstOrDefault( x => x.InovaId.EndsWith( addressInova.Substring( 1, addressInova.Length - 1 ) ) );
                            break;

                        case TypeDevice.Command:
                            dev = this.CommandDevices.FirstOrDefault( x => x.InovaId.EndsWith( addressInova.Substring( 1, addressInova.Length - 1 ) ) );
                            break;

                        case TypeDevice.Detector:
                            dev = this.DetectorDevices.FirstOrDefault( x => x.InovaId.EndsWith( addressInova.Substring( 1, addressInova.Length - 1 ) ) );
                            break;

                        case TypeDevice.Plug:
                            dev = this.PlugDevices.FirstOrDefault( x => x.InovaId.EndsWith( addressInova.Substring( 1, addressInova.Length - 1 ) ) );
                            break;

                        case TypeDevice.InputCard:
                            dev = this.InputCardDevices.FirstOrDefault( x => x.InovaId.EndsWith( addressInova.Substring( 1, addressInova.Length - 1 ) ) );
                            break;

                        case TypeDevice.Unknown:
                        default:
                            // Unknown and unlisted types return null without logging, and so does
                            // a search with no match.
                            dev = null;
                            break;
                    }

                    return dev;
                }

            #endregion AlarmSystemDeviceBo

            #region DeviceBo override
                /// <summary>
                /// Methode permettant de verifier que les blocks sont correctes et updated
                /// </summary>
                protected override void AssertMemoryBlocksAreCorrectAndUpdated()
                {
                }
            #endregion

        #endregion Methods
    }
}
