using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
    /// <summary>
    /// Gestion du bloc de paramètres 
    /// Contient des méthodes générique d'accès aux propriétés (MemoryAreaDeviceBo), ainsi que des accès
    /// aux différentes propriétés individuellement.
    /// </summary>
    [TypeDevice(TypeDevice.Plug)]
    [Descriptor(0x3003)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaPlugUserParameters3003Bo : MemoryAreaPlugUserParameters2003Bo
    {
        /// <summary>
        /// Condition d'appel de contrôle cyclique
        /// </summary>
        protected const int USERPARAMS_BACKUPCALLCYCLE_CONDITION_ADDR = 866;
        /// <summary>
        /// Périodicité d'appel de contrôle cyclique
        /// </summary>
        protected const int USERPARAMS_BACKUPCALLCYCLE_PERIOD_ADDR = 867;
        /// <summary>
        /// The plug backup cyclic call periodicity addr
        /// </summary>
        protected const int USERPARAMS_BACKUPCYCLICCALL_PERIODICITY_ADDR = 868;
        /// <summary>
        /// The plug backup cyclic call periodicity maximum value
        /// </summary>
        protected const int USERPARAMS_BACKUPCYCLICCALL_PERIODICITY_MAXVALUE = 60;
        /// <summary>
        /// The plug backup cyclic call periodicity minimum value
        /// </summary>
        protected const int USERPARAMS_BACKUPCYCLICCALL_PERIODICITY_MINVALUE = 1;
        /// <summary>
        /// The plug vds address addition
        /// </summary>
        protected const int USERPARAMS_VDSADDRESSADDITION_ADDR = 855;
        /// <summary>
        /// The plug vds ip port addr
        /// </summary>
        protected const int USERPARAMS_VDSIPPORT_ADDR = 856;
        /// <summary>
        /// The plug vds ip port length.
        /// </summary>
        protected const int USERPARAMS_VDSIPPORT_LENGTH = 2;
        /// <summary>
        /// The plug vds GPRS port addr
        /// </summary>
        protected const int USERPARAMS_VDSGPRSPORT_ADDR = 858;
        /// <summary>
        /// The plug vds GPRS port length.
        /// </summary>
        protected const int USERPARAMS_VDSGPRSPORT_LENGTH = 2;


        /// <summary>
        /// Condition d'appel de contrôle cyclique.
        /// </summary>
        /// <value>The backup cyclic call condition.</value>
        public PlugBackupCyclicCallConditionType BackupCyclicCallCondition
        {
            // Addresses 866, 867 and 868 hold the cyclic call condition, period and periodicity in
            // consecutive bytes.
            get { return GetByteAsEnum<PlugBackupCyclicCallConditionType>(USERPARAMS_BACKUPCALLCYCLE_CONDITION_ADDR); }
            set { SetByte(USERPARAMS_BACKUPCALLCYCLE_CONDITION_ADDR, (byte)value); }
        }
        /// <summary>
        /// Périodicité d'appel de contrôle cyclique.
        /// </summary>
        /// <value>The backup cyclic call period.</value>
        public PlugCallCyclePeriode BackupCyclicCallPeriod
        {
            // The stored byte is read back as PlugCallCyclePeriode, so its values must fit in one
            // byte.
            get { return GetByteAsEnum<PlugCallCyclePeriode>(USERPARAMS_BACKUPCALLCYCLE_PERIOD_ADDR); }
            set { SetByte(USERPARAMS_BACKUPCALLCYCLE_PERIOD_ADDR, (byte)value); }
        }
        /// <summary>
        /// Intervalle d'appel de contrôle cyclique.
        /// </summary>
        /// <value>The backup cyclic call periodicity.</value>
        public byte BackupCyclicCallPeriodicity
        {
            // Periodicity is stored in one byte at 868 and bounded to 1..60. The bounds are passed
            // as max first, then min.
            get { return GetByteAsBoundedValue(USERPARAMS_BACKUPCYCLICCALL_PERIODICITY_ADDR, USERPARAMS_BACKUPCYCLICCALL_PERIODICITY_MAXVALUE, USERPARAMS_BACKUPCYCLICCALL_PERIODICITY_MINVALUE); }
            // The setter uses the same 60/1 bounds as the getter, so a written value reads back
            // inside the same range.
            set { SetByteAsBoundedValue(USERPARAMS_BACKUPCYCLICCALL_PERIODICITY_ADDR, USERPARAMS_BACKUPCYCLICCALL_PERIODICITY_MAXVALUE, USERPARAMS_BACKUPCYCLICCALL_PERIODICITY_MINVALUE, value); }
        }
        /// <summary>
        /// Gets the backup cyclic call periodicity minimum.
        /// USERPARAMS_BACKUPCYCLICCALL_PERIODICITY_MINVALUE
        /// </summary>
        public static byte BackupCyclicCallPeriodicityMin { get { return USERPARAMS_BACKUPCYCLICCALL_PERIODICITY_MINVALUE; } }
        /// <summary>
        /// Gets the backup cyclic call periodicity maximum.
        /// USERPARAMS_BACKUPCYCLICCALL_PERIODICITY_MAXVALUE
        /// </summary>
        public static byte BackupCyclicCallPeriodicityMax { get { return USERPARAMS_BACKUPCYCLICCALL_PERIODICITY_MAXVALUE; } }
        /// <summary>
        /// Ajout de l'entête VDS aux mots de l'adresse système
        /// </summary>
        /// <value>The v ds address addition.</value>
        public AlarmSystemFunctionState VDSAddressAddition
        {
            // A single byte at 855 holds this flag, just before the VDS IP port at 856.
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_VDSADDRESSADDITION_ADDR); }
            set { SetByte(USERPARAMS_VDSADDRESSADDITION_ADDR, (byte)value); }
        }
        /// <summary>
        /// Port de destination UDP pour VDS
        /// </summary>
        /// <value>The vds ip port.</value>
        public UInt16 VDSIPPort
        {
            // BitConverter follows host byte order (little-endian on x86), so the 2-byte port at
            // 856..857 reads low byte first there. The getter and setter use the same conversion.
            get { return BitConverter.ToUInt16(GetBytes(USERPARAMS_VDSIPPORT_ADDR, USERPARAMS_VDSIPPORT_LENGTH), 0); }
            // BitConverter.GetBytes on a UInt16 always yields 2 bytes, matching
            // USERPARAMS_VDSIPPORT_LENGTH.
            set { SetBytes(USERPARAMS_VDSIPPORT_ADDR, BitConverter.GetBytes(value)); }
        }
        /// <summary>
        /// Port de destination UDP pour VDS
        /// </summary>
        /// <value>The vds GPRS port.</value>
        public UInt16 VDSGPRSPort
        {
            // The GPRS port occupies 858..859, directly after the IP port. The byte-order rule is
            // the same as for VDSIPPort.
            get { return BitConverter.ToUInt16(GetBytes(USERPARAMS_VDSGPRSPORT_ADDR, USERPARAMS_VDSGPRSPORT_LENGTH), 0); }
            // This writes exactly 2 bytes, so it cannot spill past 859.
            set { SetBytes(USERPARAMS_VDSGPRSPORT_ADDR, BitConverter.GetBytes(value)); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaPlugUserParameters3003Bo" /> class.
        /// </summary>
        /// <param name="content">Content of memory area as byte array.</param>
        public MemoryAreaPlugUserParameters3003Bo(byte[] content) : base(content) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaPlugUserParameters3003Bo" /> class.
        /// </summary>
        /// <param name="memoryArea">Memory area containing the content as byte array.</param>
        public MemoryAreaPlugUserParameters3003Bo(MemoryAreaBo memoryArea) : base(memoryArea) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaPlugUserParameters3003Bo" /> class.
        /// </summary>
        /// <param name="parameters">Parameters containing memory area as object property.</param>
        public MemoryAreaPlugUserParameters3003Bo(IDictionary<string, object> parameters) : this(GetParameterMemoryArea(parameters)) { }

        /// <summary>
        /// Gets the plug variable correspondent call protocols.
        /// </summary>
        /// <param name="isRTC">if set to <c>true</c> [is RTC].</param>
        /// <param name="isGsmGprs">if set to <c>true</c> [is>GSM>GPRS].</param>
        /// <param name="isAdsl">if set to <c>true</c> [is>ADSL].</param>
        /// <returns>IList&lt;PlugVariableCorrespondentCallProtocol&gt;.</returns>
        public override IList<PlugVariableCorrespondentCallProtocol> GetPlugVariableCorrespondentCallProtocols(bool isRTC, bool isGsmGprs, bool isAdsl)
        {
            IList<PlugVariableCorrespondentCallProtocol> result;
            // NoCall is always listed first. If no line type is set, NoCall is the only entry.
            result = new List<PlugVariableCorrespondentCallProtocol>();
            result.Add(PlugVariableCorrespondentCallProtocol.Inactive);
            if (isAdsl || isGsmGprs)
            {
                result.Add(PlugVariableCorrespondentCallProtocol.IETF);
                result.Add(PlugVariableCorrespondentCallProtocol.ContactID);
                // In this version, ADSL or GSM/GPRS offers IETF, ContactID and IP160_3 only.
                result.Add(PlugVariableCorrespondentCallProtocol.IP160_3);
            }
            if (isGsmGprs)
            {
                result.Add(PlugVariableCorrespondentCallProtocol.Vds2465);
                // The VDS protocols here depend on GSM/GPRS alone.
                result.Add(PlugVariableCorrespondentCallProtocol.Cesa200);
            }
            if (isRTC)
            {
                result.Add(PlugVariableCorrespondentCallProtocol.Cesa200Rtc);
                result.Add(PlugVariableCorrespondentCallProtocol.CesaRtc);
            }
            // The Cesa700200 pair is shared by GSM/GPRS and RTC, and is added once even when both
            // are set.
            if (isGsmGprs || isRTC)
            {
                result.Add(PlugVariableCorrespondentCallProtocol.Cesa700200);
                result.Add(PlugVariableCorrespondentCallProtocol.Cesa700200E);
            }
            return result;
        }

        internal override IList<PlugCreditMonitoringCallProtocol> GetPlugVariableCreditMonitoringCallProtocol()
        {
            // Credit monitoring offers a fixed list, independent of line type, with NoCall placed
            // last.
            return new List<PlugCreditMonitoringCallProtocol> { PlugCreditMonitoringCallProtocol.IETF, PlugCreditMonitoringCallProtocol.ContactID, PlugCreditMonitoringCallProtocol.NoCall };
        }
    }
}
