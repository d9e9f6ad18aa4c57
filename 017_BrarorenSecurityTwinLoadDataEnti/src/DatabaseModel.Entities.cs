/*
 * Entity Framework entity classes for the DatabaseModel conceptual model, built on EntityObject:
 * contacts with a CLIENT subtype, devices, cameras, history entries, command channels, command
 * devices and group devices. The assembly attributes declare eight one-to-many foreign-key
 * relationships: six from INSTALLATION, one from CONTACT to INSTALLATIONRCONTACT, and one from
 * DEVICE to MEMORYAREA. Every mapped setter follows one sequence: a partial OnXChanging hook,
 * ReportPropertyChanging, storage through StructuralObject.SetValidValue, ReportPropertyChanged,
 * then OnXChanged. Only the Id key setters skip that sequence when the value is unchanged. All
 * classes are partial, so hooks and extra members can be added in other files without editing
 * these.
 */
using System;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("DatabaseModel", "FK_DEVICE_INSTALLATION", "INSTALLATION", RelationshipMultiplicity.One, typeof(Braroren.Security.TwinLoad.Data.Entity.INSTALLATION), "DEVICE", RelationshipMultiplicity.Many, typeof(Braroren.Security.TwinLoad.Data.Entity.DEVICE), true)]
[assembly: EdmRelationshipAttribute("DatabaseModel", "FK_CAMERA_INSTALLATION", "INSTALLATION", RelationshipMultiplicity.One, typeof(Braroren.Security.TwinLoad.Data.Entity.INSTALLATION), "CAMERA", RelationshipMultiplicity.Many, typeof(Braroren.Security.TwinLoad.Data.Entity.CAMERA), true)]
[assembly: EdmRelationshipAttribute("DatabaseModel", "FK_HISTORY_INSTALLATION", "INSTALLATION", RelationshipMultiplicity.One, typeof(Braroren.Security.TwinLoad.Data.Entity.INSTALLATION), "HISTORY", RelationshipMultiplicity.Many, typeof(Braroren.Security.TwinLoad.Data.Entity.HISTORY), true)]
[assembly: EdmRelationshipAttribute("DatabaseModel", "FK_INSTALLATIONRCONTACT_INSTALLATION", "INSTALLATION", RelationshipMultiplicity.One, typeof(Braroren.Security.TwinLoad.Data.Entity.INSTALLATION), "INSTALLATIONRCONTACT", RelationshipMultiplicity.Many, typeof(Braroren.Security.TwinLoad.Data.Entity.INSTALLATIONRCONTACT), true)]
[assembly: EdmRelationshipAttribute("DatabaseModel", "FK_REPORT_INSTALLATION", "INSTALLATION", RelationshipMultiplicity.One, typeof(Braroren.Security.TwinLoad.Data.Entity.INSTALLATION), "REPORT", RelationshipMultiplicity.Many, typeof(Braroren.Security.TwinLoad.Data.Entity.REPORT), true)]
[assembly: EdmRelationshipAttribute("DatabaseModel", "FK_COMMANDCHANNEL_INSTALLATION", "INSTALLATION", RelationshipMultiplicity.One, typeof(Braroren.Security.TwinLoad.Data.Entity.INSTALLATION), "COMMANDCHANNEL", RelationshipMultiplicity.Many, typeof(Braroren.Security.TwinLoad.Data.Entity.COMMANDCHANNEL), true)]
[assembly: EdmRelationshipAttribute("DatabaseModel", "FK_INSTALLATIONRCONTACT_CONTACT", "CONTACT", RelationshipMultiplicity.One, typeof(Braroren.Security.TwinLoad.Data.Entity.CONTACT), "INSTALLATIONRCONTACT", RelationshipMultiplicity.Many, typeof(Braroren.Security.TwinLoad.Data.Entity.INSTALLATIONRCONTACT), true)]
[assembly: EdmRelationshipAttribute("DatabaseModel", "FK_MEMORYAREA_DEVICE", "DEVICE", RelationshipMultiplicity.One, typeof(Braroren.Security.TwinLoad.Data.Entity.DEVICE), "MEMORYAREA", RelationshipMultiplicity.Many, typeof(Braroren.Security.TwinLoad.Data.Entity.MEMORYAREA), true)]

namespace Braroren.Security.TwinLoad.Data.Entity
{
    
