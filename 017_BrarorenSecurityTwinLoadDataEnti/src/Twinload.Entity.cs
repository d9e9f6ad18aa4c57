/*
 * Maps two tables of an Entity Framework model named DatabaseModel onto self-tracking classes: a
 * settings row (PARAMETERSOFT) holding versions and credentials, and a report row (REPORT) holding
 * binary content linked to an INSTALLATION. DatabaseEntities is the ObjectContext used to query
 * and save them, and its constructor reads the connection string named DatabaseEntities from
 * configuration and uses that name as the default container. Every scalar setter follows one
 * order: the partial Changing hook, ReportPropertyChanging, a validated store through
 * StructuralObject.SetValidValue, ReportPropertyChanged, then the partial Changed hook, so the
 * change tracker and any listeners see each edit. The static Create methods build objects through
 * those same setters, and REPORT reaches its INSTALLATION through the relationship manager rather
 * than a stored field.
 */
namespace Braroren.Security.TwinLoad.Data.Entity
{
    #region Contextes
    
    /// <summary>
    /// There are no comments for DatabaseEntities in the schema.
    /// </summary>
    public partial class DatabaseEntities : global::System.Data.Objects.ObjectContext
    {
        /// <summary>
        /// Initializes a new DatabaseEntities object using the connection string found in the 'DatabaseEntities' section of the application configuration file.
        /// </summary>
        public DatabaseEntities() : 
                base("name=DatabaseEntities", "DatabaseEntities")
        {
        }
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="PARAMETERSOFT")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class PARAMETERSOFT : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid Id
        {
            // Plain read of the key field; a Guid is a value type, so the caller gets its own
            // value.
            get
            {
                return _Id;
            }
            set
            {
                // Only the Id setters compare first. Assigning the Id the object already holds
                // skips both hooks and both notifications, so no key change is reported for an
                // unchanged key.
                if (_Id != value)
                {
                    // Runs before any notification, so a partial implementation that throws here
                    // leaves the field and the change tracker untouched.
                    OnIdChanging(value);
                    // Must come before the store and pair with ReportPropertyChanged below. The
                    // change tracker needs the Changing call before the field moves and the
                    // Changed call after it.
                    ReportPropertyChanging("Id");
                    // This overload is for a non-nullable Guid, so there is no null case to reject
                    // and the value is stored as passed.
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    // Runs last, after listeners have been told, so an implementation sees the new
                    // Id in the field.
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing store for the entity key, holding default(Guid) until a setter or the factory
        /// assigns a value.
        /// </summary>
        private global::System.Guid _Id;
        /// <summary>
        /// These are optional extension points. If no other part of this partial class gives them a
        /// body, the calls in the setter do nothing.
        /// </summary>
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BaseVersion
        {
            get
            {
                return _BaseVersion;
            }
            set
            {
                // Unlike Id, this setter has no equality guard, so every assignment, even of
                // identical text, runs both hooks and both notifications.
                OnBaseVersionChanging(value);
                ReportPropertyChanging("BaseVersion");
                // The false argument marks the column as non-nullable, so a null value throws
                // here. By then ReportPropertyChanging has already been raised, but neither the
                // field nor ReportPropertyChanged is reached.
                _BaseVersion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("BaseVersion");
                OnBaseVersionChanged();
            }
        }
        /// <summary>
        /// Holds null until first assigned even though the model forbids null; only the setter
        /// enforces the rule.
        /// </summary>
        private string _BaseVersion;
        partial void OnBaseVersionChanging(string value);
        partial void OnBaseVersionChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CatalogVersion
        {
            get
            {
                return _CatalogVersion;
            }
            set
            {
                OnCatalogVersionChanging(value);
                ReportPropertyChanging("CatalogVersion");
                // Same non-null rule as BaseVersion, applied after the Changing notification and
                // before the field is overwritten.
                _CatalogVersion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CatalogVersion");
                OnCatalogVersionChanged();
            }
        }
        private string _CatalogVersion;
        partial void OnCatalogVersionChanging(string value);
        partial void OnCatalogVersionChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Login
        {
            get
            {
                return _Login;
            }
            set
            {
                OnLoginChanging(value);
                ReportPropertyChanging("Login");
                // Login is non-nullable as well, so a null login throws here and the previous
                // value stays in the field.
                _Login = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Login");
                OnLoginChanged();
            }
        }
        private string _Login;
        partial void OnLoginChanging(string value);
        partial void OnLoginChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                OnPasswordChanging(value);
                ReportPropertyChanging("Password");
                // Stored with the same non-null check and nothing else; no code in this class
                // alters the text before it reaches the field.
                _Password = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Password");
                OnPasswordChanged();
            }
        }
        private string _Password;
        partial void OnPasswordChanging(string value);
        partial void OnPasswordChanged();
    
        #endregion

        #region Factory Methods
        
        /// <summary>
        /// Create a new PARAMETERSOFT object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="baseVersion">Initial value of the BaseVersion property.</param>
        /// <param name="catalogVersion">Initial value of the CatalogVersion property.</param>
        /// <param name="login">Initial value of the Login property.</param>
        /// <param name="password">Initial value of the Password property.</param>
        public static PARAMETERSOFT CreatePARAMETERSOFT(global::System.Guid id, string baseVersion, string catalogVersion, string login, string password)
        {
            // Each assignment below goes through the public setter, so the non-null checks and
            // partial hooks also apply during creation. A null baseVersion, catalogVersion, login
            // or password makes this method throw, and no object is returned.
            PARAMETERSOFT parameterSOFT = new PARAMETERSOFT();
            parameterSOFT.Id = id;
            parameterSOFT.BaseVersion = baseVersion;
            parameterSOFT.CatalogVersion = catalogVersion;
            parameterSOFT.Login = login;
            parameterSOFT.Password = password;
            // The new object is not added to any context here; a caller must add or attach it
            // before the context can save it.
            return parameterSOFT;
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="REPORT")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class REPORT : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Same guard as the PARAMETERSOFT key: re-assigning an equal Guid does nothing at
                // all.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Guid _Id;
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid InstallationId
        {
            get
            {
                return _InstallationId;
            }
            set
            {
                // No equality guard, so assigning the same InstallationId still raises the hooks
                // and both notifications.
                OnInstallationIdChanging(value);
                ReportPropertyChanging("InstallationId");
                _InstallationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InstallationId");
                OnInstallationIdChanged();
            }
        }
        private global::System.Guid _InstallationId;
        partial void OnInstallationIdChanging(global::System.Guid value);
        partial void OnInstallationIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // The true argument permits null, and Description is the only nullable column of
                // REPORT. The factory never sets it, so a new REPORT keeps null here.
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private string _Description;
        partial void OnDescriptionChanging(string value);
        partial void OnDescriptionChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Content
        {
            get
            {
                // Content is the only getter that goes through StructuralObject.GetValidValue
                // instead of returning the field directly, which is the library's accessor for
                // binary members.
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_Content);
            }
            set
            {
                OnContentChanging(value);
                ReportPropertyChanging("Content");
                // The column is non-nullable, so assigning a null array throws after
                // ReportPropertyChanging and before the field changes.
                _Content = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Content");
                OnContentChanged();
            }
        }
        private byte[] _Content;
        partial void OnContentChanging(byte[] value);
        partial void OnContentChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte Type
        {
            get
            {
                return _Type;
            }
            set
            {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                // The byte type bounds Type to 0 through 255. No further check limits which of
                // those values may be stored.
                _Type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private byte _Type;
        partial void OnTypeChanging(byte value);
        partial void OnTypeChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                OnDateChanging(value);
                ReportPropertyChanging("Date");
                // The DateTime is stored as passed. Its Kind is not adjusted here, so callers
                // decide whether the value is local or universal time.
                _Date = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Date");
                OnDateChanged();
            }
        }
        private global::System.DateTime _Date;
        partial void OnDateChanging(global::System.DateTime value);
        partial void OnDateChanged();
    
        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("DatabaseModel", "FK_REPORT_INSTALLATION", "INSTALLATION")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public INSTALLATION INSTALLATION
        {
            get
            {
                // Looks up the reference end by association name and role. Value is null when no
                // INSTALLATION is attached or loaded, so a caller may need
                // INSTALLATIONReference.Load() before reading it.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<INSTALLATION>("DatabaseModel.FK_REPORT_INSTALLATION", "INSTALLATION").Value;
            }
            // Sets the related end on the same reference object that the getter reads. Assigning
            // null clears the link.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<INSTALLATION>("DatabaseModel.FK_REPORT_INSTALLATION", "INSTALLATION").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<INSTALLATION> INSTALLATIONReference
        {
            get
            {
                // Returns the reference object itself rather than its target, which callers use to
                // load the related INSTALLATION explicitly or check IsLoaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<INSTALLATION>("DatabaseModel.FK_REPORT_INSTALLATION", "INSTALLATION");
            }
            set
            {
                // A null assignment is ignored, unlike the INSTALLATION setter. This property can
                // attach a reference object but never detach one.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<INSTALLATION>("DatabaseModel.FK_REPORT_INSTALLATION", "INSTALLATION", value);
                }
            }
        }

        #endregion

        #region Factory Methods
        
        /// <summary>
        /// Create a new REPORT object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="installationId">Initial value of the InstallationId property.</param>
        /// <param name="content">Initial value of the Content property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        /// <param name="date">Initial value of the Date property.</param>
        public static REPORT CreateREPORT(global::System.Guid id, global::System.Guid installationId, byte[] content, byte type, global::System.DateTime date)
        {
            // As in CreatePARAMETERSOFT, values pass through the setters. A null content makes
            // this method throw before Type and Date are assigned.
            REPORT rEPORT = new REPORT();
            rEPORT.Id = id;
            rEPORT.InstallationId = installationId;
            rEPORT.Content = content;
            rEPORT.Type = type;
            rEPORT.Date = date;
            // Returned with Description left null and no INSTALLATION linked. Only the
            // InstallationId scalar is set by this method.
            return rEPORT;
        }

        #endregion
    }

    #endregion

}
