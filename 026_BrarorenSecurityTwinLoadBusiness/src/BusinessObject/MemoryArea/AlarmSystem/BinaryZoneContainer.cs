namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    #region Using Directives

    using Enumeration;
    using Exception;
    using log4net;
    using System;
    using System.Collections;
    using System.Globalization;

    #endregion

    /// <summary>
    /// <para>Conteneur binaire.</para>
    /// </summary>
    public class BinaryZoneContainer
    {
        #region Static Fields
        #region private

        /// <summary>
        /// <para>Récupère le logger.</para>
        /// </summary>
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea");

        #endregion
        #endregion

        #region Constants

        /// <summary>
        /// <para>Représente la valeur minimale d'index des groupes.</para>
        /// </summary>
        private const int INDEX_MINVALUE = 0;

        /// <summary>
        /// <para>Représente la valeur maximale d'index des groupes.</para>
        /// </summary>
        private const int INDEX_MAXVALUE = 7;

        #endregion

        #region Fields
        #region Private

        /// <summary>
        /// <para>Contient le contenu.</para>
        /// </summary>
        private byte m_ZoneHolder;

        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// <para>Accesseur de la propriété <see cref="P:Content" />.</para>
        /// </summary>
        public byte Content
        {
            get
            {
                return m_ZoneHolder;
            }

            set
            {
                m_ZoneHolder = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="BinaryZoneContainer" />.</para>
        /// </summary>
        /// <param name="content"><para>Content.</para></param>
        public BinaryZoneContainer(byte content)
        {
            m_ZoneHolder = content;
        }

        #endregion

        #region Methods
        #region Private

        /// <summary>
        /// <para>Vérifie que l'index spécifiée est dans les bornes.</para>
        /// </summary>
        /// <param name="index"><para>Index.</para></param>
        /// <exception cref="MemoryAreaOutOfBoundsException">
        /// <para>format invalide.</para>
        /// </exception>
        private void AssertIndexIsValid(byte index)
        {
            // A byte is never below 0, so only values above 7 fail; the range holds the eight bits
            // of one byte.
            if (index < INDEX_MINVALUE || index > INDEX_MAXVALUE)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "The index {0} does not match the minimal ({1}) or maximal ({2}) values.", index.ToString(CultureInfo.InvariantCulture), INDEX_MINVALUE.ToString(CultureInfo.InvariantCulture), INDEX_MAXVALUE.ToString(CultureInfo.InvariantCulture));
                m_Logger.Error(GetType().Name + " - Method AssertIndexIsValid - " + message);
                throw new MemoryAreaOutOfBoundsException(message);
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// <para>Get a status.</para>
        /// </summary>
        /// <param name="index">
        /// <para>Index.</para>
        /// </param>
        /// <returns>
        /// <para>Status.</para>
        /// </returns>
        public bool GetValue(byte index)
        {
            this.AssertIndexIsValid(index);
            // BitArray numbers the bits from least significant, so index 0 is the value 1 and
            // index 7 is the value 128.
            BitArray values = new BitArray(new[] { m_ZoneHolder });
            return values.Get(index);
        }

        /// <summary>
        /// <para>Set a status.</para>
        /// </summary>
        /// <param name="index">
        /// <para>Index.</para>
        /// </param>
        /// <param name="value">
        /// <para>Value.</para>
        /// </param>
        public void SetValue(byte index, bool value)
        {
            this.AssertIndexIsValid(index);
            // The byte is rebuilt through a BitArray; for example 0x05 with index 1 set to true
            // becomes 0x07.
            BitArray values = new BitArray(new[] { m_ZoneHolder });
            values.Set(index, value);
            byte[] result = new byte[1];
            values.CopyTo(result, 0);

            // Writes back only after the bit is set, so a failed bound check leaves the byte
            // unchanged.
            m_ZoneHolder = result[0];
        }

        /// <summary>
        /// <para>Get a status.</para>
        /// </summary>
        /// <param name="group">
        /// <para>Group.</para>
        /// </param>
        /// <returns>
        /// <para>Status.</para>
        /// </returns>
        public bool GetValue(NumberGroup group)
        {
            // The group enum value is used as the bit index, so it has to fall in 0 to 7.
            return GetValue((byte)group);
        }

        /// <summary>
        /// <para>Set a status.</para>
        /// </summary>
        /// <param name="group">
        /// <para>Group.</para>
        /// </param>
        /// <param name="value">
        /// <para>Value.</para>
        /// </param>
        public void SetValue(NumberGroup group, bool value)
        {
            SetValue((byte)group, value);
        }

        /// <summary>
        /// <para>Merge the binary zone container.</para>
        /// </summary>
        /// <param name="target">
        /// <para>Target.</para>
        /// </param>
        public void Merge(BinaryZoneContainer target)
        {
            // Bitwise OR: bits set in either container stay set, none are cleared; for example
            // 0x03 merged with 0x04 gives 0x07. A null target throws NullReferenceException.
            m_ZoneHolder |= target.Content;
        }

        /// <summary>
        /// <para>Indique si les objets spécifiés sont égaux.</para>
        /// </summary>
        /// <param name="obj"><para>Object à comparer.</para></param>
        /// <returns>
        /// <para><see langword="true" /> si l'object en cours est égal à <paramref name="obj" />, sinon <see langword="false" />.</para>
        /// </returns>
        public override bool Equals(object obj)
        {
            BinaryZoneContainer binaryZoneContainer = obj as BinaryZoneContainer;
            return Equals(binaryZoneContainer);
        }

        /// <summary>
        /// <para>Indique si les objets spécifiés sont égaux.</para>
        /// </summary>
        /// <param name="binaryZoneContainer">
        /// <para>Object à comparer.</para>
        /// </param>
        /// <returns>
        /// <para><see langword="true" /> si l'object en cours est égal à <paramref name="binaryZoneContainer" />, sinon <see langword="false" />.</para>
        /// </returns>
        public bool Equals(BinaryZoneContainer binaryZoneContainer)
        {
            if (binaryZoneContainer == null)
            {
                return false;
            }

            // Two containers are equal when their bytes match, so equality follows any change to
            // Content.
            return Content.Equals(binaryZoneContainer.Content);
        }

        /// <summary>
        /// <para>GetHashCode.</para>
        /// </summary>
        /// <returns>
        /// <para>Hashcode.</para>
        /// </returns>
        public override int GetHashCode()
        {
            // Derived only from Content, so it changes whenever a bit is set; a container used as
            // a dictionary key must not be edited while stored.
            return 397 * (int)Content;
        }

        #endregion
        #endregion
    }
}