    /// <summary>
    /// There are no comments for DatabaseModel.CONTACT in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="CONTACT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public abstract partial class CONTACT : EntityObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Id
        {
            // Returns the backing field as it is. Guid is a value type, so the caller gets its own
            // value and cannot alter the stored key through it.
            get
            {
                return _Id;
            }
            set
            {
                // Id is the key property (EntityKeyProperty=true). Reporting a change to a key on
                // an entity that already has an EntityKey raises an InvalidOperationException.
                // This guard turns a rewrite of the same key, for example by a serializer or
                // binding, into a no-op instead of an error or a spurious change.
                if (_Id != value)
                {
                    // Runs while _Id still holds the old key, so an implementation can compare old
                    // and new. If it throws, nothing has been reported and the field is left
                    // untouched.
                    OnIdChanging(value);
                    // Must come before the write: it lets the change tracker capture the current
                    // value as the original and raises PropertyChanging. The literal "Id" must
                    // match the mapped property name, so renaming the property means renaming the
                    // string too.
                    ReportPropertyChanging("Id");
                    // For a non-nullable Guid, SetValidValue hands the value back unchanged.
                    // Storing through it keeps every scalar setter in this file on the same
                    // helper.
                    _Id = StructuralObject.SetValidValue(value);
                    // Closes the change opened by ReportPropertyChanging. The tracker records the
                    // new value on an attached entity, and PropertyChanged is raised so that
                    // listeners bound to the entity refresh.
                    ReportPropertyChanged("Id");
                    // Runs last, after the value is stored and reported, so an implementation sees
                    // the final state. Like every On...Changing/On...Changed pair here it is a
                    // partial method: if no part of the class gives it a body, the calls to it are
                    // removed.
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Writing this field directly from another part of the partial class would bypass the
        /// tracking calls and the hooks. Assign through the Id property instead.
        /// </summary>
        private global::System.Guid _Id;
        /// <summary>
        /// Partial method declarations are implicitly private and return void, which is what lets
        /// them exist without a body. The Changing variant receives the incoming value while the
        /// field still holds the old one.
        /// </summary>
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
    
        /// <summary>
        /// There are no comments for Civility in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte Civility
        {
            // Civility is a non-nullable Byte (IsNullable=false), so it always holds a value from
            // 0 to 255 and starts at 0 on a newly constructed object.
            get
            {
                return _Civility;
            }
            set
            {
                // Non-key setters have no equality guard. Assigning Civility = 2 when it is
                // already 2 still calls OnCivilityChanging(2), reports Changing and Changed, and
                // can mark the property modified on an attached entity.
                OnCivilityChanging(value);
                ReportPropertyChanging("Civility");
                // The Byte overload of SetValidValue has no isNullable argument, since a byte
                // cannot be null. The attribute's IsNullable=false states the same constraint to
                // the model.
                _Civility = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Civility");
                OnCivilityChanged();
            }
        }
        private global::System.Byte _Civility;
        partial void OnCivilityChanging(global::System.Byte value);
        partial void OnCivilityChanged();
    
        /// <summary>
        /// There are no comments for Company in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Company
        {
            get
            {
                return _Company;
            }
            set
            {
                OnCompanyChanging(value);
                ReportPropertyChanging("Company");
                // The second argument, true, is isNullable and matches IsNullable=true in the
                // attribute, so null is stored as null. With false, SetValidValue would throw a
                // ConstraintException on null, which is how non-nullable string columns are
                // enforced.
                _Company = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Company");
                OnCompanyChanged();
            }
        }
        private global::System.String _Company;
        partial void OnCompanyChanging(global::System.String value);
        partial void OnCompanyChanged();
    
        /// <summary>
        /// There are no comments for LastName in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LastName
        {
            get
            {
                return _LastName;
            }
            set
            {
                OnLastNameChanging(value);
                ReportPropertyChanging("LastName");
                // No trimming, length or format check happens here. Whatever string is assigned,
                // including an empty one, is tracked and saved exactly as given.
                _LastName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LastName");
                OnLastNameChanged();
            }
        }
        private global::System.String _LastName;
        partial void OnLastNameChanging(global::System.String value);
        partial void OnLastNameChanged();
    
        /// <summary>
        /// There are no comments for FirstName in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String FirstName
        {
            get
            {
                return _FirstName;
            }
            set
            {
                OnFirstNameChanging(value);
                ReportPropertyChanging("FirstName");
                _FirstName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FirstName");
                OnFirstNameChanged();
            }
        }
        private global::System.String _FirstName;
        partial void OnFirstNameChanging(global::System.String value);
        partial void OnFirstNameChanged();
    
        /// <summary>
        /// There are no comments for Phone in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Phone
        {
            get
            {
                return _Phone;
            }
            set
            {
                OnPhoneChanging(value);
                ReportPropertyChanging("Phone");
                // Phone, like MobilePhone and Fax, is free text: digits, spaces, plus signs or any
                // other characters are stored without normalisation, so two spellings of one
                // number count as different values.
                _Phone = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Phone");
                OnPhoneChanged();
            }
        }
        private global::System.String _Phone;
        partial void OnPhoneChanging(global::System.String value);
        partial void OnPhoneChanged();
    
        /// <summary>
        /// There are no comments for MobilePhone in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MobilePhone
        {
            get
            {
                return _MobilePhone;
            }
            set
            {
                OnMobilePhoneChanging(value);
                ReportPropertyChanging("MobilePhone");
                _MobilePhone = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MobilePhone");
                OnMobilePhoneChanged();
            }
        }
        private global::System.String _MobilePhone;
        partial void OnMobilePhoneChanging(global::System.String value);
        partial void OnMobilePhoneChanged();
    
        /// <summary>
        /// There are no comments for Fax in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Fax
        {
            get
            {
                return _Fax;
            }
            set
            {
                OnFaxChanging(value);
                ReportPropertyChanging("Fax");
                _Fax = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Fax");
                OnFaxChanged();
            }
        }
        private global::System.String _Fax;
        partial void OnFaxChanging(global::System.String value);
        partial void OnFaxChanged();
    
        /// <summary>
        /// There are no comments for Email in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Email
        {
            get
            {
                return _Email;
            }
            // DataMember on each property, together with DataContract(IsReference=true) on the
            // class, makes DataContractSerializer write these values. Entity instances reached
            // more than once in a graph are then serialized as references instead of duplicated
            // copies.
            set
            {
                OnEmailChanging(value);
                ReportPropertyChanging("Email");
                _Email = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Email");
                OnEmailChanged();
            }
        }
        private global::System.String _Email;
        partial void OnEmailChanging(global::System.String value);
        partial void OnEmailChanged();
    
        /// <summary>
        /// There are no comments for Address in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Address
        {
            get
            {
                return _Address;
            }
            set
            {
                OnAddressChanging(value);
                ReportPropertyChanging("Address");
                _Address = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Address");
                OnAddressChanged();
            }
        }
        /// <summary>
        /// Serializable on the class lets field-based serialization copy backing fields such as
        /// this one directly. That path bypasses the property setters and their change reporting.
        /// </summary>
        private global::System.String _Address;
        partial void OnAddressChanging(global::System.String value);
        partial void OnAddressChanged();
    
        /// <summary>
        /// There are no comments for AddressComplement in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AddressComplement
        {
            get
            {
                return _AddressComplement;
            }
            set
            {
                OnAddressComplementChanging(value);
                ReportPropertyChanging("AddressComplement");
                _AddressComplement = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AddressComplement");
                OnAddressComplementChanged();
            }
        }
        private global::System.String _AddressComplement;
        partial void OnAddressComplementChanging(global::System.String value);
        partial void OnAddressComplementChanged();
    
        /// <summary>
        /// There are no comments for PostalCode in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PostalCode
        {
            get
            {
                return _PostalCode;
            }
            set
            {
                OnPostalCodeChanging(value);
                ReportPropertyChanging("PostalCode");
                // PostalCode is a string, not a number, so leading zeros survive: "01234" stays
                // five characters, whereas an integer would keep only 1234.
                _PostalCode = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PostalCode");
                OnPostalCodeChanged();
            }
        }
        private global::System.String _PostalCode;
        partial void OnPostalCodeChanging(global::System.String value);
        partial void OnPostalCodeChanged();
    
        /// <summary>
        /// There are no comments for City in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String City
        {
            get
            {
                return _City;
            }
            set
            {
                OnCityChanging(value);
                ReportPropertyChanging("City");
                _City = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("City");
                OnCityChanged();
            }
        }
        private global::System.String _City;
        partial void OnCityChanging(global::System.String value);
        partial void OnCityChanged();
    
        /// <summary>
        /// There are no comments for Country in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Country
        {
            get
            {
                return _Country;
            }
            set
            {
                OnCountryChanging(value);
                ReportPropertyChanging("Country");
                _Country = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Country");
                OnCountryChanged();
            }
        }
        private global::System.String _Country;
        partial void OnCountryChanging(global::System.String value);
        partial void OnCountryChanged();
    
        /// <summary>
        /// There are no comments for ContactNumber in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ContactNumber
        {
            get
            {
                return _ContactNumber;
            }
            set
            {
                OnContactNumberChanging(value);
                ReportPropertyChanging("ContactNumber");
                // ContactNumber is text, so any ordering on it is textual: "100" sorts before "20"
                // because the comparison stops at the first differing character, '1' against '2'.
                _ContactNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ContactNumber");
                OnContactNumberChanged();
            }
        }
        private global::System.String _ContactNumber;
        partial void OnContactNumberChanging(global::System.String value);
        partial void OnContactNumberChanged();
    
        /// <summary>
        /// There are no comments for ImageContact in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] ImageContact
        {
            get
            {
                // Byte arrays are the one type in CONTACT whose getter passes through
                // StructuralObject.GetValidValue instead of returning the field directly.
                // CAMERA.Snapshot follows the same pattern.
                return StructuralObject.GetValidValue(_ImageContact);
            }
            set
            {
                OnImageContactChanging(value);
                ReportPropertyChanging("ImageContact");
                // With isNullable true, the byte array overload accepts null as well as an array
                // of any length. The array is not inspected for content or size.
                _ImageContact = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ImageContact");
                OnImageContactChanged();
            }
        }
        private global::System.Byte[] _ImageContact;
        partial void OnImageContactChanging(global::System.Byte[] value);
        partial void OnImageContactChanged();
    
        /// <summary>
        /// There are no comments for DateLastEdition in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DateLastEdition
        {
            get
            {
                return _DateLastEdition;
            }
            set
            {
                OnDateLastEditionChanging(value);
                ReportPropertyChanging("DateLastEdition");
                // Nullable<DateTime> carries its own null, so this overload needs no isNullable
                // flag. Assigning null clears the value, and the entity then reports a null
                // DateLastEdition.
                _DateLastEdition = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateLastEdition");
                OnDateLastEditionChanged();
            }
        }
        /// <summary>
        /// A new CONTACT starts with this field null, unlike the non-nullable DateTime properties
        /// elsewhere in the file, which start at default(DateTime).
        /// </summary>
        private Nullable<global::System.DateTime> _DateLastEdition;
        partial void OnDateLastEditionChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnDateLastEditionChanged();

        #endregion

    }
    
    /// <summary>
    /// There are no comments for DatabaseModel.CLIENT in the schema.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="CLIENT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CLIENT : CONTACT
    {
    }
    
    /// <summary>
    /// There are no comments for DatabaseModel.DEVICE in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="DEVICE")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DEVICE : EntityObject
    {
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
                // The != test on Guid compares all 16 bytes by value, so two separately created
                // Guid instances with identical contents count as equal and skip the update.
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
                // InstallationId is the foreign key of FK_DEVICE_INSTALLATION, declared with
                // IsForeignKey true and multiplicity One on the INSTALLATION side. Every DEVICE
                // must therefore reference an installation, and this value is what ties the row to
                // it.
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
                // Type is a non-nullable Byte limited to 0–255. This class gives the values no
                // meaning and applies no range check beyond what the byte type itself allows.
                _Type = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private global::System.Byte _Type;
        partial void OnTypeChanging(global::System.Byte value);
        partial void OnTypeChanged();
    
        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                // Name is optional (IsNullable=true); a DEVICE may be saved with no name at all.
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// There are no comments for AddressInova in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AddressInova
        {
            get
            {
                return _AddressInova;
            }
            set
            {
                OnAddressInovaChanging(value);
                ReportPropertyChanging("AddressInova");
                // AddressInova is kept as an opaque string under its own name. Nothing here parses
                // or validates it.
                _AddressInova = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AddressInova");
                OnAddressInovaChanged();
            }
        }
        private global::System.String _AddressInova;
        partial void OnAddressInovaChanging(global::System.String value);
        partial void OnAddressInovaChanged();
    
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
        /// There are no comments for SerialNumber in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                OnSerialNumberChanging(value);
                ReportPropertyChanging("SerialNumber");
                // SerialNumber carries no key or uniqueness marker; only Id has
                // EntityKeyProperty=true. As far as this class is concerned, two devices may share
                // a serial number.
                _SerialNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SerialNumber");
                OnSerialNumberChanged();
            }
        }
        private global::System.String _SerialNumber;
        partial void OnSerialNumberChanging(global::System.String value);
        partial void OnSerialNumberChanged();
    
        /// <summary>
        /// There are no comments for SoftVersion in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SoftVersion
        {
            get
            {
                return _SoftVersion;
            }
            set
            {
                OnSoftVersionChanging(value);
                ReportPropertyChanging("SoftVersion");
                // Versions are stored as text, so string comparison orders them lexically: "10.2"
                // sorts before "9.1" because '1' is less than '9'. Parse the value before
                // comparing versions numerically.
                _SoftVersion = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SoftVersion");
                OnSoftVersionChanged();
            }
        }
        private global::System.String _SoftVersion;
        partial void OnSoftVersionChanging(global::System.String value);
        partial void OnSoftVersionChanged();
    
        /// <summary>
        /// There are no comments for StackRadioVersion in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String StackRadioVersion
        {
            get
            {
                return _StackRadioVersion;
            }
            set
            {
                OnStackRadioVersionChanging(value);
                ReportPropertyChanging("StackRadioVersion");
                // Same textual storage as SoftVersion: assigning an identical string still goes
                // through the full change-reporting sequence.
                _StackRadioVersion = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("StackRadioVersion");
                OnStackRadioVersionChanged();
            }
        }
        private global::System.String _StackRadioVersion;
        partial void OnStackRadioVersionChanging(global::System.String value);
        partial void OnStackRadioVersionChanged();
    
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
                // DateLastLogin is a non-nullable DateTime, so a new DEVICE holds
                // default(DateTime), which is DateTime.MinValue, until a value is assigned.
                _DateLastLogin = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateLastLogin");
                OnDateLastLoginChanged();
            }
        }
        private global::System.DateTime _DateLastLogin;
        partial void OnDateLastLoginChanging(global::System.DateTime value);
        partial void OnDateLastLoginChanged();
    
        /// <summary>
        /// There are no comments for DateGarantee in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DateGarantee
        {
            get
            {
                return _DateGarantee;
            }
            set
            {
                OnDateGaranteeChanging(value);
                ReportPropertyChanging("DateGarantee");
                // DateGarantee may be null, while GaranteeDeclared below is a required boolean.
                // This class does not tie the two values together.
                _DateGarantee = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateGarantee");
                OnDateGaranteeChanged();
            }
        }
        private Nullable<global::System.DateTime> _DateGarantee;
        partial void OnDateGaranteeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnDateGaranteeChanged();
    
        /// <summary>
        /// There are no comments for GaranteeDeclared in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean GaranteeDeclared
        {
            get
            {
                return _GaranteeDeclared;
            }
            set
            {
                OnGaranteeDeclaredChanging(value);
                ReportPropertyChanging("GaranteeDeclared");
                // A non-nullable Boolean starts as false on a new DEVICE and is saved as false
                // unless set otherwise.
                _GaranteeDeclared = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GaranteeDeclared");
                OnGaranteeDeclaredChanged();
            }
        }
        private global::System.Boolean _GaranteeDeclared;
        partial void OnGaranteeDeclaredChanging(global::System.Boolean value);
        partial void OnGaranteeDeclaredChanged();
    
        /// <summary>
        /// There are no comments for RefCom in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RefCom
        {
            get
            {
                return _RefCom;
            }
            set
            {
                OnRefComChanging(value);
                ReportPropertyChanging("RefCom");
                // RefCom and RefCode are independent nullable strings. Either can be null without
                // affecting the other.
                _RefCom = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RefCom");
                OnRefComChanged();
            }
        }
        private global::System.String _RefCom;
        partial void OnRefComChanging(global::System.String value);
        partial void OnRefComChanged();
    
        /// <summary>
        /// There are no comments for RefCode in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RefCode
        {
            get
            {
                return _RefCode;
            }
            set
            {
                OnRefCodeChanging(value);
                ReportPropertyChanging("RefCode");
                // Like every string setter here, this one passes isNullable true, so null and
                // empty are both accepted and stay distinct values.
                _RefCode = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RefCode");
                OnRefCodeChanged();
            }
        }
        private global::System.String _RefCode;
        partial void OnRefCodeChanging(global::System.String value);
        partial void OnRefCodeChanged();

        #endregion

    }
    
    /// <summary>
    /// There are no comments for DatabaseModel.CAMERA in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="CAMERA")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CAMERA : EntityObject
    {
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
                // Same key guard as the other Id setters: a CAMERA key can be reassigned to its
                // current value without a change being reported.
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
                // InstallationId is the foreign key of FK_CAMERA_INSTALLATION. Multiplicity One on
                // the installation side means every camera belongs to exactly one installation.
                _InstallationId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InstallationId");
                OnInstallationIdChanged();
            }
        }
        private global::System.Guid _InstallationId;
        partial void OnInstallationIdChanging(global::System.Guid value);
        partial void OnInstallationIdChanged();
    
        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// There are no comments for Login in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Login
        {
            get
            {
                return _Login;
            }
            set
            {
                OnLoginChanging(value);
                ReportPropertyChanging("Login");
                // Login and Password are plain nullable string properties, set, tracked and
                // serialized through DataMember exactly like the other camera strings.
                _Login = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Login");
                OnLoginChanged();
            }
        }
        private global::System.String _Login;
        partial void OnLoginChanging(global::System.String value);
        partial void OnLoginChanged();
    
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
    
        /// <summary>
        /// There are no comments for Manufacturer in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Manufacturer
        {
            get
            {
                return _Manufacturer;
            }
            set
            {
                OnManufacturerChanging(value);
                ReportPropertyChanging("Manufacturer");
                _Manufacturer = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Manufacturer");
                OnManufacturerChanged();
            }
        }
        private global::System.String _Manufacturer;
        partial void OnManufacturerChanging(global::System.String value);
        partial void OnManufacturerChanged();
    
        /// <summary>
        /// There are no comments for Reference in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Reference
        {
            get
            {
                return _Reference;
            }
            set
            {
                OnReferenceChanging(value);
                ReportPropertyChanging("Reference");
                _Reference = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Reference");
                OnReferenceChanged();
            }
        }
        private global::System.String _Reference;
        partial void OnReferenceChanging(global::System.String value);
        partial void OnReferenceChanged();
    
        /// <summary>
        /// There are no comments for Uuid in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Uuid
        {
            get
            {
                return _Uuid;
            }
            set
            {
                OnUuidChanging(value);
                ReportPropertyChanging("Uuid");
                // Uuid is a String, unlike the Guid key, so no format is enforced on it. This
                // class links it to Id in no way.
                _Uuid = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Uuid");
                OnUuidChanged();
            }
        }
        private global::System.String _Uuid;
        partial void OnUuidChanging(global::System.String value);
        partial void OnUuidChanged();
    
        /// <summary>
        /// There are no comments for IpAddress in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String IpAddress
        {
            get
            {
                return _IpAddress;
            }
            set
            {
                OnIpAddressChanging(value);
                ReportPropertyChanging("IpAddress");
                // IpAddress is stored as text and is not parsed, so an address in any notation, or
                // an invalid one, is accepted unchanged.
                _IpAddress = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("IpAddress");
                OnIpAddressChanged();
            }
        }
        private global::System.String _IpAddress;
        partial void OnIpAddressChanging(global::System.String value);
        partial void OnIpAddressChanged();
    
        /// <summary>
        /// There are no comments for RemotePort in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 RemotePort
        {
            get
            {
                return _RemotePort;
            }
            set
            {
                OnRemotePortChanging(value);
                ReportPropertyChanging("RemotePort");
                // RemotePort is an Int32 with no range check. Any integer, including negatives or
                // values above the 65535 TCP/UDP limit, is stored as assigned.
                _RemotePort = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RemotePort");
                OnRemotePortChanged();
            }
        }
        private global::System.Int32 _RemotePort;
        partial void OnRemotePortChanging(global::System.Int32 value);
        partial void OnRemotePortChanged();
    
        /// <summary>
        /// There are no comments for StillImageUrl in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String StillImageUrl
        {
            get
            {
                return _StillImageUrl;
            }
            set
            {
                OnStillImageUrlChanging(value);
                ReportPropertyChanging("StillImageUrl");
                // The still-image, high-definition and low-definition streams each pair a nullable
                // URL string with a required Byte type. The URL may be null while its type byte
                // still holds a value.
                _StillImageUrl = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("StillImageUrl");
                OnStillImageUrlChanged();
            }
        }
        private global::System.String _StillImageUrl;
        partial void OnStillImageUrlChanging(global::System.String value);
        partial void OnStillImageUrlChanged();
    
        /// <summary>
        /// There are no comments for StillImageStreamingType in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte StillImageStreamingType
        {
            get
            {
                return _StillImageStreamingType;
            }
            set
            {
                OnStillImageStreamingTypeChanging(value);
                ReportPropertyChanging("StillImageStreamingType");
                // Non-nullable Byte: a new CAMERA starts with 0 here until a stream type is
                // assigned.
                _StillImageStreamingType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StillImageStreamingType");
                OnStillImageStreamingTypeChanged();
            }
        }
        private global::System.Byte _StillImageStreamingType;
        partial void OnStillImageStreamingTypeChanging(global::System.Byte value);
        partial void OnStillImageStreamingTypeChanged();
    
        /// <summary>
        /// There are no comments for HighDefinitionStreamingUrl in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HighDefinitionStreamingUrl
        {
            get
            {
                return _HighDefinitionStreamingUrl;
            }
            set
            {
                OnHighDefinitionStreamingUrlChanging(value);
                ReportPropertyChanging("HighDefinitionStreamingUrl");
                _HighDefinitionStreamingUrl = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("HighDefinitionStreamingUrl");
                OnHighDefinitionStreamingUrlChanged();
            }
        }
        private global::System.String _HighDefinitionStreamingUrl;
        partial void OnHighDefinitionStreamingUrlChanging(global::System.String value);
        partial void OnHighDefinitionStreamingUrlChanged();
    
        /// <summary>
        /// There are no comments for HighDefinitionStreamingType in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte HighDefinitionStreamingType
        {
            get
            {
                return _HighDefinitionStreamingType;
            }
            set
            {
                OnHighDefinitionStreamingTypeChanging(value);
                ReportPropertyChanging("HighDefinitionStreamingType");
                // As with the still-image pair, the high-definition type byte is stored
                // independently of its URL, and the setter does not check that the two are
                // consistent.
                _HighDefinitionStreamingType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HighDefinitionStreamingType");
                OnHighDefinitionStreamingTypeChanged();
            }
        }
        private global::System.Byte _HighDefinitionStreamingType;
        partial void OnHighDefinitionStreamingTypeChanging(global::System.Byte value);
        partial void OnHighDefinitionStreamingTypeChanged();
    
        /// <summary>
        /// There are no comments for LowDefinitionStreamingUrl in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LowDefinitionStreamingUrl
        {
            get
            {
                return _LowDefinitionStreamingUrl;
            }
            set
            {
                OnLowDefinitionStreamingUrlChanging(value);
                ReportPropertyChanging("LowDefinitionStreamingUrl");
                _LowDefinitionStreamingUrl = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LowDefinitionStreamingUrl");
                OnLowDefinitionStreamingUrlChanged();
            }
        }
        private global::System.String _LowDefinitionStreamingUrl;
        partial void OnLowDefinitionStreamingUrlChanging(global::System.String value);
        partial void OnLowDefinitionStreamingUrlChanged();
    
        /// <summary>
        /// There are no comments for LowDefinitionStreamingType in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte LowDefinitionStreamingType
        {
            get
            {
                return _LowDefinitionStreamingType;
            }
            set
            {
                OnLowDefinitionStreamingTypeChanging(value);
                ReportPropertyChanging("LowDefinitionStreamingType");
                // The low-definition type byte follows the same rules: 0–255, required, no
                // equality guard.
                _LowDefinitionStreamingType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LowDefinitionStreamingType");
                OnLowDefinitionStreamingTypeChanged();
            }
        }
        private global::System.Byte _LowDefinitionStreamingType;
        partial void OnLowDefinitionStreamingTypeChanging(global::System.Byte value);
        partial void OnLowDefinitionStreamingTypeChanged();
    
        /// <summary>
        /// There are no comments for Snapshot in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] Snapshot
        {
            get
            {
                // Snapshot's getter goes through StructuralObject.GetValidValue, the same handling
                // CONTACT.ImageContact gives its byte array.
                return StructuralObject.GetValidValue(_Snapshot);
            }
            set
            {
                OnSnapshotChanging(value);
                ReportPropertyChanging("Snapshot");
                // Null is allowed (isNullable true), so clearing Snapshot means assigning null.
                _Snapshot = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Snapshot");
                OnSnapshotChanged();
            }
        }
        private global::System.Byte[] _Snapshot;
        partial void OnSnapshotChanging(global::System.Byte[] value);
        partial void OnSnapshotChanged();
    
        /// <summary>
        /// There are no comments for ImageSettings in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ImageSettings
        {
            get
            {
                return _ImageSettings;
            }
            set
            {
                OnImageSettingsChanging(value);
                ReportPropertyChanging("ImageSettings");
                // ImageSettings is a single nullable string. Any structure inside it is neither
                // parsed nor checked by this class.
                _ImageSettings = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ImageSettings");
                OnImageSettingsChanged();
            }
        }
        private global::System.String _ImageSettings;
        partial void OnImageSettingsChanging(global::System.String value);
        partial void OnImageSettingsChanged();

        #endregion

    }
    
    /// <summary>
    /// There are no comments for DatabaseModel.HISTORY in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="HISTORY")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class HISTORY : EntityObject
    {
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
                // The HISTORY key follows the same guard: an unchanged Id is ignored rather than
                // reported.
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
                // InstallationId is the foreign key of FK_HISTORY_INSTALLATION, so each history
                // entry refers to exactly one installation.
                _InstallationId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InstallationId");
                OnInstallationIdChanged();
            }
        }
        private global::System.Guid _InstallationId;
        partial void OnInstallationIdChanging(global::System.Guid value);
        partial void OnInstallationIdChanged();
    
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
                // Type and AccessType are two separate required bytes, each 0–255. A history entry
                // always carries both, with 0 as the starting value.
                _Type = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private global::System.Byte _Type;
        partial void OnTypeChanging(global::System.Byte value);
        partial void OnTypeChanged();
    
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
        /// There are no comments for Date in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
                // Entity Framework materializes DateTime values with DateTimeKind.Unspecified, so
                // a UTC or local Kind set before saving is not kept when the entry is read back.
                _Date = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Date");
                OnDateChanged();
            }
        }
        private global::System.DateTime _Date;
        partial void OnDateChanging(global::System.DateTime value);
        partial void OnDateChanged();

        #endregion

    }
    
    /// <summary>
    /// There are no comments for DatabaseModel.COMMANDCHANNEL in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="COMMANDCHANNEL")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class COMMANDCHANNEL : EntityObject
    {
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
                // Key guard again: a COMMANDCHANNEL can have its current Id reassigned with no
                // effect.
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
                // InstallationId is the foreign key of FK_COMMANDCHANNEL_INSTALLATION, with
                // multiplicity One on the installation side.
                _InstallationId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InstallationId");
                OnInstallationIdChanged();
            }
        }
        private global::System.Guid _InstallationId;
        partial void OnInstallationIdChanging(global::System.Guid value);
        partial void OnInstallationIdChanged();
    
        /// <summary>
        /// There are no comments for TypeCommandDevice in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte TypeCommandDevice
        {
            get
            {
                return _TypeCommandDevice;
            }
            set
            {
                OnTypeCommandDeviceChanging(value);
                ReportPropertyChanging("TypeCommandDevice");
                // TypeCommandDevice and TypeCommandChannel are independent required bytes. Nothing
                // here constrains one by the other.
                _TypeCommandDevice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TypeCommandDevice");
                OnTypeCommandDeviceChanged();
            }
        }
        private global::System.Byte _TypeCommandDevice;
        partial void OnTypeCommandDeviceChanging(global::System.Byte value);
        partial void OnTypeCommandDeviceChanged();
    
        /// <summary>
        /// There are no comments for TypeCommandChannel in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte TypeCommandChannel
        {
            get
            {
                return _TypeCommandChannel;
            }
            set
            {
                OnTypeCommandChannelChanging(value);
                ReportPropertyChanging("TypeCommandChannel");
                _TypeCommandChannel = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TypeCommandChannel");
                OnTypeCommandChannelChanged();
            }
        }
        private global::System.Byte _TypeCommandChannel;
        partial void OnTypeCommandChannelChanging(global::System.Byte value);
        partial void OnTypeCommandChannelChanged();
    
        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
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
                // A non-nullable DateTime with no guard: setting the same instant again still
                // reports a change.
                _DateLastLogin = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateLastLogin");
                OnDateLastLoginChanged();
            }
        }
        private global::System.DateTime _DateLastLogin;
        partial void OnDateLastLoginChanging(global::System.DateTime value);
        partial void OnDateLastLoginChanged();

        #endregion

    }
    
    /// <summary>
    /// There are no comments for DatabaseModel.COMMANDDEVICE in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="COMMANDDEVICE")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class COMMANDDEVICE : EntityObject
    {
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
                // COMMANDDEVICE uses the same Id guard as every other entity in this file.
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
        /// There are no comments for CommandChannelId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CommandChannelId
        {
            get
            {
                return _CommandChannelId;
            }
            set
            {
                OnCommandChannelIdChanging(value);
                ReportPropertyChanging("CommandChannelId");
                // CommandChannelId is a required Guid. None of the relationship attributes at the
                // head of this file names COMMANDDEVICE, so in this file it is a plain scalar
                // value.
                _CommandChannelId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CommandChannelId");
                OnCommandChannelIdChanged();
            }
        }
        private global::System.Guid _CommandChannelId;
        partial void OnCommandChannelIdChanging(global::System.Guid value);
        partial void OnCommandChannelIdChanged();
    
        /// <summary>
        /// There are no comments for TypeCommandGroup in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte TypeCommandGroup
        {
            get
            {
                return _TypeCommandGroup;
            }
            set
            {
                OnTypeCommandGroupChanging(value);
                ReportPropertyChanging("TypeCommandGroup");
                // TypeCommandGroup is a required byte in the range 0–255, starting at 0.
                _TypeCommandGroup = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TypeCommandGroup");
                OnTypeCommandGroupChanged();
            }
        }
        private global::System.Byte _TypeCommandGroup;
        partial void OnTypeCommandGroupChanging(global::System.Byte value);
        partial void OnTypeCommandGroupChanged();
    
        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                // Name is optional here as on the other entities, so a COMMANDDEVICE can exist
                // with a null name.
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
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

    }
    
    /// <summary>
    /// There are no comments for DatabaseModel.GROUPDEVICE in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="DatabaseModel", Name="GROUPDEVICE")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class GROUPDEVICE : EntityObject
    {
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
                // Key guard for GROUPDEVICE: an identical Id assignment is skipped.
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
                // DeviceId is a required Guid, assigned and tracked like any other scalar through
                // this setter.
                _DeviceId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DeviceId");
                OnDeviceIdChanged();
            }
        }
        private global::System.Guid _DeviceId;
        partial void OnDeviceIdChanging(global::System.Guid value);
        partial void OnDeviceIdChanged();
    
        /// <summary>
        /// There are no comments for Rank in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte Rank
        {
            get
            {
                return _Rank;
            }
            set
            {
                OnRankChanging(value);
                ReportPropertyChanging("Rank");
                // Rank is a Byte, so an int has to be cast before assignment, and an unchecked
                // cast wraps: (byte)300 stores 44, because 300 − 256 = 44.
                _Rank = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Rank");
                OnRankChanged();
            }
        }
        private global::System.Byte _Rank;
        partial void OnRankChanging(global::System.Byte value);
        partial void OnRankChanged();
    
        /// <summary>
        /// There are no comments for DisplayName in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                OnDisplayNameChanging(value);
                ReportPropertyChanging("DisplayName");
                // DisplayName and Description are independent nullable strings. Either can be set
                // without the other.
                _DisplayName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DisplayName");
                OnDisplayNameChanged();
            }
        }
        private global::System.String _DisplayName;
        partial void OnDisplayNameChanging(global::System.String value);
        partial void OnDisplayNameChanged();
    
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
                // The last setter in the file follows the same five-step sequence as all the
                // others: Changing hook, report, store, report, Changed hook.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        /// <summary>
        /// The Changed hook for Description is a bodiless partial declaration like the rest. It
        /// only takes effect if another part of GROUPDEVICE implements it.
        /// </summary>
        partial void OnDescriptionChanged();

        #endregion

    }
}
