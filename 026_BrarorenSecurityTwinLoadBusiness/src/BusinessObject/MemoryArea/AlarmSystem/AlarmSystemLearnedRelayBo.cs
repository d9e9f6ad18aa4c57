namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    #region Using Directives

    using Enumeration;
    using Enumeration.Attribute;

    #endregion

    /// <summary>
    /// <para>BO d'un périphérique radio de type Relais de sortie.</para>
    /// </summary>
    [TypeLearnedDevice(TypeDevice.Relay)]
    public class AlarmSystemLearnedRelayBo : AlarmSystemLearnedGenericTransceiverBo
    {
        #region Constructor

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="AlarmSystemLearnedRelayBo" />.</para>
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
        public AlarmSystemLearnedRelayBo(string inovaId, int refCode, string name, int manufacturingDate, int deviceIndex) : base(inovaId, refCode, name, manufacturingDate, deviceIndex, TypeGenericTransceiverDevice.Relay)
        {
        }

        #endregion
    }
}
