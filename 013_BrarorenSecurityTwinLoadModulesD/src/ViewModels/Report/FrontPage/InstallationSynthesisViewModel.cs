using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.FrontPage
{
	/// <summary>
	/// View model of synthesis installation.
	/// </summary>
	public class InstallationSynthesisViewModel : BrarorenViewModelBase
	{
		#region Attributes

		private IInstallationService m_InstallationService;
		private String m_InstallationName;
		private Guid m_InstallationId;
		private String m_ReportRecoveryDate;

		#endregion Attributes

		#region Properties

		/// <summary>
		/// The installation name.
		/// </summary>
		public String InstallationName
		{
			get { return m_InstallationName; }
			set
			{
				if (value != m_InstallationName)
				{
					m_InstallationName = value;
					RaisePropertyChanged(() => InstallationName);
				}
			}
		}

		/// <summary>
		/// The date of report recovery.
		/// </summary>
		public String ReportRecoveryDate
		{
			get { return m_ReportRecoveryDate; }
			set
			{
				if (m_ReportRecoveryDate != value)
				{
					m_ReportRecoveryDate = value;
					RaisePropertyChanged(() => ReportRecoveryDate);
				}
			}
		}

		#endregion Properties


		#region Constructor

		/// <summary>
		/// Builds a new instance of <see cref="InstallationSynthesisViewModel"/>.
		/// </summary>
		/// <param name="installationService">The installation business services.</param>
		public InstallationSynthesisViewModel(IInstallationService installationService)
		{
			if (installationService == null)
			{
				String errorMessage = String.Format("{0} - Constructor - The parameter 'installationService' is null.", GetType().Name);
				Logger.Log(errorMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);

				throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
			}
			m_InstallationService = installationService;
		}

		#endregion Constructor


		/// <summary>
		/// Initialize the viewmodel.
		/// </summary>
		/// <param name="installationId">The id of the installation.</param>
		internal void Initialize(Guid installationId)
		{
			m_InstallationId = installationId;

			if (m_InstallationService != null)
			{
				// Only the first installation returned is used; an unknown id leaves the name and
				// date null.
				InstallationBo installation = m_InstallationService.FindByIds(new List<Guid>() { m_InstallationId }).FirstOrDefault();

				if (installation != null)
				{
					InstallationName = installation.Name;
					// The date is formatted with the current culture's default pattern, so the
					// text depends on the machine's settings.
					ReportRecoveryDate = installation.DateLastConnection.ToString();
				}
			}
		}

		/// <summary>
		/// Cleans any pointer or resource used by object.
		/// </summary>
		public override void Cleanup()
		{
			base.Cleanup();

			// The service is dropped so that a later Initialize does nothing instead of querying
			// again.
			if (m_InstallationService != null)
			{
				m_InstallationService = null;
			}
		}
	}
}
