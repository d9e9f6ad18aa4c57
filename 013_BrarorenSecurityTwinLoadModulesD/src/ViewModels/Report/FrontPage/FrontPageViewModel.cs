using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.FrontPage
{
	/// <summary>
	/// View model of Front page.
	/// </summary>
	public class FrontPageViewModel : BrarorenViewModelBase
	{
		#region Properties

		private InstallerSynthesisViewModel m_InstallerSynthesis;
		/// <summary>
		/// The installer synthesis.
		/// </summary>
		public InstallerSynthesisViewModel InstallerSynthesis
		{
			get
			{
				return m_InstallerSynthesis;
			}
			set
			{
				if (m_InstallerSynthesis != value)
				{
					m_InstallerSynthesis = value;

					RaisePropertyChanged(() => InstallerSynthesis);
				}
			}
		}

		private InstallationSynthesisViewModel m_InstallationSynthesis;
		/// <summary>
		/// The installation synthesis.
		/// </summary>
		public InstallationSynthesisViewModel InstallationSynthesis
		{
			get
			{
				return m_InstallationSynthesis;
			}
			set
			{
				if (m_InstallationSynthesis != value)
				{
					m_InstallationSynthesis = value;

					RaisePropertyChanged(() => InstallationSynthesis);
				}
			}
		}

		private ClientSynthesisViewModel m_ClientSynthesis;
		/// <summary>
		/// The client synthesis.
		/// </summary>
		public ClientSynthesisViewModel ClientSynthesis
		{
			get
			{
				return m_ClientSynthesis;
			}
			set
			{
				if (m_ClientSynthesis != value)
				{
					m_ClientSynthesis = value;

					RaisePropertyChanged(() => ClientSynthesis);
				}
			}
		}

		private Guid m_InstallationId;

		#endregion Properties

		
		#region Constructor

		/// <summary>
		/// Builds a new instance of <see cref="FrontPageViewModel"/>.
		/// </summary>
		public FrontPageViewModel()
		{	
		}

		#endregion Constructor


		/// <summary>
		/// Initialize the specific content.
		/// </summary>
		private void Initialize()
		{
			// Each section is resolved from the container so its services are injected; a missing
			// registration throws here.
			InstallerSynthesis = Container.Resolve<InstallerSynthesisViewModel>();
			// All three sections receive the same installation id, read from the print parameters.
			InstallerSynthesis.Initialize(m_InstallationId);

			InstallationSynthesis = Container.Resolve<InstallationSynthesisViewModel>();
			InstallationSynthesis.Initialize(m_InstallationId);

			ClientSynthesis = Container.Resolve<ClientSynthesisViewModel>();
			ClientSynthesis.Initialize(m_InstallationId);
		}

		/// <summary>
		/// Cleans any pointer or resource used by object.
		/// </summary>
		public override void Cleanup()
		{
			// Sections are cleaned before being set to null so each one releases its own resources
			// first.
			base.Cleanup();
			
			if (InstallerSynthesis != null)
			{
				InstallerSynthesis.Cleanup();
				InstallerSynthesis = null;
			}

			if (InstallationSynthesis != null)
			{
				InstallationSynthesis.Cleanup();
				InstallationSynthesis = null;
			}

			if (ClientSynthesis != null)
			{
				ClientSynthesis.Cleanup();
				ClientSynthesis = null;
			}
		}

		/// <summary>
		/// Sets the current view model as printable view model.
		/// </summary>
		/// <param name="parameters">navigation parameters for report view model.</param>
		public override void SetAsPrintableViewModel(IDictionary<String, String> parameters)
		{
			// Guards against building the page twice when it is asked to print more than once.
			if (!IsPrinting)
			{
				Guid installationId = Guid.Empty;
				Boolean hasId = false;
				// The key is matched case-sensitively and must be exactly "installationid".
				if (parameters.ContainsKey("installationid"))
				{
					// A value that is not a valid GUID leaves hasId false, and nothing is built or
					// marked as printing.
					hasId = Guid.TryParse(parameters["installationid"], out installationId);
				}

				if (hasId)
				{
					m_InstallationId = installationId;
					Initialize();

					// Set only after a successful build, so a call with a missing or bad id can be
					// retried.
					IsPrinting = true;
				}
			}
		}
	}
}
