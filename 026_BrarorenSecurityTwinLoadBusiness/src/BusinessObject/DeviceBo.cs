using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using System.Linq.Expressions;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    /// <summary>
    /// Represents a base iNova device object.
    /// </summary>
    [TypeDeviceAttribute(TypeDevice.Unknown)]
    [Descriptor(65535)]
    public abstract class DeviceBo : IDeviceBo
    {
        #region Constants

        /// <summary>
        /// Represents the parameter used to determine if an exception has to be thrown by a business object
        /// if when one of its tests fails.
        /// </summary>
        public const string PARAMETER_KEY_FIRE_EXCEPTION_IF_NOT_CORRECT = "PARAMETER_KEY_FIRE_EXCEPTION_IF_NOT_CORRECT";

        /// <summary>
        /// Represents the parameter used for the memory areas list.
        /// </summary>
        public const string PARAMETER_KEY_MEMORY_AREAS = "PARAMETER_MEMORY_AREAS";

        /// <summary>
        /// Represents the parameter used for the Inova address.
        /// </summary>
        public const string PARAMETER_KEY_ADDRESS_INOVA = "PARAMETER_ADDRESS_INOVA";

        /// <summary>
        /// Represents the parameter used for the device index.
        /// </summary>
        public const string PARAMETER_KEY_DEVICE_INDEX = "PARAMETER_DEVICE_INDEX";

        /// <summary>
        /// Represents the parameter used for the <see cref="AlarmSystemDeviceBo"/>.
        /// </summary>
        public const string PARAMETER_KEY_ALARM_SYSTEM = "PARAMETER_ALARM_SYSTEM";

        /// <summary>
        /// Represents the parameter used for the device loaded state.
        /// </summary>
        public const string PARAMETER_KEY_LOADED = "PARAMETER_KEY_LOADED";
        
        /// <summary>
        /// Represents the unassigned device index.
        /// </summary>
        public const int UNASSIGNED_DEVICE_INDEX = -1;

        /// <summary>
        /// Represents an invalid Inova Address.
        /// </summary>
        public const string UNASSIGNED_ADDRESS_INOVA = "000000";

        /// <summary>
        /// Represents the unassigned reference code.
        /// </summary>
        public const int UNASSIGNED_REFCODE = 0;

        /// <summary>
        /// Represents the unassigned ManufacturingDate.
        /// </summary>
        public const int UNASSIGNED_MANUFACTURINGDATE = 0;

        /// <summary>
        /// Represents the unassigned device name.
        /// </summary>
        public const string UNASSIGNED_NAME = "";

        /// <summary>
        /// Represents the parameter used for the dateLastLogin.
        /// </summary>
        public const string PARAMETER_KEY_DATE_LAST_LOGIN = "PARAMETER_KEY_DATE_LAST_LOGIN";

        #endregion

        #region Fields

        /// <summary>
        /// The logger.
        /// </summary>
        protected static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject");
        
        /// <summary>
        /// These fields cache values computed lazily by the properties below. Once filled, they are
        /// not recomputed when the underlying data changes.
        /// </summary>
        private bool m_IsEdited;
        private int? m_Descriptor;
        private string m_AddressInova;
        private string m_SerialNumber;
        private IDictionary<string, string> m_CommercialDesignations;
        private int m_ManufacturingDate;
        private int m_CodedReference;

        /// <summary>
        /// Represents a flag on whether or not to throw an exception on correct serialization check.
        /// </summary>
        protected bool m_FireExceptionIfNotCorrect = true;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the device unique identifier.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the device installation identifier.
        /// </summary>
        public Guid InstallationId { get; set; }

        /// <summary>
        /// Gets the device name.
        /// </summary>
        public virtual string Name
        {
            // Both the base Name and Description return an empty string; subclasses override them.
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the device reference code.
        /// </summary>
        public virtual int CodedReference
        {
            get
            {
                return m_CodedReference;
            }

            protected set
            {
                m_CodedReference = value;
            }
        }

        /// <summary>
        /// Gets the Inova address.
        /// </summary>
        public virtual string AddressInova
        {
            get
            {
                // A null or empty address reads back as "000000", and that value is then stored,
                // so the getter never returns null or empty.
                if (string.IsNullOrEmpty(m_AddressInova))
                {
                    m_AddressInova = UNASSIGNED_ADDRESS_INOVA;
                }

                return m_AddressInova;
            }

            protected set
            {
                // The setter throws on null, because Replace is called on it. Dashes are stripped
                // only when the value differs, so "12-34-56" is stored as "123456".
                if (m_AddressInova != value)
                {
                    m_AddressInova = value.Replace("-", string.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the device description.
        /// </summary>
        public virtual string Description
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the device serial number.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                // The serial number is built once and cached. Later changes to ManufacturingDate,
                // CodedReference or AddressInova are not reflected.
                if (string.IsNullOrEmpty(m_SerialNumber))
                {
                    // The date is written as decimal padded to 4 digits and the reference as 4 hex
                    // digits, then the address follows. For example, date 312, reference 26 and
                    // address "0A1B2C" give "0312001A0A1B2C".
                    m_SerialNumber = ManufacturingDate.ToString(CultureInfo.InvariantCulture).PadLeft(4, '0') +
                                        CodedReference.ToString("X4", CultureInfo.InvariantCulture).PadLeft(4, '0') +
                                        AddressInova.Replace("-", string.Empty);
                }

                return m_SerialNumber;
            }
        }

        /// <summary>
        /// Gets or sets the manufacturing date.
        /// </summary>
        protected virtual int ManufacturingDate
        {
            get
            {
                return m_ManufacturingDate;
            }

            set
            {
                m_ManufacturingDate = value;
            }
        }

        /// <summary>
        /// Gets the soft version.
        /// </summary>
        public string SoftVersion
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the stack radio version.
        /// </summary>
        public string StackRadioVersion
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets or sets the device guarantee date.
        /// </summary>
        public DateTime? DateGarantee { get; set; } 

        /// <summary>
        /// Gets or sets a value indicating whether the device guarantee is declared.
        /// </summary>
        public bool GaranteeDeclared { get; set; }

        /// <summary>
        /// Gets the device reference com.
        /// </summary>
        public virtual string RefCom
        {
            get
            {
                // A null commercial reference reads as an empty string.
                if (CommercialReference == null)
                {
                    return string.Empty;
                }

                return CommercialReference;
            }
        }
        
        /// <summary>
        /// Gets the device reference code.
        /// </summary>
        public virtual string RefCode
        {
            get
            {
                // This is the decimal form, while SerialNumber uses the hex form of the same
                // value: 26 reads "26" here but "001A" in the serial.
                return CodedReference.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Gets the device descriptor.
        /// </summary>
        public virtual int Descriptor
        {
            get
            {
                // The descriptor is computed once, from the header of the memory area that
                // EnumHelperTypeDevice picks for Type. If that area or its header is missing, 0 is
                // cached permanently.
                if (!m_Descriptor.HasValue)
                {
                    TypeMemoryArea memoryAreaDescriptor = EnumHelperTypeDevice.GetTypeMemoryAreaForDescriptor(Type);
                    if (MemoryBlocks != null && MemoryBlocks.ContainsKey(memoryAreaDescriptor) && MemoryBlocks[memoryAreaDescriptor] != null && MemoryBlocks[memoryAreaDescriptor].Header != null)
                    {
                        m_Descriptor = MemoryBlocks[memoryAreaDescriptor].Header.Descriptor;
                    }
                    else
                    {
                        m_Descriptor = 0;
                    }
                }

                return m_Descriptor.Value;
            }
        }

        /// <summary>
        /// Gets the commercial reference.
        /// </summary>
        /// <value>
        /// The commercial reference.
        /// </value>
        public string CommercialReference { get; set; }

        /// <summary>
        /// Gets the commercial designations.
        /// </summary>
        /// <value>
        /// The commercial designations.
        /// </value>
        public virtual IDictionary<string, string> CommercialDesignations
        {
            get
            {
                // The dictionary is created lazily, so this getter never returns null. Callers
                // fill it by mutation.
                if (m_CommercialDesignations == null)
                {
                    m_CommercialDesignations = new Dictionary<string, string>();
                }

                return m_CommercialDesignations;
            }
        }

        /// <summary>
        /// Gets the device memory areas.
        /// </summary>
        public IDictionary<TypeMemoryArea, MemoryAreaBo> MemoryBlocks { get; private set; }

        /// <summary>
        /// Gets the type of the device.
        /// </summary>
        public TypeDevice Type { get; private set; }
        
        /// <summary>
        /// Gets the index of the device.
        /// </summary>
        public int DeviceIndex { get; private set; }

        /// <summary>
        /// Gets the number of the device (= 1-DeviceIndex).
        /// </summary>
        public int DeviceNumber
        {
            get
            {
                // Devices are numbered from 1, so the unassigned index -1 gives number 0.
                return DeviceIndex + 1;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the device has been edited.
        /// </summary> 
        public bool IsEdited
        {
            get
            {
                return m_IsEdited;
            }

            protected set
            {
                if (m_IsEdited != value)
                {
                    // Edited fires only on the false-to-true transition, and before the field
                    // changes, so handlers still see IsEdited as false. Repeated edits raise no
                    // further events.
                    if (false == m_IsEdited && true == value)
                    {
                        FireEditedEvent();
                    }

                    m_IsEdited = value;
                }
            }
        }

        /// <summary>
        /// Gets a dictionary containing the parameters visibility.
        /// </summary>
        /// <value>
        ///  A dictionary containing the parameters visibility.
        ///  The value is an <see cref="ParameterVisibility"/> enumeration type.
        /// </value>
        protected IDictionary<string, ParameterVisibility> ParametersVisibility { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the device has been loaded at least once.
        /// </summary> 
        public bool Loaded { get; set; }

        /// <summary>
        /// Gets or sets the date of last login.
        /// </summary>
        /// <value>
        /// The date of last login.
        /// </value>
        public DateTime DateLastLogin { get; set; }

        #endregion

        #region IDeviceBo Members

        /// <summary>
        /// Gets the default memory areas of a device.
        /// </summary>
        /// <value>The list of the device default memory areas (a subset of the memory areas known by the device).</value>
        public virtual IList<TypeMemoryArea> DeviceDefaultMemoryAreas
        {
            get
            {
                // A new empty list is returned on every call, so changes made by callers are not
                // kept.
                return new List<TypeMemoryArea>();
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Represents the event handler to be executed when an information of the device is set.
        /// </summary>
        public event EventHandler Edited;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceBo"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="installationId">The unique identifier of the installation.</param>
        /// <param name="type">The type of the device.</param>
        /// <param name="deviceIndex">The index of the device.</param>
        /// <param name="addressInova">Address Inova of the device.</param>
        /// <param name="dateLastLogin">Date of last login.</param>
        /// <param name="memoryBlocks">The memory areas of the device.</param>
        /// <param name="fireExceptionIfNotCorrect">If set to <c>true</c> the constructor will fire an exception if the received data from the device are not correct.</param>
        /// <param name="loaded">Whether the device has been loaded at least once.</param>
        /// <param name="refCode">Gets or sets the RefCode</param>
        protected DeviceBo(Guid id, Guid installationId, TypeDevice type, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryBlocks, bool fireExceptionIfNotCorrect, bool loaded, string refCode)
        {
            // Memory blocks are required; null is rejected before any state is set. Ownership is
            // shared, since the dictionary is stored, not copied.
            if (memoryBlocks == null)
            {
                string fullErrorMessage = GetType().Name + " - Constructor DeviceBo - The parameter 'memoryBlocks' is null.";
                m_Logger.Error(fullErrorMessage);
                throw new ArgumentNullException("memoryBlocks", fullErrorMessage);
            }

            m_FireExceptionIfNotCorrect = fireExceptionIfNotCorrect;

            Id = id;
            InstallationId = installationId;
            DateLastLogin = dateLastLogin;
            MemoryBlocks = memoryBlocks;
            Type = type;
            DeviceIndex = deviceIndex;
            // AddressInova must not be null here, because its setter calls Replace on the value.
            AddressInova = addressInova;
            int refCodeParsed = 0;
            // An unparsable or null reference leaves refCodeParsed at 0, which is
            // UNASSIGNED_REFCODE, instead of throwing.
            int.TryParse(refCode, out refCodeParsed);
            CodedReference = refCodeParsed;
            // The field already starts as false, so this raises no Edited event.
            IsEdited = false;
            Loaded = loaded;

            // The order matters. The subclass check runs first, while this constructor is still
            // executing, so subclass fields are not initialized yet. After that, handlers are
            // attached, and visibility is read last from the final blocks.
            AssertMemoryBlocksAreCorrectAndUpdated();

            InitializeMemoryAreasEventsHandling();
            InitializeParametersVisibility();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceBo"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="installationId">The unique identifier of the installation.</param>
        /// <param name="type">The type of the device.</param>
        /// <param name="deviceIndex">The index of the device.</param>
        /// <param name="addressInova">Address Inova of the device.</param>
        /// <param name="dateLastLogin">Date of last login.</param>
        /// <param name="memoryBlocks">The memory areas of the device.</param>
        /// <param name="fireExceptionIfNotCorrect">If set to <c>true</c> the constructor will fire an exception if the received data from the device are not correct.</param>
        /// <param name="loaded">Whether the device has been loaded at least once.</param>
        protected DeviceBo(Guid id, Guid installationId, TypeDevice type, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryBlocks, bool fireExceptionIfNotCorrect, bool loaded) 
            : this (id, installationId, type, deviceIndex, addressInova, dateLastLogin, memoryBlocks, fireExceptionIfNotCorrect, loaded, "0")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceBo"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="installationId">The unique identifier of the installation.</param>
        /// <param name="type">The type of the device.</param>
        /// <param name="deviceIndex">The index of the device.</param>
        /// <param name="addressInova">Address Inova of the device.</param>
        /// <param name="dateLastLogin">Date of last login.</param>
        /// <param name="memoryBlocks">The memory areas of the device.</param>
        /// <param name="loaded">If false, the exception refer to the content of the file. Otherwise, the exception refer to the content of the device.</param>
        protected DeviceBo(Guid id, Guid installationId, TypeDevice type, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryBlocks, bool loaded)
            : this(id, installationId, type, deviceIndex, addressInova, dateLastLogin, memoryBlocks, true, loaded)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceBo"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        protected DeviceBo(DeviceBo device)
        {
            // The copy shares the source's MemoryBlocks dictionary. Both objects then subscribe to
            // the same areas, so an edit marks both objects.
            if (device == null)
            {
                string fullErrorMessage = GetType().Name + " - Constructor DeviceBo - The parameter 'device' is null.";
                m_Logger.Error(fullErrorMessage);
                throw new ArgumentNullException("device", fullErrorMessage);
            }

            Id = device.Id;

            InstallationId = device.InstallationId;
            // CodedReference, CommercialReference and the fire-exception flag are not copied; they
            // keep their defaults.
            MemoryBlocks = device.MemoryBlocks;
            Type = device.Type;
            DeviceIndex = device.DeviceIndex;
            AddressInova = device.AddressInova;
            DateLastLogin = device.DateLastLogin;
            // Copying a true state raises Edited during construction, and no handler can be
            // subscribed yet.
            IsEdited = device.IsEdited;
            Loaded = device.Loaded;
            DateGarantee = device.DateGarantee;
            GaranteeDeclared = device.GaranteeDeclared;

            AssertMemoryBlocksAreCorrectAndUpdated();

            InitializeMemoryAreasEventsHandling();
            InitializeParametersVisibility();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Fires the Edited event to notify any suscriber that the device is in an edited state.
        /// </summary>
        void FireEditedEvent()
        {
            // The null check keeps the call from failing when there are no subscribers.
            if (Edited != null)
            {
                Edited(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called when memory area is saved.
        /// </summary>
        /// <param name="sender">The event caller.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void OnMemoryAreaSaved(object sender, EventArgs e)
        {
            // The device returns to not-edited only once every area is clean, not when any single
            // area is saved.
            if (GetEditedMemoryAreas().Count == 0)
            {
                IsEdited = false;
            }
        }

        /// <summary>
        /// Called when memory area is edited.
        /// </summary>
        /// <param name="sender">The event caller.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void OnMemoryAreaEdited(object sender, EventArgs e)
        {
            IsEdited = true;
        }

        /// <summary>
        /// Initializes the memory areas events handling.
        /// </summary>
        private void InitializeMemoryAreasEventsHandling()
        {
            foreach (KeyValuePair<TypeMemoryArea, MemoryAreaBo> kvpMemoryBlock in MemoryBlocks)
            {
                // A null area value is rejected with a DeviceException. Areas processed before it
                // keep their handlers attached.
                if (kvpMemoryBlock.Value != null)
                {
                    kvpMemoryBlock.Value.Edited += OnMemoryAreaEdited;
                    kvpMemoryBlock.Value.Saved += OnMemoryAreaSaved;
                }
                else
                {
                    string fullErrorMessage = GetType().Name + " - Method InitializeMemoryAreasEventsHandling - The expected '" + kvpMemoryBlock.Key + "' memory area does not exist.";
                    m_Logger.Error(fullErrorMessage);
                    throw new DeviceException("The expected '" + kvpMemoryBlock.Key + "' memory area does not exist.");
                }
            }
        }

        /// <summary>
        /// Cleanups members allocation when the object can be released.
        /// </summary>
        public void Cleanup()
        {
            if (MemoryBlocks != null)
            {
                // This unsubscribes from every area so that the shared areas stop referencing this
                // device. A null area value would throw here.
                foreach (KeyValuePair<TypeMemoryArea, MemoryAreaBo> kvpMemoryBlock in MemoryBlocks)
                {
                    kvpMemoryBlock.Value.Edited -= OnMemoryAreaEdited;
                    kvpMemoryBlock.Value.Saved -= OnMemoryAreaSaved;
                }
            }
        }

        /// <summary>
        /// Flag the memory areas as saved (<see cref="EditState.Saved"/> or <see cref="EditState.NotEdited"/>).
        /// </summary>
        /// <param name="memoryAreas">The memory areas.</param>
        public void FlagMemoryAreasAsSaved(IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas)
        {
            // Only areas whose key this device knows are flagged, and the instance that is flagged
            // is the one passed in, not the one in MemoryBlocks. Resetting IsEdited depends on
            // those areas raising Saved.
            foreach (KeyValuePair<TypeMemoryArea, MemoryAreaBo> kvpMemoryArea in memoryAreas)
            {
                if (MemoryBlocks.ContainsKey(kvpMemoryArea.Key))
                {
                    kvpMemoryArea.Value.FlagMemoryAreaAsSaved();
                }
            }
        }

        /// <summary>
        /// Gets the edited memory areas.
        /// </summary>
        /// <returns>A <see cref="IDictionary{TypeMemoryArea, MemoryAreaBo}"/> containing all the edited memory areas.</returns>
        public IDictionary<TypeMemoryArea, MemoryAreaBo> GetEditedMemoryAreas()
        {
            IDictionary<TypeMemoryArea, MemoryAreaBo> editedMemoryAreas = new Dictionary<TypeMemoryArea, MemoryAreaBo>();

            foreach (KeyValuePair<TypeMemoryArea, MemoryAreaBo> kvpMemoryArea in MemoryBlocks)
            {
                // A null area value would throw here. The constructor rejects nulls, but entries
                // added later are not checked.
                if (kvpMemoryArea.Value.IsEdited)
                {
                    editedMemoryAreas.Add(kvpMemoryArea.Key, kvpMemoryArea.Value);
                }
            }

            return editedMemoryAreas;
        }

        /// <summary>
        /// Gets the <see cref="ParameterVisibility"/> of the specified property name.
        /// </summary>
        /// <param name="member">The member.</param>
        /// <returns>A value representing the state of the property visibility.</returns>
        protected ParameterVisibility GetParameterVisibility(MemberInfo member)
        {
            ParameterVisibility parameterVisibility = ParameterVisibility.NotVisible;
            // Members with no locking attribute, or whose area was absent at construction, default
            // to NotVisible.
            if (member != null && ParametersVisibility.ContainsKey(member.Name))
            {
                parameterVisibility = ParametersVisibility[member.Name];
            }

            return parameterVisibility;
        }

        /// <summary>
        /// Gets the <see cref="ParameterVisibility"/> of the specified property.
        /// This method uses the chaning method and expression methodology for code generation compliance.
        /// </summary>
        /// <typeparam name="TValue">The type of the return value of the lambda expression.</typeparam>
        /// <param name="selector">The expression of the property to find.</param>
        /// <returns>
        /// A value representing the state of the property visibility.
        /// </returns>
        public ParameterVisibility GetParameterVisibility<TValue>(Expression<Func<DeviceBo, TValue>> selector)
        {
            // The selector is typed on DeviceBo, so only members reachable through the base type
            // can be selected. Lookup is by member name only.
            return GetParameterVisibility(ObjectUtils.GetMemberInfo<DeviceBo, TValue>(selector));
        }

        /// <summary>
        /// Initializes the properties visibility.
        /// </summary>
        private void InitializeParametersVisibility()
        {
            // Visibility is computed once, at construction. Later changes to the lock flags in
            // memory are not reflected.
            ParametersVisibility = new Dictionary<string, ParameterVisibility>();
            Type thisType = GetType();
            if (thisType != null)
            {
                // GetMembers returns public members only, so locking attributes on non-public
                // members are ignored. The dictionary is keyed by name, so overloaded or hidden
                // members with the same name and the attribute make Add throw.
                MemberInfo[] memberInfos = thisType.GetMembers();
                if (memberInfos != null)
                {
                    foreach (MemberInfo memberInfo in memberInfos)
                    {
                        object[] attributes = memberInfo.GetCustomAttributes(typeof(ParameterLockingAttribute), false);
                        foreach (object attribute in attributes)
                        {
                            MemoryAreaBo memoryArea = null;
                            if (MemoryBlocks != null && MemoryBlocks.ContainsKey(((ParameterLockingAttribute)attribute).TypeMemoryAreaOption))
                            {
                                memoryArea = MemoryBlocks[((ParameterLockingAttribute)attribute).TypeMemoryAreaOption];
                            }
                            
                            // If the lock's memory area is absent, no entry is added, and the
                            // member reads as NotVisible.
                            if (memoryArea != null)
                            {
                                // Gets the value of the named property from the options memory area.
                                ParametersVisibility.Add(
                                    memberInfo.Name,
                                    ConvertToParameterVisibility(ObjectUtils.GetPropertyValue(memoryArea, ((ParameterLockingAttribute)attribute).ParameterLocking)));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts the value to a <see cref="ParameterVisibility"/>.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>
        /// The converted <see cref="ParameterVisibility"/>; or <see cref="ParameterVisibility.NotVisible"/> if the conversion cannot be achieved.
        /// </returns>
        private ParameterVisibility ConvertToParameterVisibility(object value)
        {
            ParameterVisibility visibility = ParameterVisibility.NotVisible;
            // Only a boolean true grants ReadWrite. False, null, a missing property or any
            // non-bool value gives NotVisible.
            if (value != null && value is bool && (bool)value)
            {
                return ParameterVisibility.ReadWrite;
            }

            return visibility;
        }

        /// <summary>
        /// Gets the parameter value : fire exception if not correct
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The value parsed</returns>
        protected static bool GetParameterFireExceptionIfNotCorrect(IDictionary<string, object> parameters)
        {
            // The default is true. Throwing is disabled only when the key is present and converts
            // to false.
            return parameters == null || !parameters.ContainsKey(PARAMETER_KEY_FIRE_EXCEPTION_IF_NOT_CORRECT) || Convert.ToBoolean(parameters[PARAMETER_KEY_FIRE_EXCEPTION_IF_NOT_CORRECT]);
        }

        /// <summary>
        /// Gets the parameter value : device index
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The value parsed</returns>
        protected static int GetParameterDeviceIndex(IDictionary<string, object> parameters)
        {
            if (parameters != null && parameters.ContainsKey(PARAMETER_KEY_DEVICE_INDEX))
            {
                // Convert.ToInt32 throws on values that are not numeric. A missing key gives -1.
                return Convert.ToInt32(parameters[PARAMETER_KEY_DEVICE_INDEX]);
            }

            return DeviceBo.UNASSIGNED_DEVICE_INDEX;
        }

        /// <summary>
        /// Gets the parameter value : <see cref="TypeMemoryArea"/> : <see cref="MemoryAreaBo"/>
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The value parsed</returns>
        protected static IDictionary<TypeMemoryArea, MemoryAreaBo> GetParameterMemoryAreas(IDictionary<string, object> parameters)
        {
            if (parameters != null && parameters.ContainsKey(PARAMETER_KEY_MEMORY_AREAS))
            {
                // A wrong value type gives null instead of throwing, and the DeviceBo constructor
                // then rejects it.
                return parameters[PARAMETER_KEY_MEMORY_AREAS] as IDictionary<TypeMemoryArea, MemoryAreaBo>;
            }

            return null;
        }

        /// <summary>
        /// Gets the parameter value : AddressInova
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The value parsed</returns>
        protected static string GetParameterAddressInova(IDictionary<string, object> parameters)
        {
            if (parameters != null && parameters.ContainsKey(PARAMETER_KEY_ADDRESS_INOVA))
            {
                // A null value stored under the key throws here, because ToString is called on it.
                return parameters[PARAMETER_KEY_ADDRESS_INOVA].ToString();
            }

            return DeviceBo.UNASSIGNED_ADDRESS_INOVA;
        }

        /// <summary>
        /// Gets the parameter value : loaded
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The value parsed</returns>
        protected static bool GetParameterLoaded(IDictionary<string, object> parameters)
        {
            // The default is false.
            return parameters != null && parameters.ContainsKey(PARAMETER_KEY_LOADED) && Convert.ToBoolean(parameters[PARAMETER_KEY_LOADED]);
        }

        /// <summary>
        /// Gets the last login date parameter value.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The last login date.</returns>
        protected static DateTime GetParameterDateLastLogin(IDictionary<string, object> parameters)
        {
            if (parameters != null && parameters.ContainsKey(PARAMETER_KEY_DATE_LAST_LOGIN))
            {
                // When the key is absent, the current local time is used, so a device built
                // without this key looks freshly logged in.
                return Convert.ToDateTime(parameters[PARAMETER_KEY_DATE_LAST_LOGIN]);
            }

            return DateTime.Now;
        }

        /// <summary>
        /// Gets the parameter value : <see cref="AlarmSystemDeviceBo"/>
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The value parsed</returns>
        protected static AlarmSystemDeviceBo GetParameterAlarmSystem(IDictionary<string, object> parameters)
        {
            if (parameters != null && parameters.ContainsKey(PARAMETER_KEY_ALARM_SYSTEM))
            {
                // A value of another type yields null.
                return parameters[PARAMETER_KEY_ALARM_SYSTEM] as AlarmSystemDeviceBo;
            }

            return null;
        }

        /// <summary>
        /// Asserts the device is in a coherent state and than its memory blocks are up to date.
        /// </summary>
        protected abstract void AssertMemoryBlocksAreCorrectAndUpdated();

        /// <summary>
        /// Attempt to set a parameter on a deprecated device object.
        /// </summary>
        /// <param name="callerName">The name of the caller.</param>
        /// <param name="value">The value.</param>
        protected void SetParameterForDeprecatedDevice(string callerName, object value)
        {
            // This method always throws. When callerName is valid, it throws
            // SetParameterForDeprecatedDeviceException after logging.
            if (string.IsNullOrEmpty(callerName))
            {
                string fullErrorMessage = GetType().Name + " - Method SetParameterForDeprecatedDevice - The parameter 'callerName' is null.";
                m_Logger.Error(fullErrorMessage);
                throw new ArgumentNullException("callerName", fullErrorMessage);
            }

            // A null value is shown as "null" in the message.
            string message = string.Format(GetType().Name + " - Method SetParameterForDeprecatedDevice - Set operation attempted on deprecated device for caller {0} on value {1}", callerName, value ?? "null");
            m_Logger.Error(message);
            throw new SetParameterForDeprecatedDeviceException(message);
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return GetType().ToString() + " with parameters [Id : " + Id +
                "] [Name : " + Name +
                "] [InstallationId : " + InstallationId + "] ";
        }

        #endregion
    }
}
