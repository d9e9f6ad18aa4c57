namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;

    /// <summary>
    /// Functions of read-only implementation of a Plug or a Transmittor (plugged) device.
    /// </summary>
    public interface IPluggableDevice3003Bo : IPluggableDevice2003Bo, IPluggableDevice1003Bo, IPluggableDevice003Bo, IDeviceBo
    {
        /// <summary>
        /// Gets or sets the BackupCyclicCallCondition
        /// </summary>
        PlugBackupCyclicCallConditionType BackupCyclicCallCondition { get; set; }

        /// <summary>
        /// Gets or sets the BackupCyclicCallPeriod
        /// </summary>
        PlugCallCyclePeriode BackupCyclicCallPeriod { get; set; }

        /// <summary>
        /// Gets or sets the BackupCyclicCallPeriodicity
        /// </summary>
        byte BackupCyclicCallPeriodicity { get; set; }

        #region VDSIP

        /// <summary>
        /// Gets or sets the VDSAddressAddition
        /// </summary>
        AlarmSystemFunctionState VDSAddressAddition { get; set; }

        /// <summary>
        /// Gets or sets the VDSIPPort
        /// </summary>
        ushort VDSIPPort { get; set; }

        /// <summary>
        /// Gets or sets the VDSGPRSPort
        /// </summary>
        ushort VDSGPRSPort { get; set; }
        #endregion VDSIP
    }
}
