/*
 * Copies access codes from one configured device to a list of target devices, then saves the
 * configuration and reports whether the save reported a failure. The public TransferAccessCodes
 * checks its arguments and looks up each device through the configuration service. For each target
 * found, it reads the source into an AccessCodesContentBo and writes that content to the target,
 * choosing the reader and the writer by device type. Reading blanks hand-badge and empty
 * service-code slots. Writing first clears the target's service codes, raising HandBadgeDeleted
 * for each non-empty hand badge removed, and then blanks proxy badges. The result comes from a
 * SavingFailed handler that is attached only for the duration of SaveConfiguration.
 */
#region - References -

using System;
using System.Collections.Generic;
using System.Linq;

using log4net;

using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;

using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;

using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;

#endregion

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    /// <summary>
    /// Holds no device state of its own: every call reads devices from the configuration service
    /// and writes changes back into them, so separate calls share only that service and the event
    /// subscribers.
    /// </summary>
    public class AccessCodesService : IAccessCodesService, ICompositeService, IDisposable
    {
        #region - Attributes -

        /// <summary>
        /// Static, so every instance writes to the same named logger.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");

        private bool m_Disposed;

        #endregion

        #region - References -

        /// <summary>
        /// Supplies the devices and persists them. It is set once in the constructor and is never
        /// null afterwards, which is why later code dereferences it without a check.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        #endregion

        #region - Events -

        /// <summary>
        /// Raised synchronously while a target's service codes are cleared, once for each removed
        /// hand badge whose code is non-empty. Its arguments are the target's Inova address, its
        /// type and the removed code. This happens before SaveConfiguration runs, so a subscriber
        /// sees the deletion even if the save later fails.
        /// </summary>
        public event Action<string, TypeDevice, string> HandBadgeDeleted;

        #endregion

        #region - Constructor(s)/Destructor -

        public AccessCodesService(IConfigurationService configurationService)
        {
            // Rejecting null here lets every other member call m_ConfigurationService without
            // guarding it.
            if (configurationService == null)
            {
                var error = GetType().Name + " - Constructor 'AccessCodesService' - The parameter 'configurationService' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;
        }

        #endregion

        #region - Methods Public -

        /// <summary>
        /// Transfers the access-codes from one device to other, and returns whether saving the target device values went well, or not.
        /// </summary>
        /// <param name="sourceAddressInova">The Inova address of the source device.</param>
        /// <param name="sourceTypeDevice">The type of the source device.</param>
        /// <param name="targets">The collection of device addresses and types to update.</param>
        /// <returns>Whether saving the target devices went well or not.</returns>
        public bool TransferAccessCodes(string sourceAddressInova, TypeDevice sourceTypeDevice, IList<Tuple<string, TypeDevice>> targets)
        {
            // The check keeps the message from being built when info logging is off.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - TransferAccessCodes called with parameters[addressInova : " + sourceAddressInova + "][typeDevice : " + sourceTypeDevice + "][targets : " + targets + "].");
            }

            if (sourceAddressInova == null)
            {
                var error = GetType().Name + " - Method TransferAccessCodes - The parameter 'sourceAddressInova' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("sourceAddressInova", "The parameter 'sourceAddressInova' is null");
            }

            if (targets == null)
            {
                var error = GetType().Name + " - Method TransferAccessCodes - The parameter 'targets' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("targets", "The parameter 'targets' is null");
            }

            // Only AlarmSystem, Command and TT sources are accepted, and any other type throws
            // before a device is fetched. These are the three types the private dispatchers below
            // know how to read and write.
            switch (sourceTypeDevice)
            {
                case TypeDevice.AlarmSystem:
                case TypeDevice.Command:
                case TypeDevice.TT:
                    break;

                default:
                    var error = GetType().Name + " - Method TransferAccessCodes - The parameter 'sourceTypeDevice' is not valid.";
                    m_Logger.Error(error);
                    throw new ArgumentException("The parameter 'sourceTypeDevice' is not valid", "sourceTypeDevice");
            }

            // Stays true unless SavingFailed fires during the save. With an empty target list, the
            // save still runs and its outcome is returned.
            var savingWentWell = true;
            var sourceDevice = m_ConfigurationService.GetDevice(sourceAddressInova, sourceTypeDevice);

            // When the source address is not found, no target is touched, nothing is saved and the
            // method returns true.
            if (sourceDevice != null)
            {
                foreach (var target in targets)
                {
                    var targetAddressInova = target.Item1;
                    var targetTypeDevice = target.Item2;

                    // Targets are validated inside the loop, not up front. If the third target is
                    // invalid, the first two have already been changed in memory when the
                    // exception is thrown, and SaveConfiguration is never reached.
                    if (targetAddressInova == null)
                    {
                        var error = GetType().Name + " - Method TransferAccessCodes - The tuple parameter 'targetAddressInova' is null.";
                        m_Logger.Error(error);
                        throw new ArgumentException("The tuple parameter 'targetAddressInova' is not valid", "targetAddressInova");
                    }

                    switch (targetTypeDevice)
                    {
                        case TypeDevice.AlarmSystem:
                        case TypeDevice.Command:
                        case TypeDevice.TT:
                            break;

                        default:
                            var error = GetType().Name + " - Method TransferAccessCodes - The tuple parameter 'targetTypeDevice' is not valid.";
                            m_Logger.Error(error);
                            throw new ArgumentException("The tuple parameter 'targetTypeDevice' is not valid", "targetTypeDevice");
                    }

                    // A target address that is not found is skipped silently rather than reported.
                    var targetDevice = m_ConfigurationService.GetDevice(targetAddressInova, targetTypeDevice);

                    if (targetDevice != null)
                    {
                        // The source is read again for every target, so each target gets its own
                        // content object built from the unchanged source.
                        TransferAccessCodes(sourceDevice, targetDevice);
                    }
                }

                // The lambda captures the local savingWentWell, so raising SavingFailed changes
                // the value this method later returns.
                Action onSavingFailed = () =>
                    {
                        savingWentWell = false;
                    };

                try
                {
                    // The handler is attached just before the save and detached in finally, so
                    // only failures raised in between affect the result.
                    m_ConfigurationService.SavingFailed += onSavingFailed;

                    m_ConfigurationService.SaveConfiguration();
                }
                catch (ArgumentNullException excp)
                {
                    // ArgumentNullException and ArgumentOutOfRangeException derive from
                    // ArgumentException, so they must be caught before it or their clauses would
                    // be unreachable. Every catch logs the error and rethrows it wrapped in
                    // AccessCodesServiceException, keeping the original as the inner exception.
                    var error = GetType().Name + " - Method TransferAccessCodes - An argument null exception occurs: " + excp.Message;
                    m_Logger.Error(error);

                    throw new AccessCodesServiceException(error, excp);
                }
                catch (ArgumentOutOfRangeException excp)
                {
                    var error = GetType().Name + " - Method TransferAccessCodes - An argument out of exception occurs: " + excp.Message;
                    m_Logger.Error(error);

                    throw new AccessCodesServiceException(error, excp);
                }
                catch (ArgumentException excp)
                {
                    var error = GetType().Name + " - Method TransferAccessCodes - An argument exception occurs: " + excp.Message;
                    m_Logger.Error(error);

                    throw new AccessCodesServiceException(error, excp);
                }
                catch (ConfigurationServiceException excp)
                {
                    var error = GetType().Name + " - Method TransferAccessCodes - A configuration service exception occurs: " + excp.Message;
                    m_Logger.Error(error);

                    throw new AccessCodesServiceException(error, excp);
                }
                finally
                {
                    // Detaching matters because the configuration service outlives this call. A
                    // handler left attached would keep flipping a dead local on later saves, and
                    // the handlers would pile up.
                    m_ConfigurationService.SavingFailed -= onSavingFailed;
                }
            }

            // Exceptions thrown while devices are being modified, before the try block, are not
            // wrapped and reach the caller unchanged.
            return savingWentWell;
        }

        #endregion

        #region - IDisposable -

        /// <summary>
        /// Standard dispose pattern: it marks the instance disposed and suppresses finalization. No
        /// resources are released here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            m_Disposed = true;
        }

        #endregion

        #region - Methods Private -

        #region - Transfer Methods -

        /// <summary>
        /// Chooses a reader by the source's Type and casts with as. If the runtime object lacks the
        /// expected interface or class, the reader receives null and returns null, and the target
        /// is left unchanged. An unknown type also results in no write.
        /// </summary>
        private void TransferAccessCodes(DeviceBo sourceDevice, DeviceBo targetDevice)
        {
            if (sourceDevice != null && targetDevice != null)
            {
                AccessCodesContentBo content = null;

                switch (sourceDevice.Type)
                {
                    case Services.ServicesContract.Enumeration.TypeDevice.AlarmSystem:
                        {
                            content = ReadAccessCodesFromAlarmSystem(sourceDevice as IAlarmSystemDeviceBo);
                            break;
                        }
                    case Services.ServicesContract.Enumeration.TypeDevice.Command:
                        {
                            content = ReadAccessCodesFromCommand(sourceDevice as CommandDevice601Bo);
                            break;
                        }
                    case Services.ServicesContract.Enumeration.TypeDevice.TT:
                        {
                            content = ReadAccessCodesFromTransmittor(sourceDevice as ITransmittorDeviceBo);
                            break;
                        }
                    default:
                        break;
                }

                if (content != null)
                {
                    TransferAccessCodes(targetDevice, content);
                }
            }
        }

        /// <summary>
        /// Chooses a writer by the target's Type. The writer decides how much of the content
        /// applies, since transmitters take only the access codes.
        /// </summary>
        private void TransferAccessCodes(DeviceBo targetDevice, AccessCodesContentBo content)
        {
            if (targetDevice != null && content != null)
            {
                switch (targetDevice.Type)
                {
                    case Services.ServicesContract.Enumeration.TypeDevice.AlarmSystem:
                        {
                            TransferAccessCodesToAlarmSystem(targetDevice as IAlarmSystemDeviceBo, content);
                            break;
                        }
                    case Services.ServicesContract.Enumeration.TypeDevice.Command:
                        {
                            TransferAccessCodesToCommand(targetDevice as CommandDevice601Bo, content);
                            break;
                        }
                    case Services.ServicesContract.Enumeration.TypeDevice.TT:
                        {
                            TransferAccessCodesToTransmittor(targetDevice as ITransmittorDeviceBo, content);
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        #endregion

        #region - High level Read methods -

        /// <summary>
        /// Service codes are purged only when the alarm system also implements
        /// IDeviceWithServiceCodes. Otherwise the list from GetServiceCodes is copied as is, hand
        /// badges and empty codes included.
        /// </summary>
        private AccessCodesContentBo ReadAccessCodesFromAlarmSystem(IAlarmSystemDeviceBo alarmSystem)
        {
            AccessCodesContentBo result = null;

            if (alarmSystem != null)
            {
                IList<AlarmSystemServiceCode> readingServiceCodes;
                if (alarmSystem is IDeviceWithServiceCodes)
                {
                    readingServiceCodes = GetPurgedServiceCodesReading(alarmSystem as IDeviceWithServiceCodes);
                }
                else
                {
                    // A new list is built, so later slot replacements do not change the device's
                    // own list object.
                    readingServiceCodes = new List<AlarmSystemServiceCode>(alarmSystem.GetServiceCodes());
                }

                // The constructor takes, in order, the code length, the master, installer,
                // monitoring-operator and video codes, and the service codes.
                result = new AccessCodesContentBo(alarmSystem.AccessCodesLength, alarmSystem.GetAccessCode(AccessCodeTypes.Master), alarmSystem.GetAccessCode(AccessCodeTypes.Installer), alarmSystem.GetAccessCode(AccessCodeTypes.MonitoringOperator), alarmSystem.GetAccessCode(AccessCodeTypes.Video), readingServiceCodes);
            }

            return result;
        }

        /// <summary>
        /// For a command source, the service codes are always purged of hand badges and empty
        /// codes.
        /// </summary>
        private AccessCodesContentBo ReadAccessCodesFromCommand(CommandDevice601Bo command)
        {
            AccessCodesContentBo result = null;

            if (command != null)
            {
                result = new AccessCodesContentBo(command.AccessCodesLength, command.GetAccessCode(AccessCodeTypes.Master), command.GetAccessCode(AccessCodeTypes.Installer), command.GetAccessCode(AccessCodeTypes.MonitoringOperator), command.GetAccessCode(AccessCodeTypes.Video), GetPurgedServiceCodesReading(command));
            }

            return result;
        }

        /// <summary>
        /// The service-code argument is null, so the alarm-system and command writers skip
        /// SetServiceCodes. They still clear the target's existing service codes first. For
        /// example, a TT source copied to a Command target leaves that target with no service
        /// codes.
        /// </summary>
        private AccessCodesContentBo ReadAccessCodesFromTransmittor(ITransmittorDeviceBo transmittor)
        {
            AccessCodesContentBo result = null;

            if (transmittor != null)
            {
                result = new AccessCodesContentBo(transmittor.AccessCodesLength, transmittor.GetAccessCode(AccessCodeTypes.Master), transmittor.GetAccessCode(AccessCodeTypes.Installer), transmittor.GetAccessCode(AccessCodeTypes.MonitoringOperator), transmittor.GetAccessCode(AccessCodeTypes.Video), null);
            }

            return result;
        }

        #endregion

        #region - High level write methods -

        /// <summary>
        /// Clearing comes before the writes, so the target ends up with only the transferred codes.
        /// If the device does not implement IDeviceWithServiceCodes, the as cast yields null and
        /// the clearing step does nothing.
        /// </summary>
        private void TransferAccessCodesToAlarmSystem(IAlarmSystemDeviceBo alarmSystem, AccessCodesContentBo content)
        {
            if (alarmSystem != null && content != null)
            {
                DeleteDeviceOriginalServiceCodes(alarmSystem as IDeviceWithServiceCodes);
                // For alarm-system targets, every proxy badge in the content is blanked.
                var serviceCodesToWrite = GetPurgedServiceCodesWritingAlarmSystem(content.ServiceCodes);

                // Write Access Codes length.
                alarmSystem.AccessCodesLength = content.AccessCodesLength;

                // Write Access Codes.
                alarmSystem.SetAccessCode(AccessCodeTypes.Master, content.AccessCodeMaster);
                alarmSystem.SetAccessCode(AccessCodeTypes.Installer, content.AccessCodeInstaller);
                alarmSystem.SetAccessCode(AccessCodeTypes.MonitoringOperator, content.AccessCodeMonitoringOperator);
                alarmSystem.SetAccessCode(AccessCodeTypes.Video, content.AccessCodeVideo);

                // Write Service Codes.
                if (serviceCodesToWrite != null)
                {
                    alarmSystem.SetServiceCodes(serviceCodesToWrite);
                }
            }
        }

        private void TransferAccessCodesToCommand(CommandDevice601Bo command, AccessCodesContentBo content)
        {
            if (command != null && content != null)
            {
                DeleteDeviceOriginalServiceCodes(command);
                // For command targets, proxy badges are kept up to the device's soft limit, and
                // only the excess is blanked.
                var serviceCodesToWrite = GetPurgedServiceCodesWritingCommand(command, content.ServiceCodes);

                // Write Access Codes length.
                command.AccessCodesLength = content.AccessCodesLength;

                // Write Access Codes.
                command.SetAccessCode(AccessCodeTypes.Master, content.AccessCodeMaster);
                command.SetAccessCode(AccessCodeTypes.Installer, content.AccessCodeInstaller);
                command.SetAccessCode(AccessCodeTypes.MonitoringOperator, content.AccessCodeMonitoringOperator);
                command.SetAccessCode(AccessCodeTypes.Video, content.AccessCodeVideo);

                // Write Service Codes.
                if (serviceCodesToWrite != null)
                {
                    command.SetServiceCodes(serviceCodesToWrite);
                }
            }
        }

        /// <summary>
        /// Only the code length and the four access codes are written. The transmitter's other
        /// settings are not touched.
        /// </summary>
        private void TransferAccessCodesToTransmittor(ITransmittorDeviceBo transmittor, AccessCodesContentBo content)
        {
            if (transmittor != null && content != null)
            {
                // Write Access Codes length.
                transmittor.AccessCodesLength = content.AccessCodesLength;

                // Write Access Codes.
                transmittor.SetAccessCode(AccessCodeTypes.Master, content.AccessCodeMaster);
                transmittor.SetAccessCode(AccessCodeTypes.Installer, content.AccessCodeInstaller);
                transmittor.SetAccessCode(AccessCodeTypes.MonitoringOperator, content.AccessCodeMonitoringOperator);
                transmittor.SetAccessCode(AccessCodeTypes.Video, content.AccessCodeVideo);
            }
        }

        #endregion

        #region - Service codes getters -

        /// <summary>
        /// Entries are replaced with blank codes rather than removed, so the list keeps its length
        /// and positions. This relies on each ServiceCodeIndex equalling the entry's position in
        /// the list. An index outside the list makes the indexer throw ArgumentOutOfRangeException.
        /// </summary>
        private IList<AlarmSystemServiceCode> GetPurgedServiceCodesReading(IDeviceWithServiceCodes motherDevice)
        {
            IList<AlarmSystemServiceCode> result = null;

            if (motherDevice != null)
            {
                IList<AlarmSystemServiceCode> readingCodes = new List<AlarmSystemServiceCode>(motherDevice.GetServiceCodes());

                // Remove Hand-badges.
                foreach (var handBadge in readingCodes.Where(x => x.HandBadge).ToList())
                {
                    var index = handBadge.ServiceCodeIndex;
                    readingCodes[index] = GetEmptyServiceCode(index);
                }

                // Remove Empty codes.
                foreach (var emptyCode in readingCodes.Where(x => string.IsNullOrEmpty(x.Code)).ToList())
                {
                    var index = emptyCode.ServiceCodeIndex;
                    readingCodes[index] = GetEmptyServiceCode(index);
                }

                result = readingCodes;
            }

            return result;
        }

        #endregion

        #region - Service codes setters -

        /// <summary>
        /// Hand badges are collected before DeleteAllServiceCodes because afterwards they can no
        /// longer be read. Events fire after the deletion, one per collected code, so duplicate
        /// codes raise duplicate events.
        /// </summary>
        private void DeleteDeviceOriginalServiceCodes(IDeviceWithServiceCodes motherDevice)
        {
            if (motherDevice != null)
            {
                // Handbadges codes removal.
                var deletedSerivceCodes = motherDevice.GetServiceCodes().Where(x => x.HandBadge && !string.IsNullOrEmpty(x.Code)).ToList();
                motherDevice.DeleteAllServiceCodes();
                deletedSerivceCodes.ForEach(x =>
                    {
                        FireHandBadgeDeleted(motherDevice.AddressInova, motherDevice.Type, x.Code);
                    }
                );
            }
        }

        /// <summary>
        /// Works on a copy of the content's list, so a content object read once is not changed by
        /// this write.
        /// </summary>
        private IList<AlarmSystemServiceCode> GetPurgedServiceCodesWritingAlarmSystem(IList<AlarmSystemServiceCode> originalList)
        {
            IList<AlarmSystemServiceCode> result = null;

            if (originalList != null)
            {
                IList<AlarmSystemServiceCode> writingCodes = new List<AlarmSystemServiceCode>(originalList);

                // Remove Proxy-badges.
                foreach (var proxyBadge in writingCodes.Where(x => x.ProxyBadge).ToList())
                {
                    var index = proxyBadge.ServiceCodeIndex;
                    writingCodes[index] = GetEmptyServiceCode(index);
                }

                result = writingCodes;
            }

            return result;
        }

        /// <summary>
        /// Proxy badges are kept in list order, and the surplus is blanked from the end. For
        /// example, with a soft limit of 3 and proxy badges at indices 2, 5, 7, 9 and 12,
        /// numberToRemove is 2, so the entries at 12 and 9 are blanked. When the count is at or
        /// under the limit, the list is returned unchanged.
        /// </summary>
        private IList<AlarmSystemServiceCode> GetPurgedServiceCodesWritingCommand(CommandDevice601Bo command, IList<AlarmSystemServiceCode> originalList)
        {
            IList<AlarmSystemServiceCode> result = null;

            if (command != null && originalList != null)
            {
                IList<AlarmSystemServiceCode> writingCodes = new List<AlarmSystemServiceCode>(originalList);

                // Remove Proxy-badges.
                var proxyBadges = writingCodes.Where(x => x.ProxyBadge).ToList();

                // Soft-limit exceeded cases.
                if (proxyBadges.Count > command.BadgesMaxNumberSoftLimit)
                {
                    var numberToRemove = proxyBadges.Count - command.BadgesMaxNumberSoftLimit;
                    for (int i = 0; i < numberToRemove; ++i)
                    {
                        var index = proxyBadges.Count - 1 - i;
                        var removePosition = proxyBadges[index].ServiceCodeIndex;
                        writingCodes[removePosition] = GetEmptyServiceCode(removePosition);
                    }
                }

                result = writingCodes;
            }

            return result;
        }

        /// <summary>
        /// Builds a filler entry from the same fixed values each time; only the index varies. The
        /// reading and writing purges place it in a slot so that positions stay stable.
        /// </summary>
        private AlarmSystemServiceCode GetEmptyServiceCode(int intendedServiceCodeIndex)
        {
            return new AlarmSystemServiceCode(intendedServiceCodeIndex, "FFFFFF", new BinaryZoneContainer(0xFF), new AlarmSystemServiceCodeFunctionKeys(0xFF), new AlarmSystemServiceCodeFunctionKeys(0xFF), false, false, false, false, false, false, false, 0xFF, 0xFFFF, 0xFFFF, AlarmSystemFunctionKey.FUNCTION_KEY_F3, AlarmSystemFunctionKey.FUNCTION_KEY_F1);
        }

        #endregion

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        private void FireHandBadgeDeleted(string addressInovaMother, TypeDevice deviceTypeMother, string handBadgeCode)
        {
            if (HandBadgeDeleted != null)
            {
                HandBadgeDeleted(addressInovaMother, deviceTypeMother, handBadgeCode);
            }
        }

        #endregion
    }
}
