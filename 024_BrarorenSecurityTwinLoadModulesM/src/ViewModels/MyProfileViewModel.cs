/*
 * Backs an editable profile form for a single installer record. On navigation it loads the first
 * installer returned by the installer service into bindable fields, or blank defaults when there
 * is none, and snapshots them so a later cancel can restore them. Each field setter raises change
 * notifications and, once loading has finished, marks the form as edited and publishes a
 * state-changed event. Apply and Cancel arrive as user-action events through the event aggregator,
 * and Apply decides from the field contents whether to add, update or remove the stored installer.
 * Leaving the view or closing the application with unsaved edits asks through the dialog service
 * whether to save first, and the password is kept encrypted and shown decrypted or masked
 * depending on an application setting.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Encryption;
using Braroren.Security.TwinLoad.Helpers.Image;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.MyProfile.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using System.Windows.Media.Imaging;

namespace Braroren.Security.TwinLoad.Modules.MyProfile.ViewModels
{
    /// <summary>
    /// Implements IEditableObject with a second set of fields: BeginEdit and EndEdit copy the live
    /// values into them, and CancelEdit writes them back through the property setters so the view
    /// is notified.
    /// </summary>
    public class MyProfileViewModel : ValidatedBrarorenViewModelBase, IEditableObject
    {
        #region Members
        /// <summary>
        /// Each constant is returned unchanged by a matching MaxLength property further down, so
        /// views can read the limits as instance properties.
        /// </summary>
        private const int COMPANY_MAX_LENGTH = 100;
        private const int LAST_NAME_MAX_LENGTH = 100;
        private const int FIRST_NAME_MAX_LENGTH = 100;
        private const int PHONE_MAX_LENGTH = 50;
        private const int EMAIL_MAX_LENGTH = 100;
        private const int ADDRESS_MAX_LENGTH = 200;
        private const int BRALARA_SYSTEM_NUMBER_MAX_LENGTH = 50;
        private const int PASSWORD_MAX_LENGTH = 100;
        private const int ADDRESS_COMPLEMENT_MAX_LENGTH = 200;
        private const int CITY_MAX_LENGTH = 100;
        private const int COUNTRY_MAX_LENGTH = 100;
        private const int FAX_MAX_LENGTH = 50;
        private const int MOBILE_PHONE_MAX_LENGTH = 50;
        private const int POSTAL_CODE_MAX_LENGTH = 10;
        private const int CONTACTNUMBER_MAX_LENGTH = 10;

        /// <summary>
        /// One helper instance serves both directions: Encrypt when a new password is accepted in
        /// OnPasswordClosed, Decrypt whenever the Password setter builds the displayed text.
        /// </summary>
        private readonly EncryptionHelper m_EncryptionHelper = new EncryptionHelper();
        /// <summary>
        /// False while OnNavigatedTo loads data, so the setters' calls to ValueHasChanged do not
        /// count freshly loaded values as user edits.
        /// </summary>
        private bool m_IsInitialized;

        private string m_ContactNumber;
        private string m_FirstName;
        private string m_LastName;
        private string m_Company;
        private string m_MobilePhone;
        private string m_EMail;
        private string m_Country;
        private string m_City;
        private string m_PostalCode;
        private string m_AddressComplement;
        private string m_Address;
        private string m_BralaraSystemNumber;
        private string m_Password;
        /// <summary>
        /// Text shown for the password: the decrypted value or a run of asterisks of the same
        /// length, while m_Password keeps the encrypted form.
        /// </summary>
        private string m_PasswordString;
        /// <summary>
        /// Null until ShowPassword first reads the application setting; the parsed result is then
        /// cached for the lifetime of this instance.
        /// </summary>
        private bool? m_ShowPassword;
        private string m_Fax;
        private string m_Phone;
        private bool m_IsMisterCivility;
        private bool m_IsMadamCivility;
        private byte[] m_ImageDisplaySource;
        /// <summary>
        /// Decoded bitmap cached from m_ImageDisplaySource; the ImageDisplaySource setter resets it
        /// whenever the bytes change.
        /// </summary>
        private BitmapImage m_ImageDisplayConverted;
        private DelegateCommand m_AddImageCommand;
        private DelegateCommand m_DeleteImageCommand;
        private DelegateCommand m_PasswordCommand;

        private readonly IInstallerService m_InstallerService;
        private readonly IImportMyProfilePictureService m_ImportMyProfilePictureService;
        private InstallerBo m_SelectedInstaller;
        /// <summary>
        /// Set by ValueHasChanged after initialization and cleared by BeginEdit, EndEdit and
        /// CancelEdit; the navigation and close prompts are shown only while it is true.
        /// </summary>
        private bool m_IsEdited;
        /// <summary>
        /// Navigation continuation held while the save prompt opened by ConfirmNavigationRequest is
        /// pending; OnContinueNavigationCallBack invokes it once the user answers.
        /// </summary>
        private Action<bool> m_ContinuationCallback;
        /// <summary>
        /// Guards ConfirmNavigationRequest against re-entry while a save prompt from an earlier
        /// request is still open.
        /// </summary>
        private bool m_IsNavigationInProgress;
        /// <summary>
        /// Token from the UserActionEvent subscription made in OnNavigatedTo, which Cleanup uses to
        /// unsubscribe.
        /// </summary>
        private SubscriptionToken m_OnUserActionEventToken;

        /// <summary>
        /// Snapshot taken by BeginEdit or EndEdit and restored by CancelEdit; the image snapshot
        /// holds the same array reference as the live field, not a copy of its bytes.
        /// </summary>
        private string m_ContactNumberCopy;
        private string m_FirstNameCopy;
        private string m_LastNameCopy;
        private string m_CompanyCopy;
        private string m_MobilePhoneCopy;
        private string m_EMailCopy;
        private string m_CountryCopy;
        private string m_CityCopy;
        private string m_PostalCodeCopy;
        private string m_AddressComplementCopy;
        private string m_AddressCopy;
        private string m_BralaraSystemNumberCopy;
        private string m_PasswordCopy;
        private string m_FaxCopy;
        private string m_PhoneCopy;
        private bool m_IsMisterCivilityCopy;
        private bool m_IsMadamCivilityCopy;
        private byte[] m_ImageDisplaySourceCopy;
        /// <summary>
        /// True when a field changed while an installer was selected; UpdateInstaller calls the
        /// service only when it is set, and SelectedInstallerChanged clears it after reloading the
        /// fields.
        /// </summary>
        private bool m_SelectedInstallerEdited;
        /// <summary>
        /// Dialog view model created by DefinePassword and read back by OnPasswordClosed when the
        /// dialog closes.
        /// </summary>
        private PasswordViewModel m_PasswordViewModel;
        #endregion

        #region Properties
        /// <summary>
        /// The installer being edited; null means no stored installer exists, and a save will then
        /// add a new one.
        /// </summary>
        public InstallerBo SelectedInstaller
        {
            get
            {
                return m_SelectedInstaller;
            }
            set
            {
                // The Equals check guards the reload, so assigning the same installer again does
                // not overwrite pending edits through SelectedInstallerChanged.
                if (!Equals(value, m_SelectedInstaller))
                {
                    m_SelectedInstaller = value;
                    RaisePropertyChanged(() => SelectedInstaller);
                    // Copies the new installer's values into the fields, or blank defaults when
                    // null, then clears the pending-update flag.
                    SelectedInstallerChanged();
                }
            }
        }

        public string ContactNumber
        {
            get
            {
                return m_ContactNumber;
            }
            set
            {
                // Every text setter below follows this pattern: store, notify, then
                // ValueHasChanged, which counts the change as an edit only once m_IsInitialized is
                // true.
                if (value != m_ContactNumber)
                {
                    m_ContactNumber = value;
                    RaisePropertyChanged(() => ContactNumber);
                    ValueHasChanged();
                }
            }
        }

        public bool IsMisterCivility
        {
            get
            {
                return m_IsMisterCivility;
            }
            set
            {
                if (!value.Equals(m_IsMisterCivility))
                {
                    m_IsMisterCivility = value;
                    RaisePropertyChanged(() => IsMisterCivility);
                    ValueHasChanged();
                }
            }
        }

        public bool IsMadamCivility
        {
            get
            {
                return m_IsMadamCivility;
            }
            set
            {
                // The two civility flags are independent properties, and nothing here forces
                // exactly one of them to be true; GetContactCivility resolves them with Madam
                // taking precedence.
                if (!value.Equals(m_IsMadamCivility))
                {
                    m_IsMadamCivility = value;
                    RaisePropertyChanged(() => IsMadamCivility);
                    ValueHasChanged();
                }
            }
        }

        public string FirstName
        {
            get
            {
                return m_FirstName;
            }
            set
            {
                if (value != m_FirstName)
                {
                    m_FirstName = value;
                    RaisePropertyChanged(() => FirstName);
                    ValueHasChanged();
                }
            }
        }

        public string LastName
        {
            get
            {
                return m_LastName;
            }
            set
            {
                if (value != m_LastName)
                {
                    m_LastName = value;
                    RaisePropertyChanged(() => LastName);
                    ValueHasChanged();
                }
            }
        }

        public string Company
        {
            get
            {
                return m_Company;
            }
            set
            {
                if (value != m_Company)
                {
                    m_Company = value;
                    RaisePropertyChanged(() => Company);
                    ValueHasChanged();
                }
            }
        }

        public string MobilePhone
        {
            get
            {
                return m_MobilePhone;
            }
            set
            {
                if (value != m_MobilePhone)
                {
                    m_MobilePhone = value;
                    RaisePropertyChanged(() => MobilePhone);
                    ValueHasChanged();
                }
            }
        }

        public string Phone
        {
            get
            {
                return m_Phone;
            }
            set
            {
                if (value != m_Phone)
                {
                    m_Phone = value;
                    RaisePropertyChanged(() => Phone);
                    ValueHasChanged();
                }
            }
        }

        public string Fax
        {
            get
            {
                return m_Fax;
            }
            set
            {
                if (value != m_Fax)
                {
                    m_Fax = value;
                    RaisePropertyChanged(() => Fax);
                    ValueHasChanged();
                }
            }
        }

        public string Address
        {
            get
            {
                return m_Address;
            }
            set
            {
                if (value != m_Address)
                {
                    m_Address = value;
                    RaisePropertyChanged(() => Address);
                    ValueHasChanged();
                }
            }
        }

        public string BralaraSystemNumber
        {
            get
            {
                return m_BralaraSystemNumber;
            }
            set
            {
                if (value != m_BralaraSystemNumber)
                {
                    m_BralaraSystemNumber = value;
                    RaisePropertyChanged(() => BralaraSystemNumber);
                    ValueHasChanged();
                }
            }
        }

        /// <summary>
        /// Holds the encrypted password as stored on the installer; the readable or masked form is
        /// exposed through PasswordString.
        /// </summary>
        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                if (value != m_Password)
                {
                    m_Password = value;
                    // PasswordString is rebuilt from the decrypted value: for a password that
                    // decrypts to "abc" it becomes "abc" when ShowPassword is true and "***"
                    // otherwise.
                    PasswordString = ShowPassword ? m_EncryptionHelper.Decrypt(m_Password) : new string('*', m_EncryptionHelper.Decrypt(m_Password).Length);
                    ValueHasChanged();
                }
            }
        }

        public string PasswordString
        {
            get
            {
                return m_PasswordString;
            }
            set
            {
                if (value != m_PasswordString)
                {
                    m_PasswordString = value;
                    RaisePropertyChanged(() => PasswordString);
                }
            }
        }

        public bool ShowPassword
        {
            get
            {
                if (!m_ShowPassword.HasValue)
                {
                    // Driven by the DisplayAfterSalesServiceModule app setting: a missing or empty
                    // value yields false, otherwise Convert.ToBoolean parses it, accepting true or
                    // false in any casing and throwing FormatException for other text.
                    var displayWindow = ConfigurationManager.AppSettings["DisplayAfterSalesServiceModule"];
                    m_ShowPassword = !string.IsNullOrEmpty(displayWindow) && Convert.ToBoolean(displayWindow);
                }
                return m_ShowPassword.Value;
            }
        }


        public string AddressComplement
        {
            get
            {
                return m_AddressComplement;
            }
            set
            {
                if (value != m_AddressComplement)
                {
                    m_AddressComplement = value;
                    RaisePropertyChanged(() => AddressComplement);
                    ValueHasChanged();
                }
            }
        }

        public string PostalCode
        {
            get
            {
                return m_PostalCode;
            }
            set
            {
                if (value != m_PostalCode)
                {
                    m_PostalCode = value;
                    RaisePropertyChanged(() => PostalCode);
                    ValueHasChanged();
                }
            }
        }

        public string City
        {
            get
            {
                return m_City;
            }
            set
            {
                if (value != m_City)
                {
                    m_City = value;
                    RaisePropertyChanged(() => City);
                    ValueHasChanged();
                }
            }
        }

        public string Country
        {
            get
            {
                return m_Country;
            }
            set
            {
                if (value != m_Country)
                {
                    m_Country = value;
                    RaisePropertyChanged(() => Country);
                    ValueHasChanged();
                }
            }
        }

        public string EMail
        {
            get
            {
                return m_EMail;
            }
            set
            {
                if (value != m_EMail)
                {
                    m_EMail = value;
                    RaisePropertyChanged(() => EMail);
                    ValueHasChanged();
                }
            }
        }
        #endregion

        #region picture

        public byte[] ImageDisplaySource
        {
            get
            {
                return m_ImageDisplaySource;
            }
            set
            {
                // Null and an empty array are treated alike and compared by content, so replacing
                // the bytes with an equal copy, or null with an empty array, counts as no change
                // and raises nothing.
                var oldValue = m_ImageDisplaySource ?? new byte[0];
                var newValue = value ?? new byte[0];
                if (!oldValue.SequenceEqual(newValue))
                {
                    m_ImageDisplaySource = value;
                    // Drops the cached bitmap so ImageDisplayConverted decodes the new bytes on
                    // its next read; the three notifications let the view refresh the raw bytes,
                    // the visibility flag and the bitmap.
                    m_ImageDisplayConverted = null;
                    RaisePropertyChanged(() => ImageDisplaySource);
                    RaisePropertyChanged(() => ImageMustDisplay);
                    RaisePropertyChanged(() => ImageDisplayConverted);
                    ValueHasChanged();
                }
            }
        }

        public bool ImageMustDisplay
        {
            get
            {
                // Only null hides the image, so an empty array still counts as an image here;
                // IsInstallerEmpty relies on this flag too.
                return ImageDisplaySource != null;
            }
        }

        public BitmapImage ImageDisplayConverted
        {
            get
            {
                // Decoded lazily on the first read after a change and cached until the
                // ImageDisplaySource setter clears it.
                return m_ImageDisplayConverted ?? (m_ImageDisplayConverted = BitmapImageHelper.FromByteArray(m_ImageDisplaySource));
            }
        }

        public DelegateCommand AddImageCommand
        {
            get
            {
                // Each command is created on first access and the same instance is returned
                // afterwards.
                return m_AddImageCommand ?? (m_AddImageCommand = new DelegateCommand(AddingImage));
            }
        }

        public DelegateCommand DeleteImageCommand
        {
            get
            {
                return m_DeleteImageCommand ?? (m_DeleteImageCommand = new DelegateCommand(DeletingImage));
            }
        }

        public DelegateCommand PasswordCommand
        {
            get
            {
                return m_PasswordCommand ?? (m_PasswordCommand = new DelegateCommand(DefinePassword));
            }
        }

        #endregion

        #region MaxLength
        public int CompanyMaxLength
        {
            get { return COMPANY_MAX_LENGTH; }
        }

        public int LastNameMaxLength
        {
            get { return LAST_NAME_MAX_LENGTH; }
        }

        public int FirstNameMaxLength
        {
            get { return FIRST_NAME_MAX_LENGTH; }
        }

        public int PhoneMaxLength
        {
            get { return PHONE_MAX_LENGTH; }
        }

        public int EmailMaxLength
        {
            get { return EMAIL_MAX_LENGTH; }
        }

        public int AddressMaxLength
        {
            get { return ADDRESS_MAX_LENGTH; }
        }

        public int BralaraSystemNumberMaxLength
        {
            get { return BRALARA_SYSTEM_NUMBER_MAX_LENGTH; }
        }

        public int PasswordMaxLength
        {
            get { return PASSWORD_MAX_LENGTH; }
        }

        public int AddressComplementMaxLength
        {
            get { return ADDRESS_COMPLEMENT_MAX_LENGTH; }
        }

        public int CityMaxLength
        {
            get { return CITY_MAX_LENGTH; }
        }

        public int CountryMaxLength
        {
            get { return COUNTRY_MAX_LENGTH; }
        }

        public int FaxMaxLength
        {
            get { return FAX_MAX_LENGTH; }
        }

        public int MobilePhoneMaxLength
        {
            get { return MOBILE_PHONE_MAX_LENGTH; }
        }

        public int PostalCodeMaxLength
        {
            get { return POSTAL_CODE_MAX_LENGTH; }
        }

        public int ContactNumberMaxLength
        {
            get { return CONTACTNUMBER_MAX_LENGTH; }
        }
        #endregion

        #region Services

        /// <summary>
        /// Checks each dependency in turn; a null one is logged and rejected with
        /// ArgumentNullException before the next one is stored.
        /// </summary>
        public MyProfileViewModel(IInstallerService installerService, IImportMyProfilePictureService importMyProfilePictureService)
        {
            if (installerService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'installerService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                throw new ArgumentNullException("installerService", message);
            }
            m_InstallerService = installerService;

            if (importMyProfilePictureService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'importMyProfilePictureService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                throw new ArgumentNullException("importMyProfilePictureService", message);
            }
            m_ImportMyProfilePictureService = importMyProfilePictureService;
        }
        #endregion

        #region Override
        /// <summary>
        /// Lets navigation proceed immediately when there are no edits; otherwise it defers the
        /// decision to a yes/no save prompt.
        /// </summary>
        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // A second request arriving while the prompt from the first is still open is ignored.
            if (!m_IsNavigationInProgress)
            {
                m_IsNavigationInProgress = true;
                m_ContinuationCallback = continuationCallback;
                // With unsaved edits the continuation is held until the user answers; without
                // edits navigation continues at once and the guard is released.
                if (m_IsEdited)
                {
                    // The prompt is shown only when IsValid holds after Validate has run.
                    Validate();
                    if (IsValid)
                    {
                        DialogService.ShowYesNo(ClientResources.InstallerNotSaved, ClientResources.WouldYouSaveInstallerMessage, OnContinueNavigationCallBack);
                    }
                }
                else
                {
                    if (continuationCallback != null)
                    {
                        continuationCallback(true);
                    }
                    m_IsNavigationInProgress = false;
                }
            }
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            // Loading runs with m_IsInitialized false, so database values pushed through the
            // setters are not marked as user edits.
            m_IsInitialized = false;
            // Selects the first stored installer when any exists, and SelectedInstaller's setter
            // then fills the fields from it.
            SetSelectedInstallerFromDatabase();
            if (SelectedInstaller == null)
            {
                // No stored installer was found, so the setter never ran; blank defaults are
                // filled in directly instead.
                GetInstallerValue();
            }
            // Takes the loaded values as the baseline for CancelEdit and clears the edited flag
            // before edits start counting.
            BeginEdit();
            m_IsInitialized = true;
            // Subscribed only after loading; Cleanup, reached from OnNavigatedFrom, removes this
            // subscription.
            m_OnUserActionEventToken = EventAggregator.GetEvent<UserActionEvent>().Subscribe(OnUserActionEvent);
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Publishes Guid.Empty on ConfigurationModeChangedEvent before the base handling and
            // unsubscribing.
            EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Publish(Guid.Empty);
            base.OnNavigatedFrom(navigationContext);
            Cleanup();
        }

        public override bool CanClose()
        {
            // With unsaved edits this returns false, holding the close, and hands the decision to
            // OnSaveBeforeExitCallback, which shuts the application down itself.
            if (m_IsEdited)
            {
                DialogService.ShowYesNo(ClientResources.InstallerNotSaved, ClientResources.WouldYouSaveInstallerMessage, OnSaveBeforeExitCallback);
            }
            return !m_IsEdited;
        }

        public override void Validate()
        {
            // Clears Error and announces the validation state through ValidationChangedEvent;
            // callers read IsValid straight after this.
            Error = string.Empty;
            EventAggregator.GetEvent<ValidationChangedEvent>().Publish(this);
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // The token is null if the view was never navigated to, and then there is nothing to
            // unsubscribe.
            if (m_OnUserActionEventToken != null)
            {
                EventAggregator.GetEvent<UserActionEvent>().Unsubscribe(m_OnUserActionEventToken);
            }
        }
        #endregion

        #region Private methods

        private bool IsInstallerEmpty()
        {
            // True when every text field is null or whitespace and no image is set; the civility
            // flags play no part, and Password is checked in its stored, encrypted form.
            return string.IsNullOrWhiteSpace(ContactNumber)
                && string.IsNullOrWhiteSpace(FirstName)
                && string.IsNullOrWhiteSpace(LastName)
                && string.IsNullOrWhiteSpace(Company)
                && string.IsNullOrWhiteSpace(MobilePhone)
                && string.IsNullOrWhiteSpace(Phone)
                && string.IsNullOrWhiteSpace(Fax)
                && string.IsNullOrWhiteSpace(Address)
                && string.IsNullOrWhiteSpace(BralaraSystemNumber)
                && string.IsNullOrWhiteSpace(Password)
                && string.IsNullOrWhiteSpace(AddressComplement)
                && string.IsNullOrWhiteSpace(PostalCode)
                && string.IsNullOrWhiteSpace(City)
                && string.IsNullOrWhiteSpace(Country)
                && string.IsNullOrWhiteSpace(EMail)
                && !ImageMustDisplay;
        }

        private void SetSelectedInstallerFromDatabase()
        {
            // Only the first installer returned is used; when the service returns null or an empty
            // sequence, SelectedInstaller keeps its current value.
            var installers = m_InstallerService.FindAll();
            if (installers != null && installers.Any())
            {
                SelectedInstaller = installers.First();
            }
        }

        private void SelectedInstallerChanged()
        {
            GetInstallerValue();
            // The fields now match the selected installer, so nothing is pending; this runs after
            // GetInstallerValue because the setters it calls may have set the flag.
            m_SelectedInstallerEdited = false;
        }

        private void ValueHasChanged()
        {
            // Ignored during loading; afterwards every changed field publishes
            // StateChangedEvent(true) and marks the form edited.
            if (m_IsInitialized)
            {
                EventAggregator.GetEvent<StateChangedEvent>().Publish(true);
                m_IsEdited = true;
                // With no installer selected, a save will add rather than update, so only the
                // general edited flag is set.
                if (SelectedInstaller != null)
                {
                    m_SelectedInstallerEdited = true;
                }
            }
        }

        private void OnUserActionEvent(UserAction action)
        {
            // Only Cancel and Apply are handled; any other action is ignored.
            switch (action)
            {
                case UserAction.Cancel:
                    CancelInstaller();
                    break;
                case UserAction.Apply:
                    Validate();
                    // Saving and the confirmation dialog happen only when validation passes;
                    // otherwise nothing is written.
                    if (IsValid)
                    {
                        SaveInstaller();
                        DialogService.ShowInformation(ClientResources.SaveDone, ClientResources.ModificationsCorrectlySaved, null);
                    }
                    break;
            }
        }

        private void CancelInstaller()
        {
            // Restores the snapshot values, then publishes StateChangedEvent(false) to report that
            // nothing is pending.
            CancelEdit();
            EventAggregator.GetEvent<StateChangedEvent>().Publish(false);
        }

        private void SaveInstaller()
        {
            // Four outcomes: an empty form with a selected installer removes it, an empty form
            // without one resets the fields to defaults, and a filled form updates the selected
            // installer or adds a new one.
            if (IsInstallerEmpty())
            {
                if (SelectedInstaller != null)
                {
                    RemoveInstaller();
                    // Setting null triggers SelectedInstallerChanged, which resets the fields to
                    // blank defaults.
                    SelectedInstaller = null;
                }
                else
                {
                    // Replaces whitespace-only values with empty strings, Mister civility and no
                    // image.
                    GetInstallerValue();
                }
            }
            else
            {
                if (SelectedInstaller != null)
                {
                    UpdateInstaller();
                }
                else
                {
                    AddNewInstaller();
                }
            }
            // EndEdit runs last so the snapshot holds the values after the save, including any
            // reloaded through SelectedInstallerChanged, and m_IsEdited is cleared even if those
            // setters set it again.
            EndEdit();
            EventAggregator.GetEvent<StateChangedEvent>().Publish(false);
        }

        private void UpdateInstaller()
        {
            // Skips the service call when no field has changed since the installer was loaded or
            // last reloaded.
            if (m_SelectedInstallerEdited)
            {
                // Builds a new business object under the existing Id from the current field
                // values, stamped with DateTime.Now.
                var installerUpdated = new InstallerBo(SelectedInstaller.Id,
                                                  Company,
                                                  LastName, FirstName,
                                                  Phone,
                                                  EMail,
                                                  Address,
                                                  ImageDisplaySource,
                                                  BralaraSystemNumber,
                                                  GetContactCivility(),
                                                  MobilePhone,
                                                  Fax,
                                                  AddressComplement,
                                                  PostalCode,
                                                  City,
                                                  Country,
                                                  ContactNumber,
                                                  Password,
                                                  DateTime.Now);
                m_InstallerService.Set(installerUpdated);
            }
        }

        private void RemoveInstaller()
        {
            // The removal is sent as a full object carrying the selected Id and the current field
            // values, not the Id alone.
            var installerUpdated = new InstallerBo(SelectedInstaller.Id,
                                                  Company,
                                                  LastName, FirstName,
                                                  Phone,
                                                  EMail,
                                                  Address,
                                                  ImageDisplaySource,
                                                  BralaraSystemNumber,
                                                  GetContactCivility(),
                                                  MobilePhone,
                                                  Fax,
                                                  AddressComplement,
                                                  PostalCode,
                                                  City,
                                                  Country,
                                                  ContactNumber,
                                                  Password,
                                                  DateTime.Now);
            m_InstallerService.Remove(installerUpdated);
        }

        private ContactCivility GetContactCivility()
        {

            // Madam wins when set; any other combination, including both flags false, maps to Mr.
            return IsMadamCivility ? ContactCivility.Mrs : ContactCivility.Mr;

        }

        private void AddNewInstaller()
        {
            // The constructor without an Id is used for a record that has not been stored yet.
            var installerUpdated = new InstallerBo(Company,
                                                  LastName, FirstName,
                                                  Phone,
                                                  EMail,
                                                  Address,
                                                  ImageDisplaySource,
                                                  BralaraSystemNumber,
                                                  GetContactCivility(),
                                                  MobilePhone,
                                                  Fax,
                                                  AddressComplement,
                                                  PostalCode,
                                                  City,
                                                  Country,
                                                  ContactNumber,
                                                  Password,
                                                  DateTime.Now);
            m_InstallerService.Add(installerUpdated);
            // Reloads from the service so the stored installer becomes SelectedInstaller, which
            // refreshes the fields from it and clears the pending-update flag.
            SetSelectedInstallerFromDatabase();
        }

        /// <summary>
        /// Writes through the public setters so the view is notified; whether those writes count as
        /// edits depends on m_IsInitialized.
        /// </summary>
        private void GetInstallerValue()
        {
            if (SelectedInstaller != null)
            {
                ContactNumber = SelectedInstaller.ContactNumber;
                FirstName = SelectedInstaller.FirstName;
                LastName = SelectedInstaller.LastName;
                Address = SelectedInstaller.Address;
                BralaraSystemNumber = SelectedInstaller.BralaraSystemNumber;
                Password = SelectedInstaller.Password;
                AddressComplement = SelectedInstaller.AddressComplement;
                City = SelectedInstaller.City;
                Company = SelectedInstaller.Company;
                Country = SelectedInstaller.Country;
                EMail = SelectedInstaller.Email;
                Fax = SelectedInstaller.Fax;
                MobilePhone = SelectedInstaller.MobilePhone;
                Phone = SelectedInstaller.Phone;
                PostalCode = SelectedInstaller.PostalCode;
                // For a stored civility other than Mr or Mrs, both flags end up false.
                IsMisterCivility = SelectedInstaller.Civility == ContactCivility.Mr;
                IsMadamCivility = SelectedInstaller.Civility == ContactCivility.Mrs;
                ImageDisplaySource = SelectedInstaller.ImageContact;
            }
            else
            {
                // Defaults used when there is no installer: empty strings, Mister civility and no
                // image.
                ContactNumber = string.Empty;
                FirstName = string.Empty;
                LastName = string.Empty;
                Address = string.Empty;
                BralaraSystemNumber = string.Empty;
                Password = string.Empty;
                AddressComplement = string.Empty;
                City = string.Empty;
                Company = string.Empty;
                Country = string.Empty;
                EMail = string.Empty;
                Fax = string.Empty;
                MobilePhone = string.Empty;
                Phone = string.Empty;
                PostalCode = string.Empty;
                IsMisterCivility = true;
                IsMadamCivility = false;
                ImageDisplaySource = null;
            }
        }
        #endregion

        #region Callback

        private void OnContinueNavigationCallBack(CustomDialogResult obj)
        {
            // Acts only when a continuation is pending from ConfirmNavigationRequest.
            if (m_ContinuationCallback != null)
            {
                // Yes saves the form; any other answer discards edits by restoring the snapshot.
                if (obj == CustomDialogResult.Yes)
                {
                    SaveInstaller();
                }
                else
                {
                    CancelInstaller();
                }
                m_IsNavigationInProgress = false;
                // Navigation continues after either answer, and the guard is released first so a
                // later request is handled normally.
                m_ContinuationCallback(true);
            }
        }

        private void OnSaveBeforeExitCallback(CustomDialogResult obj)
        {
            // Yes saves only when validation passes and then shuts down; when it fails the
            // application stays open and nothing is saved. Any other answer discards edits and
            // shuts down.
            if (obj == CustomDialogResult.Yes)
            {
                Validate();
                if (IsValid)
                {
                    SaveInstaller();
                    if (Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        // Shutdown is queued on the dispatcher rather than called here, so it runs
                        // after this callback returns; nothing is queued when there is no current
                        // application or dispatcher.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Application.Current.Shutdown();
                        }));
                    }
                }
            }
            else
            {
                CancelInstaller();
                if (Application.Current != null && Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Application.Current.Shutdown();
                    }));
                }
            }
        }

        #endregion

        #region Command

        private void AddingImage()
        {
            // A null result leaves the current image unchanged; any other result goes through the
            // setter and counts as an edit when the bytes differ.
            var importedPicture = m_ImportMyProfilePictureService.ImportMyProfilePicture();
            if (importedPicture != null)
            {
                ImageDisplaySource = importedPicture;
            }
        }

        private void DeletingImage()
        {
            // Null hides the image through ImageMustDisplay and counts as an edit only if an image
            // was present.
            ImageDisplaySource = null;
        }

        private void DefinePassword()
        {
            // The current encrypted Password is passed to the dialog view model, and the dialog
            // title depends on whether a password is already set.
            m_PasswordViewModel = new PasswordViewModel(Password);
            var title = string.IsNullOrEmpty(Password) ? ClientResources.CreatePassword : ClientResources.UpdatePassword;
            DialogService.ShowModuleDialog(title, "PasswordView", OnPasswordClosed, m_PasswordViewModel);
        }

        private void OnPasswordClosed(CustomDialogResult result)
        {
            // Accepted only on Ok with a matching new password and confirmation; the value is
            // encrypted before it is stored, and Password's setter refreshes the displayed text.
            if (result == CustomDialogResult.Ok && m_PasswordViewModel.NewPassword.Equals(m_PasswordViewModel.NewPasswordConfirmation))
            {
                Password = m_EncryptionHelper.Encrypt(m_PasswordViewModel.NewPassword);
            }
        }

        #endregion

        #region IEditableObject

        public void BeginEdit()
        {
            // BeginEdit and EndEdit take the same snapshot straight from the backing fields,
            // bypassing the setters, and clear the edited flag.
            m_ContactNumberCopy = m_ContactNumber;
            m_FirstNameCopy = m_FirstName;
            m_LastNameCopy = m_LastName;
            m_AddressCopy = m_Address;
            m_BralaraSystemNumberCopy = m_BralaraSystemNumber;
            m_PasswordCopy = m_Password;
            m_AddressComplementCopy = m_AddressComplement;
            m_CityCopy = m_City;
            m_CompanyCopy = m_Company;
            m_CountryCopy = m_Country;
            m_EMailCopy = m_EMail;
            m_FaxCopy = m_Fax;
            m_MobilePhoneCopy = m_MobilePhone;
            m_PhoneCopy = m_Phone;
            m_PostalCodeCopy = m_PostalCode;
            m_IsMadamCivilityCopy = m_IsMadamCivility;
            m_IsMisterCivilityCopy = m_IsMisterCivility;
            m_ImageDisplaySourceCopy = m_ImageDisplaySource;
            m_IsEdited = false;
        }

        public void EndEdit()
        {
            // The same snapshot as BeginEdit, taken after a save so the saved values become the
            // new baseline for CancelEdit.
            m_ContactNumberCopy = m_ContactNumber;
            m_FirstNameCopy = m_FirstName;
            m_LastNameCopy = m_LastName;
            m_AddressCopy = m_Address;
            m_BralaraSystemNumberCopy = m_BralaraSystemNumber;
            m_PasswordCopy = m_Password;
            m_AddressComplementCopy = m_AddressComplement;
            m_CityCopy = m_City;
            m_CompanyCopy = m_Company;
            m_CountryCopy = m_Country;
            m_EMailCopy = m_EMail;
            m_FaxCopy = m_Fax;
            m_MobilePhoneCopy = m_MobilePhone;
            m_PhoneCopy = m_Phone;
            m_PostalCodeCopy = m_PostalCode;
            m_IsMadamCivilityCopy = m_IsMadamCivility;
            m_IsMisterCivilityCopy = m_IsMisterCivility;
            m_ImageDisplaySourceCopy = m_ImageDisplaySource;
            m_IsEdited = false;
        }

        public void CancelEdit()
        {
            // Restores through the setters so the view refreshes; those setters can mark the form
            // edited again, which is why m_IsEdited is cleared at the end.
            ContactNumber = m_ContactNumberCopy;
            FirstName = m_FirstNameCopy;
            LastName = m_LastNameCopy;
            Address = m_AddressCopy;
            BralaraSystemNumber = m_BralaraSystemNumberCopy;
            Password = m_PasswordCopy;
            AddressComplement = m_AddressComplementCopy;
            City = m_CityCopy;
            Company = m_CompanyCopy;
            Country = m_CountryCopy;
            EMail = m_EMailCopy;
            Fax = m_FaxCopy;
            MobilePhone = m_MobilePhoneCopy;
            Phone = m_PhoneCopy;
            PostalCode = m_PostalCodeCopy;
            IsMadamCivility = m_IsMadamCivilityCopy;
            IsMisterCivility = m_IsMisterCivilityCopy;
            // The restored image is the same array reference captured at snapshot time.
            ImageDisplaySource = m_ImageDisplaySourceCopy;
            m_IsEdited = false;
        }

        #endregion
    }
}
