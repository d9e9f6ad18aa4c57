using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.FrontPage
{
	/// <summary>
	/// View model of synthesis client.
	/// </summary>
	public class ClientSynthesisViewModel : BrarorenViewModelBase
	{
		#region Attributes

		/// <summary>
		/// Appended after a cut, so a trimmed entry is one character longer than its maximum: a
		/// 100-character name becomes 90 characters plus this mark, 91 in all.
		/// </summary>
		private const String TRIMMING_TRAILING = "…";
		/// <summary>
		/// Limits are counted in UTF-16 characters, not in rendered width, so a line of wide
		/// letters can still overflow at these lengths.
		/// </summary>
		private const Int32 COMPANY_MAX_LENGTH = 45;
		private const Int32 NAME_MAX_LENGTH = 90;
		private const Int32 ADDRESS_MAX_LENGTH = 90;
		private const Int32 ADDRESS_COMPLEMENT_MAX_LENGTH = 90;
		private const Int32 CODE_CITY_MAX_LENGTH = 45;
		private const Int32 COUNTRY_MAX_LENGTH = 45;
		private const Int32 PHONE_MAX_LENGTH = 45;
		private const Int32 FAX_MAX_LENGTH = 45;
		private const Int32 EMAIL_MAX_LENGTH = 45;

		private String m_ClientNumber;
		private String m_ClientCivility;
		private String m_ClientName;
		private String m_ClientCompany;
		private String m_ClientAddress;
		private String m_ClientAddressComplement;
		private String m_ClientCity;
		private String m_ClientCountry;
		private String m_ClientPhoneNumber;
		private String m_ClientFax;
		private String m_ClientEmail;

		private readonly IInstallationRContactService m_InstallationRContactService;
		private readonly IClientService m_ClientService;

		/// <summary>
		/// Stays false unless Initialize finds a non-blank client number, so the number block is
		/// hidden by default.
		/// </summary>
		private Boolean m_ClientNumberDisplayable;
		/// <summary>
		/// Stays false unless Initialize finds a non-blank company, so the company block is hidden
		/// by default.
		/// </summary>
		private Boolean m_ClientCompanyDisplayable;

		#endregion

		#region Properties

		/// <summary>
		/// Number of client.
		/// </summary>
		public String ClientNumber
		{
			get { return m_ClientNumber; }
			set
			{
				if (m_ClientNumber != value)
				{
					m_ClientNumber = value;
					RaisePropertyChanged(() => ClientNumber);
				}
			}
		}

		/// <summary>
		///Civility of client (Mister or Madam).
		/// </summary>
		public String ClientCivility
		{
			get { return m_ClientCivility; }
			set
			{
				if (m_ClientCivility != value)
				{
					m_ClientCivility = value;
					RaisePropertyChanged(() => ClientCivility);
				}
			}
		}

		/// <summary>
		/// Name of client.
		/// </summary>
		public String ClientName
		{
			get { return m_ClientName; }
			set
			{
				if (m_ClientName != value)
				{
					m_ClientName = value;
					RaisePropertyChanged(() => ClientName);
				}
			}
		}

		/// <summary>
		/// Company of client.
		/// </summary>
		public String ClientCompany
		{
			get { return m_ClientCompany; }
			set
			{
				if (m_ClientCompany != value)
				{
					m_ClientCompany = value;
					RaisePropertyChanged(() => ClientCompany);
				}
			}
		}

		/// <summary>
		/// Address of client.
		/// </summary>
		public String ClientAddress
		{
			get { return m_ClientAddress; }
			set
			{
				if (m_ClientAddress != value)
				{
					m_ClientAddress = value;
					RaisePropertyChanged(() => ClientAddress);
				}
			}
		}

		/// <summary>
		/// Complement address of client.
		/// </summary>
		public String ClientAddressComplement
		{
			get { return m_ClientAddressComplement; }
			set
			{
				if (m_ClientAddressComplement != value)
				{
					m_ClientAddressComplement = value;
					RaisePropertyChanged(() => ClientAddressComplement);
				}
			}
		}

		/// <summary>
		/// City of client.
		/// </summary>
		public String ClientCity
		{
			get { return m_ClientCity; }
			set
			{
				if (m_ClientCity != value)
				{
					m_ClientCity = value;
					RaisePropertyChanged(() => ClientCity);
				}
			}
		}

		/// <summary>
		/// Country of client.
		/// </summary>
		public String ClientCountry
		{
			get { return m_ClientCountry; }
			set
			{
				if (m_ClientCountry != value)
				{
					m_ClientCountry = value;
					RaisePropertyChanged(() => ClientCountry);
				}
			}
		}

		/// <summary>
		/// PhoneNumber of client.
		/// </summary>
		public String ClientPhoneNumber
		{
			get { return m_ClientPhoneNumber; }
			set
			{
				if (m_ClientPhoneNumber != value)
				{
					m_ClientPhoneNumber = value;
					RaisePropertyChanged(() => ClientPhoneNumber);
				}
			}
		}

		/// <summary>
		/// Fax of client.
		/// </summary>
		public String ClientFax
		{
			get { return m_ClientFax; }
			set
			{
				if (m_ClientFax != value)
				{
					m_ClientFax = value;
					RaisePropertyChanged(() => ClientFax);
				}
			}
		}

		/// <summary>
		/// Email of client.
		/// </summary>
		public String ClientEmail
		{
			get { return m_ClientEmail; }
			set
			{
				if (m_ClientEmail != value)
				{
					m_ClientEmail = value;
					RaisePropertyChanged(() => ClientEmail);
				}
			}
		}

		/// <summary>
		/// Maximum number of caracters of the company entry.
		/// </summary>
		public Int32 CompanyMaxLength { get { return COMPANY_MAX_LENGTH; } }

		/// <summary>
		/// Maximum number of caracters of the name entry.
		/// </summary>
		public Int32 NameMaxLength { get { return NAME_MAX_LENGTH; } }

		/// <summary>
		/// Maximum number of caracters of the address entry. 
		/// </summary>
		public Int32 AddressMaxLength { get { return ADDRESS_MAX_LENGTH; } }

		/// <summary>
		/// Maximum number of caracters of the address complementm entry.
		/// </summary>
		public Int32 AddressComplementMaxLength { get { return ADDRESS_COMPLEMENT_MAX_LENGTH; } }

		/// <summary>
		/// Maximum number of caracters of the code city entry.
		/// </summary>
		public Int32 CodeCityMaxLength { get { return CODE_CITY_MAX_LENGTH; } }

		/// <summary>
		/// Maximum number of caracters of the country entry.
		/// </summary>
		public Int32 CountryMaxLength { get { return COUNTRY_MAX_LENGTH; } }

		/// <summary>
		/// Maximum number of caracters of the phone entry.
		/// </summary>
		public Int32 PhoneMaxLength { get { return PHONE_MAX_LENGTH; } }

		/// <summary>
		/// Maximum number of caracters of the fax entry.
		/// </summary>
		public Int32 FaxMaxLength { get { return FAX_MAX_LENGTH; } }

		/// <summary>
		/// Maximum number of caracters of the email entry.
		/// </summary>
		public Int32 EmailMaxLength { get { return EMAIL_MAX_LENGTH; } }


		/// <summary>
		/// Indicates if client number must be displayed or not.
		/// </summary>
		public Boolean ClientNumberDisplayable
		{
			get { return m_ClientNumberDisplayable; }
			set
			{
				if (m_ClientNumberDisplayable != value)
				{
					m_ClientNumberDisplayable = value;
					RaisePropertyChanged(() => ClientNumberDisplayable);
				}
			}
		}


		/// <summary>
		/// Indicates if client company must be displayed or not.
		/// </summary>
		public Boolean ClientCompanyDisplayable
		{
			get { return m_ClientCompanyDisplayable; }
			set
			{
				if (m_ClientCompanyDisplayable != value)
				{
					m_ClientCompanyDisplayable = value;
					RaisePropertyChanged(() => ClientCompanyDisplayable);
				}
			}
		}


		#endregion Properties

		#region Constructor

		/// <summary>
		/// Builds a new instance of <see cref="ClientSynthesisViewModel"/>, using the specified dependencies by injections.
		/// </summary>
		/// <param name="installationRContactService">The installation/r contact business services.</param>
		/// <param name="clientService">The client business services.</param>
		public ClientSynthesisViewModel(IInstallationRContactService installationRContactService, IClientService clientService)
		{
			if (installationRContactService == null)
			{
				String errorMessage = String.Format("{0} - Constructor - The parameter 'installationClientService' is null.", GetType().Name);
				Logger.Log(errorMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);

				throw new ArgumentNullException("installationRContactService", errorMessage);
			}
			m_InstallationRContactService = installationRContactService;

			if (clientService == null)
			{
				String errorMessage = String.Format("{0} - Constructor - The parameter 'clientService' is null.", GetType().Name);
				Logger.Log(errorMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);

				throw new ArgumentNullException("clientService", errorMessage);
			}
			m_ClientService = clientService;
		}

		#endregion Constructor


		/// <summary>
		/// Initializes the client synthesis view model.
		/// </summary>
		/// <param name="installationId">Id of the installation.</param>
		internal void Initialize(Guid installationId)
		{
			Boolean isClientFilled = false;
			// Both services are checked in the constructor, so this test only matters if they were
			// cleared later.
			if (m_InstallationRContactService != null && m_ClientService != null)
			{
				// Only the first contact linked to the installation is used; any others are
				// ignored.
				IList<InstallationRContactBo> installationRContactBosFound = m_InstallationRContactService.FindByInstallationIds(new List<Guid>() { installationId });
				if (installationRContactBosFound != null && installationRContactBosFound.Any())
				{
					// The contact id is looked up as a client id, and only the first client
					// returned is shown.
					IList<ClientBo> clientBosFound = m_ClientService.FindByIds(new List<Guid>() { installationRContactBosFound[0].ContactId });
					if (clientBosFound != null && clientBosFound.Any())
					{
						// Set before any field is copied, so the neutral civility below is used
						// only when no client was found at all.
						isClientFilled = true;

						ClientBo client = clientBosFound[0];
						// A blank number leaves both the number and its display flag unchanged, so
						// the previous value stays hidden rather than shown empty.
						if (!String.IsNullOrWhiteSpace(client.ContactNumber))
						{
							ClientNumber = client.ContactNumber;
							ClientNumberDisplayable = true;
						}
						
						// Any civility other than Man, including unset values, is printed as
						// Madam.
						ClientCivility = client.Civility == ContactCivility.Mr ? ClientResources.CivilityMister : ClientResources.CivilityMadam;
						// Last name comes first; a missing part leaves a stray space, for example
						// " John".
						ClientName = String.Format("{0} {1}", client.LastName, client.FirstName);
						
						// The company is only shown when it has visible text, unlike address or
						// fax which are copied even when empty.
						if (!String.IsNullOrWhiteSpace(client.Company))
						{
							ClientCompany = client.Company;
							ClientCompanyDisplayable = true;
						}
						
						ClientAddress = client.Address;
						ClientAddressComplement = client.AddressComplement;
						// Postal code and city share one line, so their combined length, space
						// included, is what the city limit checks.
						ClientCity = String.Format("{0} {1}", client.PostalCode, client.City);
						ClientCountry = client.Country;
						// The mobile number is used only when the landline is null or empty; a
						// landline of spaces still wins.
						ClientPhoneNumber = !String.IsNullOrEmpty(client.Phone) ? client.Phone : client.MobilePhone;
						ClientFax = client.Fax;
						ClientEmail = client.Email;

						// Runs after every field is set, because trimming reads the properties
						// back; each cut raises a second property change.
						TrimEntriesLengthToSaveRoom();
					}
				}
			}

			// Without a client the page shows the neutral civility and leaves every other field
			// null.
			if (!isClientFilled)
			{
				ClientCivility = ClientResources.CivilityMadamOrMister;
			}
		}

		/// <summary>
		/// Each entry longer than its maximum keeps its first characters and gets the trailing
		/// mark; null and short entries are left as they are.
		/// </summary>
		private void TrimEntriesLengthToSaveRoom()
		{
			// The null checks matter because the business object fields are copied as they come
			// and may be null.
			if (ClientName != null && ClientName.Length > NameMaxLength)
			{
				ClientName = ClientName.Substring(0, NameMaxLength) + TRIMMING_TRAILING;
			}
			if (ClientCompany != null && ClientCompany.Length > CompanyMaxLength)
			{
				ClientCompany = ClientCompany.Substring(0, CompanyMaxLength) + TRIMMING_TRAILING;
			}
			if (ClientAddress != null && ClientAddress.Length > AddressMaxLength)
			{
				ClientAddress = ClientAddress.Substring(0, AddressMaxLength) + TRIMMING_TRAILING;
			}
			if (ClientAddressComplement != null && ClientAddressComplement.Length > AddressComplementMaxLength)
			{
				ClientAddressComplement = ClientAddressComplement.Substring(0, AddressComplementMaxLength) + TRIMMING_TRAILING;
			}
			if (ClientCity != null && ClientCity.Length > CodeCityMaxLength)
			{
				ClientCity = ClientCity.Substring(0, CodeCityMaxLength) + TRIMMING_TRAILING;
			}
			if (ClientCountry != null && ClientCountry.Length > CountryMaxLength)
			{
				ClientCountry = ClientCountry.Substring(0, CountryMaxLength) + TRIMMING_TRAILING;
			}
			if (ClientPhoneNumber != null && ClientPhoneNumber.Length > PhoneMaxLength)
			{
				ClientPhoneNumber = ClientPhoneNumber.Substring(0, PhoneMaxLength) + TRIMMING_TRAILING;
			}
			if (ClientFax != null && ClientFax.Length > FaxMaxLength)
			{
				ClientFax = ClientFax.Substring(0, FaxMaxLength) + TRIMMING_TRAILING;
			}
			if (ClientEmail != null && ClientEmail.Length > EmailMaxLength)
			{
				ClientEmail = ClientEmail.Substring(0, EmailMaxLength) + TRIMMING_TRAILING;
			}
		}
	}
}
