using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Data.Entity
{
    /// <summary>
    /// There are no comments for DatabaseModel.INSTALLATION in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="INSTALLATION")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class INSTALLATION : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new INSTALLATION object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="localSerialNumber">Initial value of the LocalSerialNumber property.</param>
        /// <param name="remoteSerialNumber">Initial value of the RemoteSerialNumber property.</param>
        /// <param name="accessType">Initial value of the AccessType property.</param>
        /// <param name="accessCode">Initial value of the AccessCode property.</param>
        /// <param name="displayAccessCode">Initial value of the DisplayAccessCode property.</param>
        public static INSTALLATION CreateINSTALLATION(global::System.Guid id, global::System.String name, global::System.String localSerialNumber, global::System.String remoteSerialNumber, global::System.Byte accessType, global::System.String accessCode, global::System.Boolean displayAccessCode)
        {
            INSTALLATION iNSTALLATION = new INSTALLATION();
            iNSTALLATION.Id = id;
            iNSTALLATION.Name = name;
            iNSTALLATION.LocalSerialNumber = localSerialNumber;
            iNSTALLATION.RemoteSerialNumber = remoteSerialNumber;
            iNSTALLATION.AccessType = accessType;
            iNSTALLATION.AccessCode = accessCode;
            iNSTALLATION.DisplayAccessCode = displayAccessCode;
            return iNSTALLATION;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Guid _Id;
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
    
        /// <summary>
        /// There are no comments for DeviceId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> DeviceId
        {
            get
            {
                return _DeviceId;
            }
            set
            {
                OnDeviceIdChanging(value);
                ReportPropertyChanging("DeviceId");
                _DeviceId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DeviceId");
                OnDeviceIdChanged();
            }
        }
        private Nullable<global::System.Guid> _DeviceId;
        partial void OnDeviceIdChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnDeviceIdChanged();
    
        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// There are no comments for Description in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
        /// <summary>
        /// There are no comments for LocalSerialNumber in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String LocalSerialNumber
        {
            get
            {
                return _LocalSerialNumber;
            }
            set
            {
                OnLocalSerialNumberChanging(value);
                ReportPropertyChanging("LocalSerialNumber");
                _LocalSerialNumber = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LocalSerialNumber");
                OnLocalSerialNumberChanged();
            }
        }
        private global::System.String _LocalSerialNumber;
        partial void OnLocalSerialNumberChanging(global::System.String value);
        partial void OnLocalSerialNumberChanged();
    
        /// <summary>
        /// There are no comments for LocalCodeVideo in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LocalCodeVideo
        {
            get
            {
                return _LocalCodeVideo;
            }
            set
            {
                OnLocalCodeVideoChanging(value);
                ReportPropertyChanging("LocalCodeVideo");
                _LocalCodeVideo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LocalCodeVideo");
                OnLocalCodeVideoChanged();
            }
        }
        private global::System.String _LocalCodeVideo;
        partial void OnLocalCodeVideoChanging(global::System.String value);
        partial void OnLocalCodeVideoChanged();
    
        /// <summary>
        /// There are no comments for RemoteSerialNumber in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String RemoteSerialNumber
        {
            get
            {
                return _RemoteSerialNumber;
            }
            set
            {
                OnRemoteSerialNumberChanging(value);
                ReportPropertyChanging("RemoteSerialNumber");
                _RemoteSerialNumber = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RemoteSerialNumber");
                OnRemoteSerialNumberChanged();
            }
        }
        private global::System.String _RemoteSerialNumber;
        partial void OnRemoteSerialNumberChanging(global::System.String value);
        partial void OnRemoteSerialNumberChanged();
    
        /// <summary>
        /// There are no comments for RemoteCodeVideo in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RemoteCodeVideo
        {
            get
            {
                return _RemoteCodeVideo;
            }
            set
            {
                OnRemoteCodeVideoChanging(value);
                ReportPropertyChanging("RemoteCodeVideo");
                _RemoteCodeVideo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RemoteCodeVideo");
                OnRemoteCodeVideoChanged();
            }
        }
        private global::System.String _RemoteCodeVideo;
        partial void OnRemoteCodeVideoChanging(global::System.String value);
        partial void OnRemoteCodeVideoChanged();
    
        /// <summary>
        /// There are no comments for AccessType in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte AccessType
        {
            get
            {
                return _AccessType;
            }
            set
            {
                OnAccessTypeChanging(value);
                ReportPropertyChanging("AccessType");
                _AccessType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AccessType");
                OnAccessTypeChanged();
            }
        }
        private global::System.Byte _AccessType;
        partial void OnAccessTypeChanging(global::System.Byte value);
        partial void OnAccessTypeChanged();
    
        /// <summary>
        /// There are no comments for DateReminder in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DateReminder
        {
            get
            {
                return _DateReminder;
            }
            set
            {
                OnDateReminderChanging(value);
                ReportPropertyChanging("DateReminder");
                _DateReminder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateReminder");
                OnDateReminderChanged();
            }
        }
        private Nullable<global::System.DateTime> _DateReminder;
        partial void OnDateReminderChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnDateReminderChanged();
    
        /// <summary>
        /// There are no comments for ReminderNote in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ReminderNote
        {
            get
            {
                return _ReminderNote;
            }
            set
            {
                OnReminderNoteChanging(value);
                ReportPropertyChanging("ReminderNote");
                _ReminderNote = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ReminderNote");
                OnReminderNoteChanged();
            }
        }
        private global::System.String _ReminderNote;
        partial void OnReminderNoteChanging(global::System.String value);
        partial void OnReminderNoteChanged();
    
        /// <summary>
        /// There are no comments for AccessCode in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String AccessCode
        {
            get
            {
                return _AccessCode;
            }
            set
            {
                OnAccessCodeChanging(value);
                ReportPropertyChanging("AccessCode");
                _AccessCode = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("AccessCode");
                OnAccessCodeChanged();
            }
        }
        private global::System.String _AccessCode;
        partial void OnAccessCodeChanging(global::System.String value);
        partial void OnAccessCodeChanged();
    
        /// <summary>
        /// There are no comments for DisplayAccessCode in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean DisplayAccessCode
        {
            get
            {
                return _DisplayAccessCode;
            }
            set
            {
                OnDisplayAccessCodeChanging(value);
                ReportPropertyChanging("DisplayAccessCode");
                _DisplayAccessCode = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DisplayAccessCode");
                OnDisplayAccessCodeChanged();
            }
        }
        private global::System.Boolean _DisplayAccessCode;
        partial void OnDisplayAccessCodeChanging(global::System.Boolean value);
        partial void OnDisplayAccessCodeChanged();
    
        /// <summary>
        /// There are no comments for DateLastConnection in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DateLastConnection
        {
            get
            {
                return _DateLastConnection;
            }
            set
            {
                OnDateLastConnectionChanging(value);
                ReportPropertyChanging("DateLastConnection");
                _DateLastConnection = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateLastConnection");
                OnDateLastConnectionChanged();
            }
        }
        private Nullable<global::System.DateTime> _DateLastConnection;
        partial void OnDateLastConnectionChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnDateLastConnectionChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for DEVICE in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DatabaseModel", "FK_DEVICE_INSTALLATION", "DEVICE")]
        public EntityCollection<DEVICE> DEVICE
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DEVICE>("DatabaseModel.FK_DEVICE_INSTALLATION", "DEVICE");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DEVICE>("DatabaseModel.FK_DEVICE_INSTALLATION", "DEVICE", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for CAMERA in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DatabaseModel", "FK_CAMERA_INSTALLATION", "CAMERA")]
        public EntityCollection<CAMERA> CAMERA
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CAMERA>("DatabaseModel.FK_CAMERA_INSTALLATION", "CAMERA");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CAMERA>("DatabaseModel.FK_CAMERA_INSTALLATION", "CAMERA", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for HISTORY in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DatabaseModel", "FK_HISTORY_INSTALLATION", "HISTORY")]
        public EntityCollection<HISTORY> HISTORY
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<HISTORY>("DatabaseModel.FK_HISTORY_INSTALLATION", "HISTORY");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<HISTORY>("DatabaseModel.FK_HISTORY_INSTALLATION", "HISTORY", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for INSTALLATIONRCONTACT in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DatabaseModel", "FK_INSTALLATIONRCONTACT_INSTALLATION", "INSTALLATIONRCONTACT")]
        public EntityCollection<INSTALLATIONRCONTACT> INSTALLATIONRCONTACT
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<INSTALLATIONRCONTACT>("DatabaseModel.FK_INSTALLATIONRCONTACT_INSTALLATION", "INSTALLATIONRCONTACT");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<INSTALLATIONRCONTACT>("DatabaseModel.FK_INSTALLATIONRCONTACT_INSTALLATION", "INSTALLATIONRCONTACT", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for REPORT in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DatabaseModel", "FK_REPORT_INSTALLATION", "REPORT")]
        public EntityCollection<REPORT> REPORT
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<REPORT>("DatabaseModel.FK_REPORT_INSTALLATION", "REPORT");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<REPORT>("DatabaseModel.FK_REPORT_INSTALLATION", "REPORT", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for COMMANDCHANNEL in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DatabaseModel", "FK_COMMANDCHANNEL_INSTALLATION", "COMMANDCHANNEL")]
        public EntityCollection<COMMANDCHANNEL> COMMANDCHANNEL
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<COMMANDCHANNEL>("DatabaseModel.FK_COMMANDCHANNEL_INSTALLATION", "COMMANDCHANNEL");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<COMMANDCHANNEL>("DatabaseModel.FK_COMMANDCHANNEL_INSTALLATION", "COMMANDCHANNEL", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// There are no comments for DatabaseModel.INSTALLATIONRCONTACT in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="INSTALLATIONRCONTACT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class INSTALLATIONRCONTACT : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new INSTALLATIONRCONTACT object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="installationId">Initial value of the InstallationId property.</param>
        /// <param name="contactId">Initial value of the ContactId property.</param>
        public static INSTALLATIONRCONTACT CreateINSTALLATIONRCONTACT(global::System.Guid id, global::System.Guid installationId, global::System.Guid contactId)
        {
            INSTALLATIONRCONTACT iNSTALLATIONRCONTACT = new INSTALLATIONRCONTACT();
            iNSTALLATIONRCONTACT.Id = id;
            iNSTALLATIONRCONTACT.InstallationId = installationId;
            iNSTALLATIONRCONTACT.ContactId = contactId;
            return iNSTALLATIONRCONTACT;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Guid _Id;
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
    
        /// <summary>
        /// There are no comments for InstallationId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid InstallationId
        {
            get
            {
                return _InstallationId;
            }
            set
            {
                OnInstallationIdChanging(value);
                ReportPropertyChanging("InstallationId");
                _InstallationId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InstallationId");
                OnInstallationIdChanged();
            }
        }
        private global::System.Guid _InstallationId;
        partial void OnInstallationIdChanging(global::System.Guid value);
        partial void OnInstallationIdChanged();
    
        /// <summary>
        /// There are no comments for ContactId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ContactId
        {
            get
            {
                return _ContactId;
            }
            set
            {
                OnContactIdChanging(value);
                ReportPropertyChanging("ContactId");
                _ContactId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ContactId");
                OnContactIdChanged();
            }
        }
        private global::System.Guid _ContactId;
        partial void OnContactIdChanging(global::System.Guid value);
        partial void OnContactIdChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for CONTACT in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DatabaseModel", "FK_INSTALLATIONRCONTACT_CONTACT", "CONTACT")]
        public CONTACT CONTACT
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CONTACT>("DatabaseModel.FK_INSTALLATIONRCONTACT_CONTACT", "CONTACT").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CONTACT>("DatabaseModel.FK_INSTALLATIONRCONTACT_CONTACT", "CONTACT").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for CONTACT in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<CONTACT> CONTACTReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CONTACT>("DatabaseModel.FK_INSTALLATIONRCONTACT_CONTACT", "CONTACT");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CONTACT>("DatabaseModel.FK_INSTALLATIONRCONTACT_CONTACT", "CONTACT", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for INSTALLATION in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DatabaseModel", "FK_INSTALLATIONRCONTACT_INSTALLATION", "INSTALLATION")]
        public INSTALLATION INSTALLATION
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<INSTALLATION>("DatabaseModel.FK_INSTALLATIONRCONTACT_INSTALLATION", "INSTALLATION").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<INSTALLATION>("DatabaseModel.FK_INSTALLATIONRCONTACT_INSTALLATION", "INSTALLATION").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for INSTALLATION in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<INSTALLATION> INSTALLATIONReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<INSTALLATION>("DatabaseModel.FK_INSTALLATIONRCONTACT_INSTALLATION", "INSTALLATION");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<INSTALLATION>("DatabaseModel.FK_INSTALLATIONRCONTACT_INSTALLATION", "INSTALLATION", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// There are no comments for DatabaseModel.INSTALLER in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="INSTALLER")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class INSTALLER : CONTACT
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new INSTALLER object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="civility">Initial value of the Civility property.</param>
        /// <param name="bralaraSystemNumber">Initial value of the BralaraSystemNumber property.</param>
        /// <param name="password">Initial value of the Password property.</param>
        public static INSTALLER CreateINSTALLER(global::System.Guid id, global::System.Byte civility, global::System.String bralaraSystemNumber, global::System.String password)
        {
            INSTALLER iNSTALLER = new INSTALLER();
            iNSTALLER.Id = id;
            iNSTALLER.Civility = civility;
            iNSTALLER.BralaraSystemNumber = bralaraSystemNumber;
            iNSTALLER.Password = password;
            return iNSTALLER;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for BralaraSystemNumber in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String BralaraSystemNumber
        {
            get
            {
                return _BralaraSystemNumber;
            }
            set
            {
                OnBralaraSystemNumberChanging(value);
                ReportPropertyChanging("BralaraSystemNumber");
                _BralaraSystemNumber = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("BralaraSystemNumber");
                OnBralaraSystemNumberChanged();
            }
        }
        private global::System.String _BralaraSystemNumber;
        partial void OnBralaraSystemNumberChanging(global::System.String value);
        partial void OnBralaraSystemNumberChanged();
    
        /// <summary>
        /// There are no comments for Password in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Password
        {
            get
            {
                return _Password;
            }
            set
            {
                OnPasswordChanging(value);
                ReportPropertyChanging("Password");
                _Password = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Password");
                OnPasswordChanged();
            }
        }
        private global::System.String _Password;
        partial void OnPasswordChanging(global::System.String value);
        partial void OnPasswordChanged();

        #endregion

    }
    
    /// <summary>
    /// There are no comments for DatabaseModel.MEMORYAREA in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="MEMORYAREA")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class MEMORYAREA : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new MEMORYAREA object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="deviceId">Initial value of the DeviceId property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        /// <param name="readWrite">Initial value of the ReadWrite property.</param>
        /// <param name="structure">Initial value of the Structure property.</param>
        /// <param name="version">Initial value of the Version property.</param>
        /// <param name="descriptor">Initial value of the Descriptor property.</param>
        /// <param name="content">Initial value of the Content property.</param>
        /// <param name="dateLastLogin">Initial value of the DateLastLogin property.</param>
        public static MEMORYAREA CreateMEMORYAREA(global::System.Guid id, global::System.Guid deviceId, global::System.Byte type, global::System.Byte readWrite, global::System.Int32 structure, global::System.Int32 version, global::System.Int32 descriptor, global::System.Byte[] content, global::System.DateTime dateLastLogin)
        {
            MEMORYAREA mEMORYAREA = new MEMORYAREA();
            mEMORYAREA.Id = id;
            mEMORYAREA.DeviceId = deviceId;
            mEMORYAREA.Type = type;
            mEMORYAREA.ReadWrite = readWrite;
            mEMORYAREA.Structure = structure;
            mEMORYAREA.Version = version;
            mEMORYAREA.Descriptor = descriptor;
            mEMORYAREA.Content = content;
            mEMORYAREA.DateLastLogin = dateLastLogin;
            return mEMORYAREA;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Guid _Id;
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
    
        /// <summary>
        /// There are no comments for DeviceId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DeviceId
        {
            get
            {
                return _DeviceId;
            }
            set
            {
                OnDeviceIdChanging(value);
                ReportPropertyChanging("DeviceId");
                _DeviceId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DeviceId");
                OnDeviceIdChanged();
            }
        }
        private global::System.Guid _DeviceId;
        partial void OnDeviceIdChanging(global::System.Guid value);
        partial void OnDeviceIdChanged();
    
        /// <summary>
        /// There are no comments for Type in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte Type
        {
            get
            {
                return _Type;
            }
            set
            {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private global::System.Byte _Type;
        partial void OnTypeChanging(global::System.Byte value);
        partial void OnTypeChanged();
    
        /// <summary>
        /// There are no comments for ReadWrite in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte ReadWrite
        {
            get
            {
                return _ReadWrite;
            }
            set
            {
                OnReadWriteChanging(value);
                ReportPropertyChanging("ReadWrite");
                _ReadWrite = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReadWrite");
                OnReadWriteChanged();
            }
        }
        private global::System.Byte _ReadWrite;
        partial void OnReadWriteChanging(global::System.Byte value);
        partial void OnReadWriteChanged();
    
        /// <summary>
        /// There are no comments for Structure in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Structure
        {
            get
            {
                return _Structure;
            }
            set
            {
                OnStructureChanging(value);
                ReportPropertyChanging("Structure");
                _Structure = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Structure");
                OnStructureChanged();
            }
        }
        private global::System.Int32 _Structure;
        partial void OnStructureChanging(global::System.Int32 value);
        partial void OnStructureChanged();
    
        /// <summary>
        /// There are no comments for Version in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Version
        {
            get
            {
                return _Version;
            }
            set
            {
                OnVersionChanging(value);
                ReportPropertyChanging("Version");
                _Version = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Version");
                OnVersionChanged();
            }
        }
        private global::System.Int32 _Version;
        partial void OnVersionChanging(global::System.Int32 value);
        partial void OnVersionChanged();
    
        /// <summary>
        /// There are no comments for Descriptor in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Descriptor
        {
            get
            {
                return _Descriptor;
            }
            set
            {
                OnDescriptorChanging(value);
                ReportPropertyChanging("Descriptor");
                _Descriptor = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Descriptor");
                OnDescriptorChanged();
            }
        }
        private global::System.Int32 _Descriptor;
        partial void OnDescriptorChanging(global::System.Int32 value);
        partial void OnDescriptorChanged();
    
        /// <summary>
        /// There are no comments for Content in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte[] Content
        {
            get
            {
                return StructuralObject.GetValidValue(_Content);
            }
            set
            {
                OnContentChanging(value);
                ReportPropertyChanging("Content");
                _Content = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Content");
                OnContentChanged();
            }
        }
        private global::System.Byte[] _Content;
        partial void OnContentChanging(global::System.Byte[] value);
        partial void OnContentChanged();
    
        /// <summary>
        /// There are no comments for DateLastLogin in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime DateLastLogin
        {
            get
            {
                return _DateLastLogin;
            }
            set
            {
                OnDateLastLoginChanging(value);
                ReportPropertyChanging("DateLastLogin");
                _DateLastLogin = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateLastLogin");
                OnDateLastLoginChanged();
            }
        }
        private global::System.DateTime _DateLastLogin;
        partial void OnDateLastLoginChanging(global::System.DateTime value);
        partial void OnDateLastLoginChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for DEVICE in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DatabaseModel", "FK_MEMORYAREA_DEVICE", "DEVICE")]
        public DEVICE DEVICE
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DEVICE>("DatabaseModel.FK_MEMORYAREA_DEVICE", "DEVICE").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DEVICE>("DatabaseModel.FK_MEMORYAREA_DEVICE", "DEVICE").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for DEVICE in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DEVICE> DEVICEReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DEVICE>("DatabaseModel.FK_MEMORYAREA_DEVICE", "DEVICE");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DEVICE>("DatabaseModel.FK_MEMORYAREA_DEVICE", "DEVICE", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// There are no comments for DatabaseModel.MONITORINGOPERATOR in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="MONITORINGOPERATOR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class MONITORINGOPERATOR : CONTACT
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new MONITORINGOPERATOR object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="civility">Initial value of the Civility property.</param>
        /// <param name="aTSENumber">Initial value of the ATSENumber property.</param>
        public static MONITORINGOPERATOR CreateMONITORINGOPERATOR(global::System.Guid id, global::System.Byte civility, global::System.String aTSENumber)
        {
            MONITORINGOPERATOR mONITORINGOPERATOR = new MONITORINGOPERATOR();
            mONITORINGOPERATOR.Id = id;
            mONITORINGOPERATOR.Civility = civility;
            mONITORINGOPERATOR.ATSENumber = aTSENumber;
            return mONITORINGOPERATOR;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for ATSENumber in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ATSENumber
        {
            get
            {
                return _ATSENumber;
            }
            set
            {
                OnATSENumberChanging(value);
                ReportPropertyChanging("ATSENumber");
                _ATSENumber = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ATSENumber");
                OnATSENumberChanged();
            }
        }
        private global::System.String _ATSENumber;
        partial void OnATSENumberChanging(global::System.String value);
        partial void OnATSENumberChanged();

        #endregion

    }
}
