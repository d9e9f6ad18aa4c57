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
    [Descriptor(0x00002)]
    [TypeDevice(TypeDevice.Plug)]
    public class MemoryAreaPlugFactoryOptionsPlug002Bo : MemoryAreaPlugFactoryOptionsPlugBo
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur basé sur un tableau de bytes.
        /// </summary>
        /// <param name="content">Contenu de la zone mémoire.</param>
        public MemoryAreaPlugFactoryOptionsPlug002Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Constructeur basé sur un objet BO.
        /// </summary>
        /// <param name="memoryArea">Zone mémoire.</param>
        public MemoryAreaPlugFactoryOptionsPlug002Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Constructeur basé sur un dictionnaire de paramètres.
        /// </summary>
        /// <param name="parameters">Dictionnaire de paramètres.</param>
        public MemoryAreaPlugFactoryOptionsPlug002Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {            
        }

        #endregion // Constructeurs

        #region Accesseurs

        /// <summary>
        /// Accesseur du paramètre M06_P08_03_Remonte.
        /// </summary>
        public bool MediaSupervisionRTCLock
        {
            // Reads bit 2 of byte 0x11, the common-2 lock byte. The 1002 descriptor adds bit 3 and
            // the 2002 descriptor adds bits 5 and 6 of this same byte, so keep the bit numbers
            // apart when adding locks here.
            get
            {
                // GetBit takes a byte address within the area content and a bit index from 0 to 7.
                // The area must reach at least offset 0x2B for every accessor in this class to
                // find its byte.
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_MEDIASUPERVISIONRTC_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P09_01_Remonte.
        /// </summary>
        public bool RemoteMonitoringCallLock
        {
            // Byte 0x12 holds four locks here: bits 0 and 1 for call handling and operation mode,
            // bits 6 and 7 for ADSL and GSM supervision. Bits 2 to 5 are read by no accessor in
            // this class.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON3_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON3_REMOTEMONITORINGCALL_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P09_02_Remonte.
        /// </summary>
        public bool OperationModeLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON3_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON3_OPERATIONMODE_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P09_07_Remonte.
        /// </summary>
        public bool MediaSupervisionADSLLock
        {
            // Bit 6 of byte 0x12. This is the same byte and a neighbouring bit to the GSM
            // supervision lock that follows, so an off-by-one bit index would swap the two flags.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON3_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON3_MEDIASUPERVISIONADSL_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P09_08_Remonte.
        /// </summary>
        public bool MediaSupervisionGSMLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON3_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON3_MEDIASUPERVISIONGSM_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P10_01_Remonte.
        /// </summary>
        public bool TensionAnomaliesTransmissionLock
        {
            // Byte 0x13 is common lock byte 4. Bits 0 and 2 to 7 are mapped, and bit 1 is read by
            // no accessor here.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_TENSIONANOMALIESTRANSMISSION_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P10_03_Remonte.
        /// </summary>
        public bool CallCycleLock
        {
            // Bits 2, 3 and 4 of byte 0x13 are three separate locks: the call cycle itself, its
            // first hour and its period. Each one can be set on its own.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_CALLCYCLE_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P10_04_Remonte.
        /// </summary>
        public bool FirstCallCycleHourLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_FIRSTCALLCYCLEHOUR_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P10_05_Remonte.
        /// </summary>
        public bool CallCyclePeriodeLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_CALLCYCLEPERIODE_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P10_06_Remonte.
        /// </summary>
        public bool IPMediaTypeLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_IPMEDIATYPE_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P10_07_Remonte.
        /// </summary>
        public bool VocalMediaTypeLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_VOCALMEDIATYPE_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P10_08_Remonte.
        /// </summary>
        public bool OnOffTransmissionLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_ONOFFTRANSMISSION_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P11_01_Remonte.
        /// </summary>
        public bool CreditMonitoringLock
        {
            // Byte 0x14, the first GSM/GPRS lock byte, uses only bits 0 to 2. The
            // credit-monitoring state lock is not here; it is bit 7 of byte 0x15.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS1_CREDITMONITORING_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P11_02_Remonte.
        /// </summary>
        public bool SIMValidityStateLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS1_SIMVALIDITYSTATE_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P11_03_Remonte.
        /// </summary>
        public bool SIMValidityDateLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS1_SIMVALIDITYDATE_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P12_01_Remonte.
        /// </summary>
        public bool GSMAntennaTypeLock
        {
            // All eight bits of byte 0x15 are mapped, from bit 0 for the antenna type to bit 7 for
            // the credit-monitoring state.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_GSMANTENNATYPE_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P12_02_Remonte.
        /// </summary>
        public bool RingbellsNumberBeforeGSMPickupLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_RINGBELLSNUMBERBEFOREGSMPICKUP_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P12_03_Remonte.
        /// </summary>
        public bool GSMPINCodeLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_GSMPINCODE_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P12_04_Remonte.
        /// </summary>
        public bool GPRSParametersLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_GPRSPARAMETERS_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P12_05_Remonte.
        /// </summary>
        public bool MMSParametersLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_MMSPARAMETERS_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P12_06_Remonte.
        /// </summary>
        public bool MMSParameterUrlLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_MMSPARAMETERURL_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P12_07_Remonte.
        /// </summary>
        public bool MMSParameterPortLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_MMSPARAMETERPORT_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P12_08_Remonte.
        /// </summary>
        public bool CreditMonitoringStateLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_CREDITMONITORINGSTATE_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P13_01_Remonte.
        /// </summary>
        public bool RingbellsNumberBeforeRTCPickupLock
        {
            // Byte 0x16 holds the phone-line locks in bits 0 to 2.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSRTC_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSRTC_RINGBELLSNUMBERBEFORERTCPICKUP_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P13_02_Remonte.
        /// </summary>
        public bool RingbellsNumberDoubleCallLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSRTC_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSRTC_RINGBELLSNUMBERDOUBLECALL_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P13_03_Remonte.
        /// </summary>
        public bool RTCDiallingCodeForPABXExitLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSRTC_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSRTC_RTCDIALLINGCODEFORPABXEXIT_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P14_01_Remonte.
        /// </summary>
        public bool DHCPServiceStateLock
        {
            // Reads byte 0x18, the second ADSL lock byte, whose bits 0 to 5 are mapped. The first
            // ADSL byte at 0x17 is declared, but no accessor in this class reads it.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSADSL2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSADSL2_DHCPSERVICESTATE_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P14_02_Remonte.
        /// </summary>
        public bool StaticIPAddressLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSADSL2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSADSL2_STATICIPADDRESS_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P14_03_Remonte.
        /// </summary>
        public bool StaticSubnetMaskLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSADSL2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSADSL2_STATICSUBNETMASK_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P14_04_Remonte.
        /// </summary>
        public bool StaticGatewayAddressLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSADSL2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSADSL2_STATICGATEWAYADDRESS_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P14_05_Remonte.
        /// </summary>
        public bool PrimaryDNSAddressLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSADSL2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSADSL2_PRIMARYDNSADDRESS_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P14_06_Remonte.
        /// </summary>
        public bool SecondaryDNSAddressLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSADSL2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSADSL2_SECONDARYDNSADDRESS_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P16_01_Remonte.
        /// </summary>
        public bool Correspondent5Lock
        {
            // Byte 0x1A covers correspondents 5 to 8 in bits 0 to 3 and the system correspondent
            // in bit 4. Correspondents 1 to 4 are in byte 0x1B, not here.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_CORRESPONDENT5_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P16_02_Remonte.
        /// </summary>
        public bool Correspondent6Lock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_CORRESPONDENT6_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P16_03_Remonte.
        /// </summary>
        public bool Correspondent7Lock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_CORRESPONDENT7_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P16_04_Remonte.
        /// </summary>
        public bool Correspondent8Lock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_CORRESPONDENT8_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P16_05_Remonte.
        /// </summary>
        public bool CorrespondentSystemLock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_CORRESPONDENTSYSTEM_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P17_01_Remonte.
        /// </summary>
        public bool CorrespondentCallCycle1Lock
        {
            // Byte 0x1B uses bits 0 to 2 for the call cycles of correspondents 1 to 3 and bits 4
            // to 7 for correspondents 1 to 4. Bit 3 is read by no accessor here.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENTCALLCYCLE1_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P17_02_Remonte.
        /// </summary>
        public bool CorrespondentCallCycle2Lock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENTCALLCYCLE2_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P17_03_Remonte.
        /// </summary>
        public bool CorrespondentCallCycle3Lock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENTCALLCYCLE3_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P17_05_Remonte.
        /// </summary>
        public bool Correspondent1Lock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENT1_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P17_06_Remonte.
        /// </summary>
        public bool Correspondent2Lock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENT2_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P17_07_Remonte.
        /// </summary>
        public bool Correspondent3Lock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENT3_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P17_08_Remonte.
        /// </summary>
        public bool Correspondent4Lock
        {
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENT4_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P19_01_Remonte.
        /// </summary>
        public bool FSKCodeLock
        {
            // Reads bit 0 of byte 0x1D; the constant behind it names the FSK code cycle count.
            // Byte 0x1C is read by no accessor in this class.
            get
            {
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSFSKCODE1_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSFSKCODE1_FSKCODECYCLES_BIT);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P02_06_Remonte.
        /// </summary>
        public AlarmSystemFunctionState IPMedia
        {
            // The fitted-media fields are whole bytes at 0x29 to 0x2B, not bits. Each byte is read
            // as an AlarmSystemFunctionState.
            get
            {
                // The raw byte is converted to the enum by GetByteAsEnum. What it yields for a
                // value outside the enum's members depends on that helper.
                return GetByteAsEnum<AlarmSystemFunctionState>(FACTOOP_IPMEDIA_ADDR);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P02_07_Remonte.
        /// </summary>
        public AlarmSystemFunctionState RTCMedia
        {
            get
            {
                return GetByteAsEnum<AlarmSystemFunctionState>(FACTOOP_RTCMEDIA_ADDR);
            }
        }

        /// <summary>
        /// Accesseur du paramètre M06_P02_08_Remonte.
        /// </summary>
        public AlarmSystemFunctionState GSMGPRSMedia
        {
            get
            {
                return GetByteAsEnum<AlarmSystemFunctionState>(FACTOOP_GSMGPRSMEDIA_ADDR);
            }
        }

        #region Attributs

        /// <summary>
        /// Addresse du champ aménagement des verrous du paramètre commun 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON1_ADDR = 0x10;

        /// <summary>
        /// Addresse du champ aménagement des verrous du paramètre commun 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_ADDR = 0x11;

        /// <summary>
        /// Indexe du champ aménagement des verrous de supervision du paramètre commun 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_MEDIASUPERVISIONRTC_BIT = 2;

        /// <summary>
        /// Addresse du champ aménagement des verrous du paramètre commun 3.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON3_ADDR = 0x12;

        /// <summary>
        /// Indexe du champ aménagement des verrous de gestion appel en télésurveillance du paramètre commun 3.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON3_REMOTEMONITORINGCALL_BIT = 0;

        /// <summary>
        /// Indexe du champ aménagement des verrous du mode fonctionnement du paramètre commun 3.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON3_OPERATIONMODE_BIT = 1;

        /// <summary>
        /// Indexe du champ aménagement des verrous de supervision adsl du paramètre commun 3.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON3_MEDIASUPERVISIONADSL_BIT = 6;

        /// <summary>
        /// Indexe du champ aménagement des verrous de supervision gsm du paramètre commun 3.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON3_MEDIASUPERVISIONGSM_BIT = 7;

        /// <summary>
        /// Addresse du champ aménagement des verrous du paramètre commun 4.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_ADDR = 0x13;

        /// <summary>
        /// Indexe du champ aménagement des verrous de transmission des anomalies de tension du paramètre commun 4.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_TENSIONANOMALIESTRANSMISSION_BIT = 0;

        /// <summary>
        /// Indexe du champ aménagement des verrous de cycle d'appel du paramètre commun 4.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_CALLCYCLE_BIT = 2;

        /// <summary>
        /// Indexe du champ aménagement des verrous de première heure de cycle du paramètre commun 4.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_FIRSTCALLCYCLEHOUR_BIT = 3;

        /// <summary>
        /// Indexe du champ aménagement des verrous de période de cycle d'appel du paramètre commun 4.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_CALLCYCLEPERIODE_BIT = 4;

        /// <summary>
        /// Indexe du champ aménagement des verrous de type de media ip du paramètre commun 4.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_IPMEDIATYPE_BIT = 5;

        /// <summary>
        /// Indexe du champ aménagement des verrous de type de media vocal du paramètre commun 4.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_VOCALMEDIATYPE_BIT = 6;

        /// <summary>
        /// Indexe du champ aménagement des verrous de transmission marche/arrêt du paramètre commun 4.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON4_ONOFFTRANSMISSION_BIT = 7;

        /// <summary>
        /// Addresse du champ aménagement des verrous du paramètre gsm/gprs 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS1_ADDR = 0x14;

        /// <summary>
        /// Indexe du champ aménagement des verrous de surveillance du crédit du paramètre gsm/gprs 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS1_CREDITMONITORING_BIT = 0;

        /// <summary>
        /// Indexe du champ aménagement des verrous l'état de validité du paramètre gsm/gprs 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS1_SIMVALIDITYSTATE_BIT = 1;

        /// <summary>
        /// Indexe du champ aménagement des verrous de date de validité du paramètre gsm/gprs 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS1_SIMVALIDITYDATE_BIT = 2;

        /// <summary>
        /// Addresse du champ aménagement des verrous du paramètre gsm/gprs 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_ADDR = 0x15;

        /// <summary>
        /// Indexe du champ aménagement des verrous de type d'antenne gsm du paramètre gsm/gprs 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_GSMANTENNATYPE_BIT = 0;

        /// <summary>
        /// Indexe du champ aménagement des verrous de nombre de sonneries avant décrochage gsm du paramètre gsm/gprs 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_RINGBELLSNUMBERBEFOREGSMPICKUP_BIT = 1;

        /// <summary>
        /// Indexe du champ aménagement des verrous de code pin gsm du paramètre gsm/gprs 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_GSMPINCODE_BIT = 2;

        /// <summary>
        /// Indexe du champ aménagement des verrous de paramètres gprs du paramètre gsm/gprs 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_GPRSPARAMETERS_BIT = 3;

        /// <summary>
        /// Indexe du champ aménagement des verrous de paramètres mms du paramètre gsm/gprs 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_MMSPARAMETERS_BIT = 4;

        /// <summary>
        /// Indexe du champ aménagement des verrous de paramètres url mms du paramètre gsm/gprs 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_MMSPARAMETERURL_BIT = 5;

        /// <summary>
        /// Indexe du champ aménagement des verrous de paramètres port mms du paramètre gsm/gprs 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_MMSPARAMETERPORT_BIT = 6;

        /// <summary>
        /// Indexe du champ aménagement des verrous de monitoring du crédit du paramètre gsm/gprs 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSGSMGPRS2_CREDITMONITORINGSTATE_BIT = 7;

        /// <summary>
        /// Addresse du champ aménagement des verrous du paramètre rtc.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSRTC_ADDR = 0x16;

        /// <summary>
        /// Indexe du champ aménagement des verrous de nombre de sonneries avant décrochage du paramètre rtc.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSRTC_RINGBELLSNUMBERBEFORERTCPICKUP_BIT = 0;

        /// <summary>
        /// Indexe du champ aménagement des verrous de nombre de sonneries en double appel du paramètre rtc.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSRTC_RINGBELLSNUMBERDOUBLECALL_BIT = 1;

        /// <summary>
        /// Indexe du champ aménagement des verrous de code numéro de sortie de PABX du paramètre rtc.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSRTC_RTCDIALLINGCODEFORPABXEXIT_BIT = 2;

        /// <summary>
        /// Addresse du champ aménagement des verrous du paramètre adsl 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSADSL1_ADDR = 0x17;

        /// <summary>
        /// Addresse du champ aménagement des verrous du paramètre adsl 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSADSL2_ADDR = 0x18;

        /// <summary>
        /// Indexe du champ aménagement des verrous de dhcp du paramètre adsl 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSADSL2_DHCPSERVICESTATE_BIT = 0;

        /// <summary>
        /// Indexe du champ aménagement des verrous d'adresse ip statique du paramètre adsl 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSADSL2_STATICIPADDRESS_BIT = 1;

        /// <summary>
        /// Indexe du champ aménagement des verrous de masque de sous sous-réseau statique du paramètre adsl 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSADSL2_STATICSUBNETMASK_BIT = 2;

        /// <summary>
        /// Indexe du champ aménagement des verrous d'adresse de passerelle statique du paramètre adsl 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSADSL2_STATICGATEWAYADDRESS_BIT = 3;

        /// <summary>
        /// Indexe du champ aménagement des verrous d'adresse dns primaire du paramètre adsl 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSADSL2_PRIMARYDNSADDRESS_BIT = 4;

        /// <summary>
        /// Indexe du champ aménagement des verrous d'adresse dns secondaire du paramètre adsl 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSADSL2_SECONDARYDNSADDRESS_BIT = 5;

        /// <summary>
        /// Addresse du champ aménagement des verrous du paramètre correspondants 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_ADDR = 0x1A;

        /// <summary>
        /// Indexe du champ aménagement des verrous du correspondant 5 du paramètre correspondants 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_CORRESPONDENT5_BIT = 0;

        /// <summary>
        /// Indexe du champ aménagement des verrous du correspondant 6 du paramètre correspondants 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_CORRESPONDENT6_BIT = 1;

        /// <summary>
        /// Indexe du champ aménagement des verrous du correspondant 7 du paramètre correspondants 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_CORRESPONDENT7_BIT = 2;

        /// <summary>
        /// Indexe du champ aménagement des verrous du correspondant 8 du paramètre correspondants 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_CORRESPONDENT8_BIT = 3;

        /// <summary>
        /// Indexe du champ aménagement des verrous du correpondant système du paramètre correspondants 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS1_CORRESPONDENTSYSTEM_BIT = 4;

        /// <summary>
        /// Addresse du champ aménagement des verrous du paramètre correspondants 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_ADDR = 0x1B;

        /// <summary>
        /// Indexe du champ aménagement des verrous du cycle applicable au correspondant 1 du paramètre correspondants 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENTCALLCYCLE1_BIT = 0;

        /// <summary>
        /// Indexe du champ aménagement des verrous du cycle applicable au correspondant 2 du paramètre correspondants 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENTCALLCYCLE2_BIT = 1;

        /// <summary>
        /// Indexe du champ aménagement des verrous du cycle applicable au correspondant 3 du paramètre correspondants 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENTCALLCYCLE3_BIT = 2;

        /// <summary>
        /// Indexe du champ aménagement des verrous du correspondant 1 du paramètre correspondants 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENT1_BIT = 4;

        /// <summary>
        /// Indexe du champ aménagement des verrous du correspondant 2 du paramètre correspondants 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENT2_BIT = 5;

        /// <summary>
        /// Indexe du champ aménagement des verrous du correspondant 3 du paramètre correspondants 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENT3_BIT = 6;

        /// <summary>
        /// Indexe du champ aménagement des verrous du correspondant 4 du paramètre correspondants 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCORRESPONDENTS2_CORRESPONDENT4_BIT = 7;

        /// <summary>
        /// Addresse du champ aménagement des verrous du paramètre code fsk 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSFSKCODE1_ADDR = 0x1D;

        /// <summary>
        /// Indexe du champ aménagement des verrous du nombre de cycles du code fsk du paramètre code fsk 1.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSFSKCODE1_FSKCODECYCLES_BIT = 0;

        /// <summary>
        /// Addresse du champ media ip du paramètre médias installés.
        /// </summary>
        protected const int FACTOOP_IPMEDIA_ADDR = 0x29;

        /// <summary>
        /// Addresse du champ media rtc du paramètre médias installés.
        /// </summary>
        protected const int FACTOOP_RTCMEDIA_ADDR = 0x2A;

        /// <summary>
        /// Addresse du champ media gsm/gprs du paramètre médias installés.
        /// </summary>
        protected const int FACTOOP_GSMGPRSMEDIA_ADDR = 0x2B;

        #endregion // Attributs

        #endregion // Accesseurs
    }
}
