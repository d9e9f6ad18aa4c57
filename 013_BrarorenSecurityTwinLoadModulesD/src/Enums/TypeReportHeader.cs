namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Enums
{
    /// <summary>
    /// Header drawn at the top of a page of the installation report (passed by name as the
    /// "reportheadertype" navigation parameter).
    /// </summary>
    public enum TypeReportHeader
    {
        EmptyHeader,
        FrontPageHeader,
        InstallationSummaryHeader,
        DetailedConfigurationHeader,
        HandbadgesSummaryHeader
    }
}
