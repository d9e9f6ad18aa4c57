namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    #region Using Directives

    using Enumeration;
    using Enumeration.Attribute;
    using log4net;
    using System;
    using System.Globalization;

    #endregion

    /// <summary>
    /// <para>BO d'un périphérique enregistré du système d'alarme.</para>
    /// </summary>
    [TypeLearnedDevice(TypeDevice.Unknown)]
    public abstract class AlarmSystemLearnedDeviceBo
    {
        #region Static Fields

        /// <summary>
        /// <para>Récupère le logger.</para>
        /// </summary>
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea");

        #endregion
        #region Fields
        #region Private

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:SerialNumber" />.</para>
        /// </summary>
        private string m_SerialNumber;

        #endregion
        #endregion

        #region Properties
        #region Public

        /// <summary>
        /// <para>Accesseur de la propriété <see cref="P:DeviceIndex" />.</para>
        /// </summary>
        public int DeviceIndex { get; private set; }

        /// <summary>
        /// <para>Accesseur de la propriété <see cref="P:DeviceNumber" />.</para>
        /// </summary>
        public int DeviceNumber
        {
            // One-based number of the device; index 0 gives number 1.
            get { return DeviceIndex + 1; }
        }

        /// <summary>
        /// <para>Accesseur de la propriété <see cref="P:InovaId" />.</para>
        /// </summary>
        public string InovaId { get; private set; }

        /// <summary>
        /// <para>Accesseur de la propriété <see cref="P:RefCode" />.</para>
        /// </summary>
        public int RefCode { get; private set; }

        /// <summary>
        /// <para>Accesseur de la propriété <see cref="P:Name" />.</para>
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// <para>Accesseur de la propriété <see cref="P:ManufacturingDate" />.</para>
        /// </summary>
        public int ManufacturingDate { get; private set; }

        /// <summary>
        /// <para>Accesseur de la propriété <see cref="P:SerialNumber" />.</para>
        /// </summary>
        public string SerialNumber
        {
            get
            {
                // Built on first read and cached; the parts come from properties with private
                // setters, so the cache stays valid.
                if (string.IsNullOrEmpty(m_SerialNumber))
                {
                    // The constructor already removes dashes, so this Replace has nothing left to
                    // remove.
                    string inovaIdConverted = InovaId.Replace("-", string.Empty);
                    // Four uppercase hex digits; for example RefCode 255 gives "00FF". Values over
                    // 0xFFFF give more digits and lengthen the serial.
                    string refCodeConverted = RefCode.ToString("X4", CultureInfo.InvariantCulture).PadLeft(4, '0');
                    string manufacturingDateConverted = ManufacturingDate.ToString(CultureInfo.InvariantCulture).PadLeft(4, '0');
                    // Order is date, reference, a literal "0", then the id without its first
                    // character; an empty id makes Remove throw ArgumentOutOfRangeException.
                    m_SerialNumber = manufacturingDateConverted + refCodeConverted + "0" + inovaIdConverted.Remove(0, 1);
                }

                return m_SerialNumber;
            }
        }

        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="AlarmSystemLearnedDeviceBo" />.</para>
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
        protected AlarmSystemLearnedDeviceBo(string inovaId, int refCode, string name, int manufacturingDate, int deviceIndex)
        {
            // Both strings are checked before any property is set, and each failure is logged,
            // then thrown.
            if (inovaId == null)
            {
                string message = GetType().Name + " - Constructor AlarmSystemLearnedDeviceBo - The parameter 'inovaId' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("inovaId", "The parameter 'inovaId' is null");
            }

            if (name == null)
            {
                string message = GetType().Name + " - Constructor AlarmSystemLearnedDeviceBo - The parameter 'name' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("name", "The parameter 'name' is null");
            }

            // Dashes are stripped once here, so InovaId never contains "-".
            InovaId = inovaId.Replace("-", string.Empty);
            RefCode = refCode;
            Name = name;
            ManufacturingDate = manufacturingDate;
            DeviceIndex = deviceIndex;
        }

        #endregion
    }
}
