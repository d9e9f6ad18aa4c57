namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    #region Using Directives

    using Enumeration;
    using Enumeration.Attribute;

    #endregion

    /// <summary>
    /// <para>BO d'un périphérique radio de type transceiver.</para>
    /// </summary>
    [TypeLearnedDevice(TypeDevice.Unknown)]
    public class AlarmSystemLearnedGenericTransceiverBo : AlarmSystemLearnedDeviceBo
    {
        #region Properties
        #region Public

        /// <summary>
        /// <para>Accesseur de la propriété <see cref="P:GenericTransceiverType" />.</para>
        /// </summary>
        public TypeGenericTransceiverDevice GenericTransceiverType { get; private set; }

        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="AlarmSystemLearnedGenericTransceiverBo" />.</para>
        /// </summary>
        /// <param name="inovaId"><para>Identifiant Inova.</para></param>
        /// <param name="refCode"><para>Code Ref.</para></param>
        /// <param name="name"><para>Nom.</para></param>
        /// <param name="manufacturingDate"><para>Date de fabrication.</para></param>
        /// <param name="deviceIndex"><para>Index du périphérique.</para></param>
        /// <param name="transceiverType"><para>Type de périphérique générique.</para></param>
        /// <exception cref="ArgumentNullException">
        /// <para>Le paramètre <paramref name="inovaId" /> est null.</para> <para>— ou —</para>
        /// <para>Le paramètre <paramref name="name" /> est null.</para>
        /// </exception>
        public AlarmSystemLearnedGenericTransceiverBo(string inovaId, int refCode, string name, int manufacturingDate, int deviceIndex, TypeGenericTransceiverDevice transceiverType) : base(inovaId, refCode, name, manufacturingDate, deviceIndex)
        {
            // Set after the base constructor has checked the id and name, so a null argument
            // throws before this line runs; subclasses pass a fixed value for their kind.
            GenericTransceiverType = transceiverType;
        }

        #endregion
    }
}
