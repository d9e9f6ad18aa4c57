namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
    using System.Collections.Generic;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

    /// <summary>
    /// Menu aménagement, plug
    /// </summary>
    [TypeMemoryArea(TypeMemoryArea.FactoryOptionsPlug)]
    [Descriptor(0x00002002)]
    [TypeDevice(TypeDevice.Plug)]
    public class MemoryAreaPlugFactoryOptionsPlug2002Bo : MemoryAreaPlugFactoryOptionsPlug1002Bo
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur basé sur un tableau de bytes.
        /// </summary>
        /// <param name="content">Contenu de la zone mémoire.</param>
        public MemoryAreaPlugFactoryOptionsPlug2002Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Constructeur basé sur un objet BO.
        /// </summary>
        /// <param name="memoryArea">Zone mémoire.</param>
        public MemoryAreaPlugFactoryOptionsPlug2002Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Constructeur basé sur un dictionnaire de paramètres.
        /// </summary>
        /// <param name="parameters">Dictionnaire de paramètres.</param>
        public MemoryAreaPlugFactoryOptionsPlug2002Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {          
        }

        #endregion // Constructeurs

        #region Accesseurs

        /// <summary>
        /// Accesseur du paramètre M06_P08_06_Remonte.
        /// </summary>
        public bool TimezoneInformationLock
        {
            // From descriptor 2002 on, common byte 2 at 0x11 also carries bit 5 for the time zone
            // and bit 6 for the intrusion delay. Together with the inherited bits 0 and 3, only
            // bits 1, 2 and 7 of that byte are left unmapped.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_TIMEZONEINFORMATION_BIT);
            }
        }

        /// <summary>
        /// Accesseur du verrou de délai de transmission d'intrusion.
        /// </summary>
        public bool IntrusionTransmissionDelayLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_INTRUSIONTRANSMISSIONDELAY_BIT);
            }
        }

        /// <summary>
        /// Accesseur du verrou de port de connexion vds2465.
        /// </summary>
        public bool Vds2465ConnexionPortLock
        {
            // Byte 0x10, common lock byte 1, is declared in the 002 class, but only this class
            // reads it. The VdS 2465 locks occupy bits 3 to 7, and bits 0 to 2 are read by no
            // accessor here.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_VDS2465CONNEXIONPORT_BIT);
            }
        }

        /// <summary>
        /// Accesseur du verrou de numéro de clé de chiffrement vds2465.
        /// </summary>
        public bool Vds2465EncryptionKeyNumberLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_VDS2465ENCRYPTIONKEYNUMBER_BIT);
            }
        }

        /// <summary>
        /// Accesseur du verrou de clé de chiffrement vds2465.
        /// </summary>
        public bool Vds2465EncryptionKeyLock
        {
            // Bit 5 locks the encryption key itself, while bit 4 locks only the key number. The
            // two can be set independently of each other.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_VDS2465ENCRYPTIONKEY_BIT);
            }
        }

        /// <summary>
        /// Accesseur du verrou de connexion permanente vds2465.
        /// </summary>
        public bool Vds2465PermanentConnexionLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_VDS2465PERMANENTCONNEXION_BIT);
            }
        }

        /// <summary>
        /// Accesseur du verrou d'adresse opérateur vds2465.
        /// </summary>
        public bool Vds2465AlarmAddressLock
        {
            // Bit 7 of byte 0x10 is the highest bit, so for example a byte value of 0x80 reports
            // only this lock as set.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_VDS2465ALARMADDRESS_BIT);
            }
        }

        #region Attributs

        /// <summary>
        /// Indexe du champ aménagement des verrous d'information de fuseau horaire du paramètre commun 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_TIMEZONEINFORMATION_BIT = 5;

        /// <summary>
        /// Indexe du champ aménagement des verrous de délai de transmission d'intrusion du paramètre commun 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_INTRUSIONTRANSMISSIONDELAY_BIT = 6;

        /// <summary>
        /// Indexe du champ aménagement des verrous de port de connexion vds2465 du paramètre commun 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_VDS2465CONNEXIONPORT_BIT = 3;

        /// <summary>
        /// Indexe du champ aménagement des verrous de numéro de clé de chiffrement des transmissions vds2465 du paramètre commun 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_VDS2465ENCRYPTIONKEYNUMBER_BIT = 4;

        /// <summary>
        /// Indexe du champ aménagement des verrous de clé de chiffrement des transmissions vds2465 du paramètre commun 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_VDS2465ENCRYPTIONKEY_BIT = 5;

        /// <summary>
        /// Indexe du champ aménagement des verrous de connexion permanente vds2465 du paramètre commun 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_VDS2465PERMANENTCONNEXION_BIT = 6;

        /// <summary>
        /// Indexe du champ aménagement des verrous d'adresse opérateur vds2465 du paramètre commun 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_VDS2465ALARMADDRESS_BIT = 7;

        #endregion // Attributs

        #endregion // Accesseurs
    }
}
