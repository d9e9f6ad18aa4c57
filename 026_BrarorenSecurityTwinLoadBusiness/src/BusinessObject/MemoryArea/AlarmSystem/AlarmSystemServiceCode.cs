namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    #region Using Directives

    using Enumeration;
    using Enumeration.AlarmSystem;
    using log4net;
    using System;

    #endregion

    /// <summary>
    /// <para>BO code d'accès du système d'alarme.</para>
    /// </summary>
    public class AlarmSystemServiceCode : ICloneable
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
        /// <para>Valeur de la propriété <see cref="P:Code" />.</para>
        /// </summary>
        private string m_Code;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:AccessibleGroups" />.</para>
        /// </summary>
        private BinaryZoneContainer m_AccessibleGroups;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:FirstFunctionKeys" />.</para>
        /// </summary>
        private AlarmSystemServiceCodeFunctionKeys m_FirstFunctionKeys;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:SecondFunctionKeys" />.</para>
        /// </summary>
        private AlarmSystemServiceCodeFunctionKeys m_SecondFunctionKeys;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:Activated" />.</para>
        /// </summary>
        private bool m_Activated;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:ProxyBadge" />.</para>
        /// </summary>
        private bool m_ProxyBadge;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:ServiceCode" />.</para>
        /// </summary>
        private bool m_ServiceCode;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:HandBadge" />.</para>
        /// </summary>
        private bool m_HandBadge;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:HandBadgeTensionThreshold" />.</para>
        /// </summary>
        private bool m_HandBadgeTensionThreshold;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:UninitiatedTurningCode" />.</para>
        /// </summary>
        private bool m_UninitiatedTurningCode;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:DesynchronizedCode" />.</para>
        /// </summary>
        private bool m_DesynchronizedCode;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:IdentificationNumber" />.</para>
        /// </summary>
        private byte m_IdentificationNumber;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:TurningCode" />.</para>
        /// </summary>
        private int m_TurningCode;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:CryptedKey" />.</para>
        /// </summary>
        private int m_CryptedKey;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:FirstKeyGenericCode" />.</para>
        /// </summary>
        private AlarmSystemFunctionKey m_FirstKeyGenericCode = AlarmSystemFunctionKey.OffComplete;

        /// <summary>
        /// <para>Valeur de la propriété <see cref="P:SecondKeyGenericCode" />.</para>
        /// </summary>
        private AlarmSystemFunctionKey m_SecondKeyGenericCode = AlarmSystemFunctionKey.OffComplete;

        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// <para>Accesseur de la propriété <see cref="P:ServiceCodeIndex" />.</para>
        /// </summary>
        public int ServiceCodeIndex { get; private set; }

        /// <summary>
        /// <para>Accesseur de la propriété <see cref="P:ServiceCodeNumber" />.</para>
        /// </summary>
        public int ServiceCodeNumber
        {
            // One-based number shown for the code; index 0 gives number 1, so the two always
            // differ by exactly one.
            get { return ServiceCodeIndex + 1; }
        }

        /// <summary>
        /// <para>Accesseur de la propriété <see cref="P:IsFactoryDefault" />.</para>
        /// </summary>
        public bool IsFactoryDefault { get; private set; }

        /// <summary>
        /// <para>Get property <see cref="P:Code" />.</para>
        /// </summary>
        public string Code
        {
            get
            {
                // Returns the stored string as is; an empty string marks a factory-default code,
                // see IsFactoryDefault.
                return m_Code;
            }

            set
            {
                // Changing the code here does not update IsFactoryDefault, which keeps the value
                // computed in the constructor.
                m_Code = value;
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:AccessibleGroups" />.</para>
        /// </summary>
        public BinaryZoneContainer AccessibleGroups
        {
            get
            {
                // Returns the held instance, so a caller that changes bits on it changes this
                // code's groups too.
                return m_AccessibleGroups;
            }

            set
            {
                // Stores a fresh container built from the byte, so the caller's object is not
                // shared afterwards; a null value throws NullReferenceException.
                m_AccessibleGroups = new BinaryZoneContainer(value.Content);
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:FirstFunctionKeys" />.</para>
        /// </summary>
        public AlarmSystemServiceCodeFunctionKeys FirstFunctionKeys
        {
            get
            {
                // Returns the held instance; bit changes made through it change this code
                // directly.
                return m_FirstFunctionKeys;
            }

            set
            {
                // Copies only the byte into a new object so later edits to the argument do not
                // reach this code; null throws NullReferenceException.
                m_FirstFunctionKeys = new AlarmSystemServiceCodeFunctionKeys(value.Content);
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:SecondFunctionKeys" />.</para>
        /// </summary>
        public AlarmSystemServiceCodeFunctionKeys SecondFunctionKeys
        {
            get
            {
                return m_SecondFunctionKeys;
            }

            set
            {
                // Same copy rule as FirstFunctionKeys: a new object from the byte, and null throws
                // NullReferenceException.
                m_SecondFunctionKeys = new AlarmSystemServiceCodeFunctionKeys(value.Content);
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:Activated" />.</para>
        /// </summary>
        public bool Activated
        {
            get
            {
                return m_Activated;
            }

            set
            {
                m_Activated = value;
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:ProxyBadge" />.</para>
        /// </summary>
        public bool ProxyBadge
        {
            get
            {
                return m_ProxyBadge;
            }

            set
            {
                m_ProxyBadge = value;
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:ServiceCode" />.</para>
        /// </summary>
        public bool ServiceCode
        {
            get
            {
                return m_ServiceCode;
            }

            set
            {
                m_ServiceCode = value;
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:HandBadge" />.</para>
        /// </summary>
        public bool HandBadge
        {
            get
            {
                return m_HandBadge;
            }

            set
            {
                m_HandBadge = value;
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:HandBadgeTensionThreshold" />.</para>
        /// </summary>
        public bool HandBadgeTensionThreshold
        {
            get
            {
                return m_HandBadgeTensionThreshold;
            }

            set
            {
                m_HandBadgeTensionThreshold = value;
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:UninitiatedTurningCode" />.</para>
        /// </summary>
        public bool UninitiatedTurningCode
        {
            get
            {
                return m_UninitiatedTurningCode;
            }

            set
            {
                m_UninitiatedTurningCode = value;
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:DesynchronizedCode" />.</para>
        /// </summary>
        public bool DesynchronizedCode
        {
            get
            {
                return m_DesynchronizedCode;
            }

            set
            {
                m_DesynchronizedCode = value;
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:IdentificationNumber" />.</para>
        /// </summary>
        public byte IdentificationNumber
        {
            get
            {
                return m_IdentificationNumber;
            }

            set
            {
                m_IdentificationNumber = value;
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:TurningCode" />.</para>
        /// </summary>
        public int TurningCode
        {
            get
            {
                return m_TurningCode;
            }

            set
            {
                m_TurningCode = value;
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:CryptedKey" />.</para>
        /// </summary>
        public int CryptedKey
        {
            get
            {
                return m_CryptedKey;
            }

            set
            {
                m_CryptedKey = value;
            }
        }

        /// <summary>
        /// <para>Get property <see cref="P:FirstKeyGenericCode" />.</para>
        /// </summary>
        public AlarmSystemFunctionKey FirstKeyGenericCode
        {
            get
            {
                return m_FirstKeyGenericCode;
            }

            set
            {
                m_FirstKeyGenericCode = value;
            }
        }


        /// <summary>
        /// <para>Get property <see cref="P:SecondKeyGenericCode" />.</para>
        /// </summary>
        public AlarmSystemFunctionKey SecondKeyGenericCode
        {
            get
            {
                return m_SecondKeyGenericCode;
            }

            set
            {
                m_SecondKeyGenericCode = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="AlarmSystemServiceCode" />.</para>
        /// </summary>
        /// <param name="index"><para>Index dans la mémoire.</para></param>
        /// <param name="code"><para>Code d'accès.</para></param>
        /// <param name="accessibleGroups">
        /// <para>Groupes accessibles du code.</para>
        /// </param>
        /// <param name="firstFunctionKeys">
        /// <para>Touches de fonction.</para>
        /// </param>
        /// <param name="secondFunctionKeys">
        /// <para>Touches de fonction.</para>
        /// </param>
        /// <param name="activated">
        /// <para>Le code d'accès est en cours d'utilisation.</para>
        /// </param>
        /// <param name="proxyBadge"><para>Mandataire.</para></param>
        /// <param name="serviceCode"><para>Code de service.</para></param>
        /// <param name="handBadge"><para>Badge magnétique.</para></param>
        /// <param name="handBadgeTensionThreshold">
        /// <para>Tension du badge magnétique au dessus du seuil.</para>
        /// </param>
        /// <param name="uninitiatedTurningCode">
        /// <para>Code tournant non initialisé.</para>
        /// </param>
        /// <param name="desynchronizedCode">
        /// <para>Code tournant désynchronisé.</para>
        /// </param>
        /// <param name="identificationNumber">
        /// <para>Numéro identifiant du code tournant.</para>
        /// </param>
        /// <param name="turningCode">
        /// <para>Chiffre clé permettant l'identification du code tournant.</para>
        /// </param>
        /// <param name="cryptedKey">
        /// <para>Chiffre clé encodé.</para>
        /// </param>
        /// <param name="firstKeyGenericCode">
        /// <para>Code associé à la première touche programmée de la télécommande en mode générique.</para>
        /// </param>
        /// <param name="secondKeyGenericCode">
        /// <para>Code associé à la seconde touche programmée de la télécommande en mode générique.</para>
        /// </param>
        public AlarmSystemServiceCode(int index, string code, BinaryZoneContainer accessibleGroups, AlarmSystemServiceCodeFunctionKeys firstFunctionKeys, AlarmSystemServiceCodeFunctionKeys secondFunctionKeys, bool activated, bool proxyBadge, bool serviceCode, bool handBadge, bool handBadgeTensionThreshold, bool uninitiatedTurningCode, bool desynchronizedCode, byte identificationNumber, int turningCode, int cryptedKey, AlarmSystemFunctionKey firstKeyGenericCode, AlarmSystemFunctionKey secondKeyGenericCode)
        {
            // The four reference arguments are checked before any field is set, so a failing call
            // leaves no half-built object; each failure is logged, then thrown.
            if (code == null)
            {
                string message = GetType().Name + " - Constructor AlarmSystemServiceCode - The parameter 'code' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("code", "The parameter 'code' is null");
            }

            if (accessibleGroups == null)
            {
                string message = GetType().Name + " - Constructor AlarmSystemServiceCode - The parameter 'accessibleGroups' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("accessibleGroups", "The parameter 'accessibleGroups' is null");
            }

            if (firstFunctionKeys == null)
            {
                string message = GetType().Name + " - Constructor AlarmSystemServiceCode - The parameter 'firstFunctionKeys' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("firstFunctionKeys", "The parameter 'firstFunctionKeys' is null");
            }

            if (secondFunctionKeys == null)
            {
                string message = GetType().Name + " - Constructor AlarmSystemServiceCode - The parameter 'secondFunctionKeys' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("secondFunctionKeys", "The parameter 'secondFunctionKeys' is null");
            }

            // Unlike the setters, the constructor keeps the passed containers and key objects by
            // reference, without copying.
            ServiceCodeIndex = index;
            // A code of "" marks a factory-default slot; this flag is fixed here and never
            // recomputed.
            IsFactoryDefault = string.IsNullOrEmpty(code);

            m_Code = code;
            m_AccessibleGroups = accessibleGroups;
            m_FirstFunctionKeys = firstFunctionKeys;
            m_SecondFunctionKeys = secondFunctionKeys;
            m_Activated = activated;
            m_ProxyBadge = proxyBadge;
            m_ServiceCode = serviceCode;
            m_HandBadge = handBadge;
            m_HandBadgeTensionThreshold = handBadgeTensionThreshold;
            m_UninitiatedTurningCode = uninitiatedTurningCode;
            m_DesynchronizedCode = desynchronizedCode;
            m_IdentificationNumber = identificationNumber;
            m_TurningCode = turningCode;
            m_CryptedKey = cryptedKey;
            m_FirstKeyGenericCode = firstKeyGenericCode;
            m_SecondKeyGenericCode = secondKeyGenericCode;
        }

        /// <summary>
        /// <para>Instancie un nouvel objet <see cref="AlarmSystemServiceCode" />.</para>
        /// </summary>
        /// <param name="index"><para>Index dans la mémoire.</para></param>
        /// <param name="code"><para>Code d'accès.</para></param>
        /// <param name="accessibleGroups">
        /// <para>Groupes accessibles du code.</para>
        /// </param>
        /// <param name="firstFunctionKeys">
        /// <para>Touches de fonction.</para>
        /// </param>
        /// <param name="activated">
        /// <para>Le code d'accès est en cours d'utilisation.</para>
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <para>Le paramètre <paramref name="code" /> est null.</para> <para>— ou —</para>
        /// <para>Le paramètre <paramref name="accessibleGroups" /> est null.</para>
        /// <para>— ou —</para>
        /// <para>Le paramètre <paramref name="firstFunctionKeys" /> est null.</para>
        /// </exception>
        public AlarmSystemServiceCode(int index, string code, BinaryZoneContainer accessibleGroups, AlarmSystemServiceCodeFunctionKeys firstFunctionKeys, bool activated)
            : this(index, code, accessibleGroups, firstFunctionKeys, new AlarmSystemServiceCodeFunctionKeys(0), activated, false, false, false, false, false, false, 0, 0, 0, AlarmSystemFunctionKey.OffComplete, AlarmSystemFunctionKey.OffComplete)
        {
        }

        #endregion

        #region Methods
        #region Public

        /// <summary>
        /// <para>Récupère le type du code d'accès.</para>
        /// </summary>
        /// <returns>
        /// <para>Le type de code d'accès.</para>
        /// </returns>
        public AlarmSystemServiceCodeType GetServiceCodeType()
        {
            // Order matters: HandBadge is checked last, so when both badge flags are set the
            // result is HandBadge; with neither set it is ServiceCode.
            AlarmSystemServiceCodeType accessCodeType = AlarmSystemServiceCodeType.ServiceCode;
            if (ProxyBadge)
            {
                accessCodeType = AlarmSystemServiceCodeType.ProxyBadge;
            }

            if (HandBadge)
            {
                accessCodeType = AlarmSystemServiceCodeType.HandBadge;
            }

            return accessCodeType;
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
            // A null or a different type becomes null here, and the typed overload then returns
            // false.
            AlarmSystemServiceCode serviceService = obj as AlarmSystemServiceCode;
            return Equals(serviceService);
        }

        /// <summary>
        /// <para>Indique si les objets spécifiés sont égaux.</para>
        /// </summary>
        /// <param name="systemServiceCode">
        /// <para>Object à comparer.</para>
        /// </param>
        /// <returns>
        /// <para><see langword="true" /> si l'object en cours est égal à <paramref name="systemServiceCode" />, sinon <see langword="false" />.</para>
        /// </returns>
        public bool Equals(AlarmSystemServiceCode systemServiceCode)
        {
            if (systemServiceCode == null)
            {
                return false;
            }

            // Every field takes part, including the derived ServiceCodeNumber and the fixed
            // IsFactoryDefault; a null container or key object on this side makes the result false
            // even if both sides are null.
            return ServiceCodeIndex.Equals(systemServiceCode.ServiceCodeIndex) && ServiceCodeNumber.Equals(systemServiceCode.ServiceCodeNumber) && IsFactoryDefault.Equals(systemServiceCode.IsFactoryDefault) && string.Equals(Code, systemServiceCode.Code) && AccessibleGroups != null && AccessibleGroups.Equals(systemServiceCode.AccessibleGroups) && FirstFunctionKeys != null && FirstFunctionKeys.Equals(systemServiceCode.FirstFunctionKeys) && SecondFunctionKeys != null && SecondFunctionKeys.Equals(systemServiceCode.SecondFunctionKeys) && Activated.Equals(systemServiceCode.Activated) && ProxyBadge.Equals(systemServiceCode.ProxyBadge) && ServiceCode.Equals(systemServiceCode.ServiceCode) && HandBadge.Equals(systemServiceCode.HandBadge) && HandBadgeTensionThreshold.Equals(systemServiceCode.HandBadgeTensionThreshold) && UninitiatedTurningCode.Equals(systemServiceCode.UninitiatedTurningCode) && DesynchronizedCode.Equals(systemServiceCode.DesynchronizedCode) && IdentificationNumber.Equals(systemServiceCode.IdentificationNumber) && TurningCode.Equals(systemServiceCode.TurningCode) && CryptedKey.Equals(systemServiceCode.CryptedKey) && FirstKeyGenericCode.Equals(systemServiceCode.FirstKeyGenericCode) && SecondKeyGenericCode.Equals(systemServiceCode.SecondKeyGenericCode);
        }

        /// <summary>
        /// <para>GetHashCode.</para>
        /// </summary>
        /// <returns>
        /// <para>Hashcode.</para>
        /// </returns>
        public override int GetHashCode()
        {
            // Uses the same fields as Equals, so equal codes hash alike; Code or a null container
            // or key object throws NullReferenceException here. Because of precedence only
            // ServiceCodeIndex is multiplied by 397 before the XORs.
            return 397 * ServiceCodeIndex.GetHashCode() ^ ServiceCodeNumber.GetHashCode() ^ IsFactoryDefault.GetHashCode() ^ Code.GetHashCode() ^ AccessibleGroups.GetHashCode() ^ FirstFunctionKeys.GetHashCode() ^ SecondFunctionKeys.GetHashCode() ^ Activated.GetHashCode() ^ ProxyBadge.GetHashCode() ^ ServiceCode.GetHashCode() ^ HandBadge.GetHashCode() ^ HandBadgeTensionThreshold.GetHashCode() ^ UninitiatedTurningCode.GetHashCode() ^ DesynchronizedCode.GetHashCode() ^ IdentificationNumber.GetHashCode() ^ TurningCode.GetHashCode() ^ CryptedKey.GetHashCode() ^ FirstKeyGenericCode.GetHashCode() ^ SecondKeyGenericCode.GetHashCode();
        }

        /// <summary>
        /// <para>Crée un nouvel objet qui est une copie de l'instance actuelle.</para>
        /// </summary>
        /// <returns>
        /// <para>Nouvel objet qui est une copie de l'instance actuelle.</para>
        /// </returns>
        public object Clone()
        {
            // The clone gets its own BinaryZoneContainer and function-key objects, copied through
            // the setters, so a bit set through one is not seen by the other.
            AlarmSystemServiceCode clone = (AlarmSystemServiceCode)MemberwiseClone();
            clone.AccessibleGroups = m_AccessibleGroups;
            clone.FirstFunctionKeys = m_FirstFunctionKeys;
            clone.SecondFunctionKeys = m_SecondFunctionKeys;
            return clone;
        }

        #endregion
        #endregion

    }
}
