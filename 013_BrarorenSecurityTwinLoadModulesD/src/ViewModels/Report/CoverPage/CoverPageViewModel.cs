/*
 * Holds a report cover page's title as a change-notifying property, filled once from print
 * parameters when the view model is prepared for printing.
 */
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.CoverPage
{
    public class CoverPageViewModel : BrarorenViewModelBase
    {
        private string m_ReportCoverPageTitle;
        public string ReportCoverPageTitle
        {
            get
            {
                return m_ReportCoverPageTitle;
            }
            set
            {
                // Notifies only on a real change, so assigning the same title again raises
                // nothing.
                if (m_ReportCoverPageTitle != value)
                {
                    m_ReportCoverPageTitle = value;
                    RaisePropertyChanged(() => ReportCoverPageTitle);
                }
            }
        }
        public CoverPageViewModel()
        {
        }

        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // After the first call sets IsPrinting, later calls leave the title as is.
            if (!IsPrinting)
            {
                // A missing key keeps the current title.
                if (parameters.ContainsKey("reportcoverpagetitle"))
                {
                    ReportCoverPageTitle = parameters["reportcoverpagetitle"];
                }

                IsPrinting = true;
            }
        }
    }
}
