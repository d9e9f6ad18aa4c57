namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    #region Using Directives

    using Enumeration;
    using Enumeration.Attribute;

    #endregion

    /// <summary>
    /// <para>BO d'un périphérique radio sans fils de type transmittor.</para>
    /// </summary>
    [TypeLearnedDevice(TypeDevice.TT)]
    public class AlarmSystemLearnedTransmittorBo : AlarmSystemLearnedGenericTransmittorDeviceBo
    {
        #region Constructor

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="AlarmSystemLearnedTransmittorBo" />.</para>
        /// </summary>
        /// <param name="inovaId"><para>Identifiant Inova.</para></param>
        /// <param name="refCode"><para>Code Ref.</para></param>
        /// <param name="name"><para>Nom.</para></param>
        /// <param name="manufacturingDate"><para>Date de fabrication.</para></param>
        /// <param name="deviceIndex"><para>Index du périphérique.</para></param>
        /// <exception cref="ArgumentNullException">
        /// <para>Le paramètre <paramref name="inovaId" /> est null.</para> <para>— ou —</para>
        /// <para>Le paramètre <paramref name="name" /> est null.</para>
        /// </exception>
        public AlarmSystemLearnedTransmittorBo(string inovaId, int refCode, string name, int manufacturingDate, int deviceIndex) : base(inovaId, refCode, name, manufacturingDate, deviceIndex)
        {
        }

        #endregion
    }
}
