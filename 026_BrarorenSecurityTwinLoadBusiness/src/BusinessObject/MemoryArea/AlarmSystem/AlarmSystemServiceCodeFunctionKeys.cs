namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    #region Using Directives

    using Enumeration;

    #endregion

    /// <summary>
    /// <para>BO des fonctions associées à un code d'accès du système d'alarme.</para>
    /// </summary>
    public class AlarmSystemServiceCodeFunctionKeys
    {
        #region Fields
        #region private

        /// <summary>
        /// <para>Contient le container.</para>
        /// </summary>
        private BinaryZoneContainer m_BinaryZoneContainer;

        #endregion
        #endregion

        #region Properties
        #region Public

        /// <summary>
        /// <para>Get Content.</para>
        /// </summary>
        public byte Content
        {
            get
            {
                // The byte is read from the wrapped container; each bit is one function key,
                // indexed 0 to 7.
                return m_BinaryZoneContainer.Content;
            }

            private set
            {
                // Replaces the container rather than changing it, so earlier readers of the old
                // container keep the old byte.
                m_BinaryZoneContainer = new BinaryZoneContainer(value);
            }
        }

        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="AlarmSystemServiceCodeFunctionKeys" />.</para>
        /// </summary>
        /// <param name="content">
        /// <para>AlarmSystemServiceCodeFunctionKeys content.</para>
        /// </param>
        public AlarmSystemServiceCodeFunctionKeys(byte content)
        {
            m_BinaryZoneContainer = new BinaryZoneContainer(content);
        }
        #endregion

        #region Methods
        #region Public

        /// <summary>
        /// <para>Get a status.</para>
        /// </summary>
        /// <param name="key">
        /// <para>Key touch.</para>
        /// </param>
        /// <returns>
        /// <para>Status.</para>
        /// </returns>
        public bool GetValue(NumberFunctionKeyExtended key)
        {
            // The enum value is cast to a bit index; values outside 0 to 7 throw
            // MemoryAreaOutOfBoundsException from the container.
            return m_BinaryZoneContainer.GetValue((byte)key);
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
        public void SetValue(NumberFunctionKeyExtended group, bool value)
        {
            // Changes the bit in place; the same 0 to 7 bound applies to the cast enum value.
            m_BinaryZoneContainer.SetValue((byte)group, value);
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
            AlarmSystemServiceCodeFunctionKeys serviceCodeFunctionKeys = obj as AlarmSystemServiceCodeFunctionKeys;
            return Equals(serviceCodeFunctionKeys);
        }

        /// <summary>
        /// <para>Indique si les objets spécifiés sont égaux.</para>
        /// </summary>
        /// <param name="serviceCodeFunctionKeys">
        /// <para>Object à comparer.</para>
        /// </param>
        /// <returns>
        /// <para><see langword="true" /> si l'object en cours est égal à <paramref name="serviceCodeFunctionKeys" />, sinon <see langword="false" />.</para>
        /// </returns>
        public bool Equals(AlarmSystemServiceCodeFunctionKeys serviceCodeFunctionKeys)
        {
            if (serviceCodeFunctionKeys == null)
            {
                return false;
            }

            if (m_BinaryZoneContainer != null)
            {
                // Only the byte is compared, so two key sets with the same bits are equal whatever
                // object holds them.
                return Content.Equals(serviceCodeFunctionKeys.Content);
            }

            return false;
        }

        /// <summary>
        /// <para>GetHashCode.</para>
        /// </summary>
        /// <returns>
        /// <para>Hashcode.</para>
        /// </returns>
        public override int GetHashCode()
        {
            // Matches Equals, which compares only Content; for example a byte of 3 gives 1191.
            return 397 * (int)Content;
        }

        #endregion
        #endregion
    }
}
