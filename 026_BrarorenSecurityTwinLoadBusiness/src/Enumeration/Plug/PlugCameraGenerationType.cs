namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
    /// <summary>
    /// Names camera generations numbered 0 to 8. The first five take implicit values 0 to 4, and
    /// the explicit values from 5 on continue them without a gap.
    /// </summary>
    public enum PlugCameraGenerationType
    {
        Unknown,
        SonyFifthGen,
        SonySixthGen,
        BraleniaFirstGen,
        BraleniaSecondGen,
        Dahua = 5,
        Ipro = 6,
        SieType = 7,
        TruvisionType = 8
    }
}
