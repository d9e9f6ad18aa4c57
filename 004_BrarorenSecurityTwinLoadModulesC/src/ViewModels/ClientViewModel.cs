/*
 * Edits one client on a form. OnNavigatedTo reads the query parameters into SelectedClient and the
 * installation id list, copies the client into the bound field properties, snapshots them and
 * subscribes to the ribbon's user actions. Once loading is over, every field setter that changes a
 * value publishes StateChangedEvent(true), so the ribbon knows the form is edited. Apply checks
 * the last name, then builds a ClientBo from the fields and either updates the stored client or
 * adds a new one; Cancel writes the snapshot back. OnNavigatedFrom clears the edited state and
 * unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.Clients.ViewModels
{
    /// <summary>
    /// ViewModel to manage the view 'ClientView': creates a client ("ClientView?installationid=a|b", the new
    /// client being linked to the given installations) or edits one ("ClientView?clientid="). The ribbon's
    /// Apply and Cancel reach it through UserActionEvent.
    /// </summary>
    public class ClientViewModel : ValidatedBrarorenViewModelBase, IEditableObject
    {
        #region Members

        /// <summary>
        /// Length limits exposed to the view through the MaxLength properties (the client service's limits).
        /// </summary>
        private const int COMPANY_MAX_LENGTH = 100;
        private const int LAST_NAME_MAX_LENGTH = 100;
        private const int FIRST_NAME_MAX_LENGTH = 100;
        private const int PHONE_MAX_LENGTH = 50;
        private const int EMAIL_MAX_LENGTH = 100;
        private const int ADDRESS_MAX_LENGTH = 200;
        private const int ADDRESS_COMPLEMENT_MAX_LENGTH = 200;
        private const int CITY_MAX_LENGTH = 100;
        private const int COUNTRY_MAX_LENGTH = 100;
        private const int FAX_MAX_LENGTH = 50;
        private const int MOBILE_PHONE_MAX_LENGTH = 50;
        private const int POSTAL_CODE_MAX_LENGTH = 10;
        private const int CONTACTNUMBER_MAX_LENGTH = 10;

        /// <summary>
        /// Set once in the constructor, which refuses null; SaveClient and AddNewClient call them.
        /// </summary>
        protected readonly IClientService m_ClientService;
        protected readonly IInstallationRContactService m_InstallationRContactService;

        /// <summary>
        /// False while OnNavigatedTo loads the fields; ValueHasChanged publishes StateChangedEvent
        /// only while it is true.
        /// </summary>
        private bool m_IsInitialized;
        private ClientBo m_SelectedClient;
        /// <summary>
        /// Kept so Cleanup can unsubscribe; null whenever no subscription is open.
        /// </summary>
        private SubscriptionToken m_OnUserActionEventToken;

        /// <summary>
        /// Installations a new client is linked to when it is first saved.
        /// </summary>
        private IList<Guid> m_InstallationIds = new List<Guid>();

        /// <summary>
        /// Backing values of the bound fields; BeginEdit reads them directly, without raising any
        /// event.
        /// </summary>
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
        private string m_Fax;
        private string m_Phone;
        private bool m_IsMisterCivility;
        private bool m_IsMadamCivility;

        /// <summary>
        /// Snapshot taken by BeginEdit, and again by EndEdit after a save; CancelEdit writes these
        /// back through the property setters.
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
        private string m_FaxCopy;
        private string m_PhoneCopy;
        private bool m_IsMisterCivilityCopy;
        private bool m_IsMadamCivilityCopy;

        #endregion

        #region Properties

        /// <summary>
        /// The stored client shown, or null while a new client has not been saved yet.
        /// </summary>
        public ClientBo SelectedClient
        {
            get
            {
                return m_SelectedClient;
            }
            protected set
            {
                // Replacing the client raises PropertyChanged but not ValueHasChanged, so it never
                // marks the form edited.
                if (!Equals(value, m_SelectedClient))
                {
                    m_SelectedClient = value;
                    RaisePropertyChanged(() => SelectedClient);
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
                // String != compares text, so setting the same text again raises nothing; every
                // field setter below works the same way.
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
                // IsMisterCivility and IsMadamCivility are separate flags: setting one does not
                // clear the other, and GetContactCivility reads only IsMadamCivility.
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

        /// <summary>
        /// The only required field (the client service refuses a client without it).
        /// </summary>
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

        #region MaxLength

        public int CompanyMaxLength
        {
            // These limits are only exposed to the view; nothing in this class trims or checks the
            // lengths of the fields.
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

        #region Constructor

        public ClientViewModel(IClientService clientService, IInstallationRContactService installationRContactService)
        {
            #region Parameters validation

            // Each missing service is logged before the ArgumentNullException is thrown, so the
            // failure is in the log even when the exception is caught higher up.
            if (clientService == null)
            {
                string message = GetType().Name + @" - Constructor ClientViewModel - The parameter 'clientService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("clientService", @"The parameter 'clientService' is null");
            }

            if (installationRContactService == null)
            {
                string message = GetType().Name + @" - Constructor ClientViewModel - The parameter 'installationRContactService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("installationRContactService", @"The parameter 'installationRContactService' is null");
            }

            #endregion

            // Stored only after both checks pass, so a constructed instance always holds both
            // services.
            m_ClientService = clientService;
            m_InstallationRContactService = installationRContactService;
        }

        #endregion

        #region Override

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            // Loading the fields must not count as a user edit.
            m_IsInitialized = false;
            // A null context skips the parameters, so SelectedClient and the installation list
            // keep the values of the previous visit.
            if (navigationContext != null)
            {
                ReadNavigationParameters(navigationContext);
            }
            // GetClientValue must run before BeginEdit, so the snapshot that Cancel returns to
            // holds the loaded values rather than those of the previous screen.
            GetClientValue();
            BeginEdit();
            // Clears an error left by an earlier Validate, so a fresh visit starts without the
            // LastName message.
            Error = string.Empty;
            m_IsInitialized = true;
            // Subscribed only after loading, and dropped in Cleanup; every visit opens a new
            // subscription.
            m_OnUserActionEventToken = EventAggregator.GetEvent<UserActionEvent>().Subscribe(OnUserActionEvent);
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Cleanup runs after the publish, while the event aggregator is still reachable.
            base.OnNavigatedFrom(navigationContext);
            // Edits left behind no longer keep the ribbon's Apply and Cancel enabled.
            EventAggregator.GetEvent<StateChangedEvent>().Publish(false);
            Cleanup();
        }

        /// <summary>
        /// The last name is required: without it Error holds the "not empty" message, for the form and
        /// for the LastName field.
        /// </summary>
        public override void Validate()
        {
            // Whitespace counts as empty: a last name of "  " sets the error, while " Smith"
            // clears it.
            Error = string.IsNullOrWhiteSpace(LastName) ? LocalizationStrings.InputNotEmptyErrorMessage : string.Empty;
            // Raising LastName makes bindings that validate through the indexer read it again, so
            // the message shows or goes on that field.
            RaisePropertyChanged(() => LastName);
            EventAggregator.GetEvent<ValidationChangedEvent>().Publish(this);
        }

        public override string this[string columnName]
        {
            get
            {
                // Only LastName reports an error; every other column gets an empty string, and
                // LastName does too once Error is empty.
                if (columnName == "LastName" && !string.IsNullOrEmpty(Error))
                {
                    return Error;
                }
                return string.Empty;
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // A second call finds the token null and skips the unsubscribe, running only
            // base.Cleanup.
            if (m_OnUserActionEventToken != null)
            {
                EventAggregator.GetEvent<UserActionEvent>().Unsubscribe(m_OnUserActionEventToken);
                m_OnUserActionEventToken = null;
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// "clientid" names the stored client to edit; "installationid" holds the ids, joined with '|', of
        /// the installations a new client is linked to. Ids that do not parse are skipped.
        /// </summary>
        protected virtual void ReadNavigationParameters(NavigationContext navigationContext)
        {
            Guid clientId;
            // Reset first, so a client from an earlier visit does not stay when clientid is
            // missing, unreadable or unknown.
            SelectedClient = null;
            if (Guid.TryParse(navigationContext.Parameters["clientid"], out clientId))
            {
                // FindByIds takes a list; with one id the first result is that client, and a null
                // or empty result leaves SelectedClient null, so the screen creates a new client.
                var clients = m_ClientService.FindByIds(new List<Guid> { clientId });
                if (clients != null)
                {
                    SelectedClient = clients.FirstOrDefault();
                }
            }

            // Rebuilt at each navigation. Example: "A|x|B", where A and B parse as Guids and x
            // does not, gives [A, B]; an empty or missing value gives an empty list.
            m_InstallationIds = new List<Guid>();
            string installationIds = navigationContext.Parameters["installationid"];
            if (!string.IsNullOrEmpty(installationIds))
            {
                foreach (string installationId in installationIds.Split('|'))
                {
                    Guid id;
                    if (Guid.TryParse(installationId, out id))
                    {
                        m_InstallationIds.Add(id);
                    }
                }
            }
        }

        /// <summary>
        /// Stores a new client: linked to the installations given at navigation (the first link adds the
        /// client too), or alone when there are none.
        /// </summary>
        private void AddNewClient(ClientBo client)
        {
            // Example: ids [A, B, C] give Add(client, A), then one link record each for B and C
            // with a new Guid and client.Id; the links come after the call that stores the client
            // they point to.
            if (m_InstallationIds.Any())
            {
                m_InstallationRContactService.Add(client, m_InstallationIds.First());
                foreach (Guid installationId in m_InstallationIds.Skip(1))
                {
                    m_InstallationRContactService.Add(new InstallationRContactBo(Guid.NewGuid(), installationId, client.Id));
                }
            }
            else
            {
                m_ClientService.Add(client);
            }
        }

        #endregion

        #region Private methods

        private void ValueHasChanged()
        {
            // Changes made while loading do not mark the screen as edited.
            if (m_IsInitialized)
            {
                EventAggregator.GetEvent<StateChangedEvent>().Publish(true);
            }
        }

        /// <summary>
        /// Handles the ribbon's Apply and Cancel while this screen is shown.
        /// </summary>
        private void OnUserActionEvent(UserAction action)
        {
            // Any other action is ignored here.
            switch (action)
            {
                case UserAction.Cancel:
                    CancelClient();
                    break;
                case UserAction.Apply:
                    // Validate fills Error, which the error dialog below shows when the form is
                    // not valid.
                    Validate();
                    if (IsValid)
                    {
                        // SaveClient shows its own error dialog when it fails, so only success
                        // needs a message here.
                        if (SaveClient())
                        {
                            DialogService.ShowInformation(ClientResources.SaveDone, ClientResources.ModificationsCorrectlySaved, null);
                        }
                    }
                    else
                    {
                        DialogService.ShowError(LocalizationStrings.UnableToSave, Error, null);
                    }
                    break;
            }
        }

        private void CancelClient()
        {
            // CancelEdit goes through the setters, which publish StateChangedEvent(true) for each
            // restored field; the false published after them leaves the form unedited, so this
            // order matters.
            CancelEdit();
            Error = string.Empty;
            EventAggregator.GetEvent<StateChangedEvent>().Publish(false);
        }

        /// <summary>
        /// Adds the client the first time it is saved, updates it afterwards. Returns false when the
        /// services refused it (the error is shown).
        /// </summary>
        private bool SaveClient()
        {
            try
            {
                // A stored client, loaded or saved earlier on this screen, is replaced by a new
                // ClientBo that keeps its Id and ImageContact; the image has no field on this
                // form.
                if (SelectedClient != null)
                {
                    var clientUpdated = new ClientBo(SelectedClient.Id, Company, LastName, FirstName, Phone, EMail, Address,
                                                     SelectedClient.ImageContact, GetContactCivility(), MobilePhone, Fax,
                                                     AddressComplement, PostalCode, City, Country, ContactNumber, DateTime.Now);
                    m_ClientService.Set(clientUpdated);
                    // SelectedClient now holds the object sent, so the next save reuses its Id and
                    // ImageContact.
                    SelectedClient = clientUpdated;
                }
                else
                {
                    // A new client has no image; AddNewClient links installations through
                    // clientAdded.Id.
                    var clientAdded = new ClientBo(Company, LastName, FirstName, Phone, EMail, Address, null,
                                                   GetContactCivility(), MobilePhone, Fax, AddressComplement, PostalCode,
                                                   City, Country, ContactNumber, DateTime.Now);
                    AddNewClient(clientAdded);
                    // Later saves update this client rather than add another.
                    SelectedClient = clientAdded;
                }
            }
            catch (ClientServiceException ex)
            {
                // Only these two service exceptions are caught; any other exception leaves the
                // method, skipping EndEdit and the state change.
                Logger.Log(GetType().Name + " - Method SaveClient - A client service exception occurs: " + ex.Message, Category.Exception, Priority.Medium);
                DialogService.ShowError(LocalizationStrings.UnableToSave, ex.Message, null);
                return false;
            }
            catch (InstallationRContactServiceException ex)
            {
                Logger.Log(GetType().Name + " - Method SaveClient - An installationRContact service exception occurs: " + ex.Message, Category.Exception, Priority.Medium);
                DialogService.ShowError(LocalizationStrings.UnableToSave, ex.Message, null);
                return false;
            }

            // Reached only after a successful save: the saved values become the Cancel point and
            // the form is no longer edited, while a failed save keeps the older snapshot.
            EndEdit();
            EventAggregator.GetEvent<StateChangedEvent>().Publish(false);
            return true;
        }

        private ContactCivility GetContactCivility()
        {
            // Mrs only when IsMadamCivility is true; otherwise Mr, even when both flags are false.
            return IsMadamCivility ? ContactCivility.Mrs : ContactCivility.Mr;
        }

        private void GetClientValue()
        {
            // During navigation m_IsInitialized is false here, so these setters notify the view
            // without marking the form edited.
            if (SelectedClient != null)
            {
                ContactNumber = SelectedClient.ContactNumber;
                FirstName = SelectedClient.FirstName;
                LastName = SelectedClient.LastName;
                Address = SelectedClient.Address;
                AddressComplement = SelectedClient.AddressComplement;
                City = SelectedClient.City;
                Company = SelectedClient.Company;
                Country = SelectedClient.Country;
                EMail = SelectedClient.Email;
                Fax = SelectedClient.Fax;
                MobilePhone = SelectedClient.MobilePhone;
                Phone = SelectedClient.Phone;
                PostalCode = SelectedClient.PostalCode;
                // Each flag is true only for its own civility value.
                IsMisterCivility = SelectedClient.Civility == ContactCivility.Mr;
                IsMadamCivility = SelectedClient.Civility == ContactCivility.Mrs;
            }
            else
            {
                // A new client: empty text and Mister chosen.
                ContactNumber = string.Empty;
                FirstName = string.Empty;
                LastName = string.Empty;
                Address = string.Empty;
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
            }
        }

        #endregion

        #region IEditableObject

        /// <summary>
        /// Snapshots the fields that CancelEdit restores.
        /// </summary>
        public void BeginEdit()
        {
            // Copies the backing fields directly, so no PropertyChanged or StateChangedEvent is
            // raised.
            m_ContactNumberCopy = m_ContactNumber;
            m_FirstNameCopy = m_FirstName;
            m_LastNameCopy = m_LastName;
            m_AddressCopy = m_Address;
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
        }

        /// <summary>
        /// After a save the current values become the cancel point.
        /// </summary>
        public void EndEdit()
        {
            BeginEdit();
        }

        public void CancelEdit()
        {
            // Restored through the setters so the view refreshes; only fields that differ from the
            // snapshot raise events.
            ContactNumber = m_ContactNumberCopy;
            FirstName = m_FirstNameCopy;
            LastName = m_LastNameCopy;
            Address = m_AddressCopy;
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
        }

        #endregion
    }
}
