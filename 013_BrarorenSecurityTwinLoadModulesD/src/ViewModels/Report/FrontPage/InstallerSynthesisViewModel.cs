using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Image;
using Braroren.Security.TwinLoad.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.FrontPage
{
	/// <summary>
	/// View model of synthesis installer.
	/// </summary>
	public class InstallerSynthesisViewModel : BrarorenViewModelBase
	{
		#region Attributes

		/// <summary>
		/// Appended after a cut, so a trimmed entry is one character longer than its maximum: a
		/// 50-character company becomes 45 characters plus this mark.
		/// </summary>
		private const String TRIMMING_TRAILING = "…";
		private const Int32 COMPANY_MAX_LENGTH = 45;
		private const Int32 NAME_MAX_LENGTH = 90;
		private const Int32 ADDRESS_MAX_LENGTH = 90;
		private const Int32 ADDRESS_COMPLEMENT_MAX_LENGTH = 90;
		private const Int32 CODE_CITY_MAX_LENGTH = 45;
		private const Int32 COUNTRY_MAX_LENGTH = 45;
		private const Int32 PHONE_MAX_LENGTH = 45;
		private const Int32 FAX_MAX_LENGTH = 45;
		private const Int32 EMAIL_MAX_LENGTH = 45;

		private String m_InstallerCivility;
		private String m_InstallerName;
		private String m_InstallerCompany;
		private String m_InstallerAddress;
		private String m_InstallerAddressComplement;
		private String m_InstallerCity;
		private String m_InstallerCountry;
		private String m_InstallerPhoneNumber;
		private String m_InstallerFax;
		private String m_InstallerEmail;
		private ImageSource m_InstallerPicture;

		private readonly IInstallerService m_InstallerService;

		#endregion Attributes

		#region Properties

		/// <summary>
		/// Civility of installer (Mister or Madam).
		/// </summary>
		public String InstallerCivility
		{
			get { return m_InstallerCivility; }
			set
			{
				if (m_InstallerCivility != value)
				{
					m_InstallerCivility = value;
					RaisePropertyChanged(() => InstallerCivility);
				}
			}
		}

		/// <summary>
		/// Name of installer.
		/// </summary>
		public String InstallerName
		{
			get { return m_InstallerName; }
			set
			{
				if (m_InstallerName != value)
				{
					m_InstallerName = value;
					RaisePropertyChanged(() => InstallerName);
				}
			}
		}

		/// <summary>
		/// Company of installer.
		/// </summary>
		public String InstallerCompany
		{
			get { return m_InstallerCompany; }
			set
			{
				if (m_InstallerCompany != value)
				{
					m_InstallerCompany = value;
					RaisePropertyChanged(() => InstallerCompany);
				}
			}
		}

		/// <summary>
		/// Address of installer.
		/// </summary>
		public String InstallerAddress
		{
			get { return m_InstallerAddress; }
			set
			{
				if (m_InstallerAddress != value)
				{
					m_InstallerAddress = value;
					RaisePropertyChanged(() => InstallerAddress);
				}
			}
		}

		/// <summary>
		/// Complement address of installer.
		/// </summary>
		public String InstallerAddressComplement
		{
			get { return m_InstallerAddressComplement; }
			set
			{
				if (m_InstallerAddressComplement != value)
				{
					m_InstallerAddressComplement = value;
					RaisePropertyChanged(() => InstallerAddressComplement);
				}
			}
		}

		/// <summary>
		/// City of installer.
		/// </summary>
		public String InstallerCity
		{
			get { return m_InstallerCity; }
			set
			{
				if (m_InstallerCity != value)
				{
					m_InstallerCity = value;
					RaisePropertyChanged(() => InstallerCity);
				}
			}
		}

		/// <summary>
		/// Country of installer.
		/// </summary>
		public String InstallerCountry
		{
			get { return m_InstallerCountry; }
			set
			{
				if (m_InstallerCountry != value)
				{
					m_InstallerCountry = value;
					RaisePropertyChanged(() => InstallerCountry);
				}
			}
		}

		/// <summary>
		/// PhoneNumber of installer.
		/// </summary>
		public String InstallerPhoneNumber
		{
			get { return m_InstallerPhoneNumber; }
			set
			{
				if (m_InstallerPhoneNumber != value)
				{
					m_InstallerPhoneNumber = value;
					RaisePropertyChanged(() => InstallerPhoneNumber);
				}
			}
		}
		
		/// <summary>
		/// Fax of installer.
		/// </summary>
		public String InstallerFax
		{
			get { return m_InstallerFax; }
			set
			{
				if (m_InstallerFax != value)
				{
					m_InstallerFax = value;
					RaisePropertyChanged(() => InstallerFax);
				}
			}
		}

		/// <summary>
		/// Email of installer.
		/// </summary>
		public String InstallerEmail
		{
			get { return m_InstallerEmail; }
			set
			{
				if (m_InstallerEmail != value)
				{
					m_InstallerEmail = value;
					RaisePropertyChanged(() => InstallerEmail);
				}
			}
		}

		/// <summary>
		/// Picture of installer.
		/// </summary>
		public ImageSource InstallerPicture
		{
			get { return m_InstallerPicture; }
			set
			{
				if (m_InstallerPicture != value)
				{
					m_InstallerPicture = value;
					RaisePropertyChanged(() => InstallerPicture);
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

		#endregion Properties

		#region Constructor

		/// <summary>
		/// Builds a new instance of <see cref="InstallerSynthesisViewModel"/>, using the specified dependencies by injections.
		/// </summary>
		/// <param name="installerService">The installer business services.</param>
		public InstallerSynthesisViewModel(IInstallerService installerService)
		{
			if (installerService == null)
			{
				String errorMessage = String.Format("{0} - Constructor - The parameter 'installerService' is null.", GetType().Name);
				Logger.Log(errorMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);

				throw new ArgumentNullException("installerService", errorMessage);
			}
			m_InstallerService = installerService;
		}

		#endregion Constructor


		/// <summary>
		/// Initializes the installer synthesis view model.
		/// </summary>
		/// <param name="installationId">Id of the installation.</param>
		internal void Initialize(Guid installationId)
		{
			Boolean isInstallerFilled = false;
			if (m_InstallerService != null)
			{
				InstallerBo installerBo = null;
				// The installation id is not used: the first installer returned by FindAll is
				// shown on every report.
				IList<InstallerBo> installerBoList = m_InstallerService.FindAll();
				if (installerBoList != null && installerBoList.Any())
				{
					installerBo = installerBoList.First();
				}

				if (installerBo != null)
				{
					// Set before the fields are copied, so the neutral civility below is used only
					// when no installer exists.
					isInstallerFilled = true;

					// Any civility other than Man, including unset values, is printed as Madam.
					InstallerCivility = installerBo.Civility == ContactCivility.Mr ? ClientResources.CivilityMister : ClientResources.CivilityMadam;
					// Last name comes first; a missing part leaves a stray space in the printed
					// name.
					InstallerName = String.Format("{0} {1}", installerBo.LastName, installerBo.FirstName);
					// Unlike the client, the company is copied even when blank, and there is no
					// display flag for it.
					InstallerCompany = installerBo.Company;
					InstallerAddress = installerBo.Address;
					InstallerAddressComplement = installerBo.AddressComplement;
					// Postal code and city share one line, so their combined length, space
					// included, is what the city limit checks.
					InstallerCity = String.Format("{0} {1}", installerBo.PostalCode, installerBo.City);
					InstallerCountry = installerBo.Country;
					// The mobile number is used only when the landline is null or empty.
					InstallerPhoneNumber = !String.IsNullOrEmpty(installerBo.Phone) ? installerBo.Phone : installerBo.MobilePhone;
					InstallerFax = installerBo.Fax;
					InstallerEmail = installerBo.Email;
					InstallerPicture = BitmapImageHelper.FromByteArray(installerBo.ImageContact);
					// Entries are shortened only when a picture could be built; without one every
					// entry is printed at full length.
					if (InstallerPicture != null)
					{
						TrimEntriesLengthToSaveRoom();
					}
				}
			}

			// Without an installer the page shows the neutral civility and leaves every other
			// field null.
			if (!isInstallerFilled)
			{
				InstallerCivility = ClientResources.CivilityMadamOrMister;
			}
		}

		/// <summary>
		/// Each entry longer than its maximum keeps its first characters and gets the trailing
		/// mark; null and short entries are left as they are.
		/// </summary>
		private void TrimEntriesLengthToSaveRoom()
		{
			if (InstallerName != null && InstallerName.Length > NameMaxLength)
			{
				InstallerName = InstallerName.Substring(0, NameMaxLength) + TRIMMING_TRAILING;
			}
			if (InstallerCompany != null && InstallerCompany.Length > CompanyMaxLength)
			{
				InstallerCompany = InstallerCompany.Substring(0, CompanyMaxLength) + TRIMMING_TRAILING;
			}
			if (InstallerAddress != null && InstallerAddress.Length > AddressMaxLength)
			{
				InstallerAddress = InstallerAddress.Substring(0, AddressMaxLength) + TRIMMING_TRAILING;
			}
			if (InstallerAddressComplement != null && InstallerAddressComplement.Length > AddressComplementMaxLength)
			{
				InstallerAddressComplement = InstallerAddressComplement.Substring(0, AddressComplementMaxLength) + TRIMMING_TRAILING;
			}
			if (InstallerCity != null && InstallerCity.Length > CodeCityMaxLength)
			{
				InstallerCity = InstallerCity.Substring(0, CodeCityMaxLength) + TRIMMING_TRAILING;
			}
			if (InstallerCountry != null && InstallerCountry.Length > CountryMaxLength)
			{
				InstallerCountry = InstallerCountry.Substring(0, CountryMaxLength) + TRIMMING_TRAILING;
			}
			if (InstallerPhoneNumber != null && InstallerPhoneNumber.Length > PhoneMaxLength)
			{
				InstallerPhoneNumber = InstallerPhoneNumber.Substring(0, PhoneMaxLength) + TRIMMING_TRAILING;
			}
			if (InstallerFax != null && InstallerFax.Length > FaxMaxLength)
			{
				InstallerFax = InstallerFax.Substring(0, FaxMaxLength) + TRIMMING_TRAILING;
			}
			if (InstallerEmail != null && InstallerEmail.Length > EmailMaxLength)
			{
				InstallerEmail = InstallerEmail.Substring(0, EmailMaxLength) + TRIMMING_TRAILING;
			}
		}
	}
}
