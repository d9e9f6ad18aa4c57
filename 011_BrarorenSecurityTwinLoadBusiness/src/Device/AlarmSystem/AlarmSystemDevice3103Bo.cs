using System;
using System.Collections.Generic;
using System.Globalization;

using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem
{
    /// <summary>
    /// Represents an alarm system business object.
    /// Version no : SW3.1.03
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(0x3103)]
    public class AlarmSystemDevice3103Bo : AlarmSystemDevice2103Bo, IDeviceWithServiceCodes
    
    {
        #region Fields

        /// <summary>
        /// These fields cache derived text. Once they are filled they are never recomputed, even if
        /// the factory options area changes afterwards.
        /// </summary>
        private String m_OriginalAddressInova;
        private String m_OriginalSerialNumber;

        #endregion

        #region Properties

        #region Factory options memory area (main bus 4)

       /// <summary>
        /// Gets the original address inova.
        /// </summary>
        /// <value>
        /// The original address inova.
        /// </value>
        public String OriginalAddressInova
        {
            // Built lazily on the first read. An empty or null cache triggers a rebuild.
            get
            {
                if (String.IsNullOrEmpty(m_OriginalAddressInova))
                {
                    var memoryAreaAlarmSystemFactoryOptions4102Bo = AlarmSystemFactoryOptions as MemoryAreaAlarmSystemFactoryOptions4102Bo;
                    // BitConverter gives hyphenated hex, e.g. bytes 0A 1B 2C become "0A-1B-2C".
                    // Without a 4102 factory options area the value is "000000", and that fallback
                    // is cached too.
                    m_OriginalAddressInova = memoryAreaAlarmSystemFactoryOptions4102Bo != null ? BitConverter.ToString(memoryAreaAlarmSystemFactoryOptions4102Bo.OriginalInovaId) : "000000";
                }

                return m_OriginalAddressInova;
            }
        }

       /// <summary>
        /// Gets the original serial number.
        /// </summary>
        /// <value>
        /// The original serial number.
        /// </value>
        public String OriginalSerialNumber
        {
            get
            {
                if (String.IsNullOrEmpty(m_OriginalSerialNumber))
                {
                    // Made of the manufacturing date as decimal padded to 4 digits, then the
                    // reference as 4 hex digits, then the Inova id with hyphens removed; e.g. 312,
                    // 0x1A and "0A-1B-2C" give "0312001A0A1B2C". The reference needs no further
                    // padding because "X4" already gives 4 digits, but a value above 0xFFFF gives
                    // more.
                    m_OriginalSerialNumber = ManufacturingDate.ToString(CultureInfo.InvariantCulture).PadLeft(4, '0') + CodedReference.ToString("X4", CultureInfo.InvariantCulture).PadLeft(4, '0') + OriginalAddressInova.Replace("-", String.Empty);
                }

                return m_OriginalSerialNumber;
            }
        }

        #endregion

        #region Ouputs memory area (main bus 3)

        /// <summary>
        /// Gets the flag that indicates whether the device is a handbadge with extended display.
        /// </summary>
        /// <value>
        /// <c>true</c> if the device is a handbadge with extended display; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsHandbadgeExtendedDisplay { get { return true; } }

        #endregion

        #region User parameters memory area (35)

        /// <summary>
        /// Gets or sets the anomaly sound signalization.
        /// </summary>
        /// <value>
        /// The anomaly sound signalization.
        /// </value>
        [ParameterLocking("AnomalySoundSignalizationLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState AnomalySoundSignalization
        {
            // Returns the enum default unless the user parameters area is the 3103 layout.
            get { return (AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters3103Bo) != null ? (AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters3103Bo).AnomalySoundSignalization : default(AlarmSystemFunctionState); }
            set
            {

                // The assignment is dropped when the user parameters area is not the 3103 layout.
                var memoryAreaAlarmSystemUserParameters3103Bo = AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters3103Bo;
                // The value is written only when it changes.
                if (memoryAreaAlarmSystemUserParameters3103Bo != null && memoryAreaAlarmSystemUserParameters3103Bo.AnomalySoundSignalization != value)
                {
                    memoryAreaAlarmSystemUserParameters3103Bo.AnomalySoundSignalization = value;
                }
            }
        }

        #endregion

        #region Access codes memory area (main bus 4)

        /// <summary>
        /// Gets the original InovaId.
        /// </summary>
        /// <value>
        /// The original InovaId.
        /// </value>
        public Byte[] OriginalInovaId 
        { 
            // Not cached, unlike OriginalAddressInova. Returns null without a 4102 factory options
            // area.
            get
            {
                var memoryAreaAlarmSystemFactoryOptions4102Bo = AlarmSystemFactoryOptions as MemoryAreaAlarmSystemFactoryOptions4102Bo;
                // The array held by the memory area is returned as is, so changes made through it
                // by a caller may reach that area.
                return memoryAreaAlarmSystemFactoryOptions4102Bo != null ? memoryAreaAlarmSystemFactoryOptions4102Bo.OriginalInovaId : null;
            } 
        }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemDevice3103Bo" /> class.
        /// </summary>
        /// <param name="id">The Id.</param>
        /// <param name="installationId">The installation id.</param>
        /// <param name="addresInova">The addres inova.</param>
        /// <param name="dateLastLogin">The date last login.</param>
        /// <param name="memoryAreas">The memory areas.</param>
        /// <param name="loaded">if set to <c>true</c> loaded.</param>
        public AlarmSystemDevice3103Bo(Guid id, Guid installationId, string addresInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
            : base(id, installationId, addresInova, dateLastLogin, memoryAreas, loaded)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemDevice3103Bo" /> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public AlarmSystemDevice3103Bo(IDictionary<string, object> parameters) : this(
            Guid.Empty, Guid.Empty, "000000", GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemDevice3103Bo" /> class. 
        /// Copy constructor. Copies the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmSystemDevice3103Bo(AlarmSystemDevice103Bo device) : base(device)
        {
        }      
        
        #endregion

        #region IDeviceWithServiceCodes Members

        /// <summary>
        /// Deletes the service code.
        /// </summary>
        /// <param name="connectedServiceCodeIndex">Index of the service code.</param>
        public void DeleteServiceCode(Int32 connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - DeleteServiceCode called.");
            }

            // Service codes live only in the 1105 access codes layout; on any other layout these
            // operations do nothing, and the index is not checked here.
            var memoryAreaAlarmSystemAccessCodes1105Bo = AlarmSystemAccessCodes as MemoryAreaAlarmSystemAccessCodes1105Bo;
            if (memoryAreaAlarmSystemAccessCodes1105Bo != null)
            {
                memoryAreaAlarmSystemAccessCodes1105Bo.DeleteServiceCode(connectedServiceCodeIndex);
            }
        }

        /// <summary>
        /// Deletes all service codes.
        /// </summary>
        public void DeleteAllServiceCodes()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - DeleteAllServiceCodes called.");
            }

            // When the access codes area is not the 1105 layout, nothing is deleted and no error
            // is raised.
            var memoryAreaAlarmSystemAccessCodes1105Bo = AlarmSystemAccessCodes as MemoryAreaAlarmSystemAccessCodes1105Bo;
            if (memoryAreaAlarmSystemAccessCodes1105Bo != null)
            {
                memoryAreaAlarmSystemAccessCodes1105Bo.DeleteAllServiceCodes();
            }
        }

        /// <summary>
        /// Gets the connected service code ref code.
        /// </summary>
        /// <param name="connectedServiceCodeIndex">Index of the service code.</param>
        /// <returns>The reference code of the connected device.</returns>
        public Int32 GetConnectedServiceCodeRefCode(Int32 connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedServiceCodeRefCode called.");
            }

            var memoryAreaAlarmSystemAccessCodes1105Bo = AlarmSystemAccessCodes as MemoryAreaAlarmSystemAccessCodes1105Bo;
            if (memoryAreaAlarmSystemAccessCodes1105Bo != null)
            {
                return memoryAreaAlarmSystemAccessCodes1105Bo.GetConnectedServiceCodeRefCode(connectedServiceCodeIndex);
            }

            // 0 means either that no 1105 access codes area exists or whatever the area itself
            // returns; callers cannot tell these apart.
            return 0;
        }

        /// <summary>
        /// Gets the serial number of the specified service code.
        /// </summary>
        /// <param name="serviceCode">The service code.</param>
        /// <returns>The serial number of the specified service code.</returns>
        public String GetServiceCodeSerialNumber(AlarmSystemServiceCode serviceCode)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetServiceCodeSerialNumber called.");
            }

            // Null is rejected before the layout check, so it throws even when there is no access
            // codes area.
            if (serviceCode == null)
            {
                var message = GetType().Name + " - Method GetServiceCodeSerialNumber - The parameter 'serviceCode' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("serviceCode", "The parameter 'serviceCode' is null");
            }

            var memoryAreaAlarmSystemAccessCodes1105Bo = AlarmSystemAccessCodes as MemoryAreaAlarmSystemAccessCodes1105Bo;
            if (memoryAreaAlarmSystemAccessCodes1105Bo != null)
            {
                return memoryAreaAlarmSystemAccessCodes1105Bo.GetServiceCodeSerialNumber(serviceCode);
            }

            // An empty string means that no 1105 access codes area is present.
            return String.Empty;
        }

        #endregion

        #region IDeviceWithConnectedDevices Members

        /// <summary>
        /// Gets the function state of the handbadge that control the connected device.
        /// </summary>
        /// <param name="connectedDetectorIndex">The index of the connected detector.</param>
        /// <returns>The function state of the handbadge that control the connected device.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorAssociatedHandbadge(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorAssociatedHandbadge called.");
            }

            // Detector to badge links are kept in the 1100 learning area.
            var memoryAreaAlarmSystemLearning1100Bo = AlarmSystemLearning as MemoryAreaAlarmSystemLearning1100Bo;
            if (memoryAreaAlarmSystemLearning1100Bo != null)
            {
                return memoryAreaAlarmSystemLearning1100Bo.GetConnectedDetectorAssociatedHandbadge(connectedDetectorIndex);
            }

            // Without that area, every detector reads as Disable.
            return AlarmSystemFunctionState.Inactive;
        }

        /// <summary>
        /// Sets the function state of the handbadge that control the connected device.
        /// </summary>
        /// <param name="connectedDetectorIndex">The index of the connected detector.</param>
        /// <param name="functionState">The function state of the handbadge that control the connected device.</param>
        public void SetConnectedDetectorAssociatedHandbadge(Int32 connectedDetectorIndex, AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorAssociatedHandbadge called.");
            }

            // The function state is dropped silently when the learning area is not the 1100
            // layout.
            var memoryAreaAlarmSystemLearning1100Bo = AlarmSystemLearning as MemoryAreaAlarmSystemLearning1100Bo;
            if (memoryAreaAlarmSystemLearning1100Bo != null)
            {
                memoryAreaAlarmSystemLearning1100Bo.SetConnectedDetectorAssociatedHandbadge(connectedDetectorIndex, functionState);
            }
        }

        /// <summary>
        /// Gets the visibility of function state of the handbadge that control the connected device.
        /// </summary>
        /// <param name="connectedDetectorIndex">The index of the connected detector.</param>
        /// <returns>The visibility of function state of the handbadge that control the connected device.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorAssociatedHandbadgeVisibility(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorAssociatedHandbadgeVisibility called.");
            }

            var memoryAreaAlarmSystemLearning1100Bo = AlarmSystemLearning as MemoryAreaAlarmSystemLearning1100Bo;
            if (memoryAreaAlarmSystemLearning1100Bo != null)
            {
                return memoryAreaAlarmSystemLearning1100Bo.GetConnectedDetectorAssociatedHandbadgeVisibility(connectedDetectorIndex);
            }

            // Without the 1100 learning area, every detector's visibility reads as Disable.
            return AlarmSystemFunctionState.Inactive;
        }

        #endregion

        #region MemoryAreaAlarmSystemUserParameters3103Bo

        /// <summary>
        /// Gets the sound indication level minimum value.
        /// </summary>
        /// <returns>
        /// The sound indication level minimum value.
        /// </returns>
        public byte SoundIndicationLevelExtendedMin()
        {
            // These bounds are static constants of the 3103 layout and do not depend on this
            // device's memory areas.
            return MemoryAreaAlarmSystemUserParameters3103Bo.SoundIndicationLevelExtendedMin;
        }

        /// <summary>
        /// Gets the sound indication level maximum value.
        /// </summary>
        /// <returns>
        /// The sound indication level maximum value.
        /// </returns>
        public byte SoundIndicationLevelExtendedMax()
        {
            return MemoryAreaAlarmSystemUserParameters3103Bo.SoundIndicationLevelExtendedMax;
        }
 
        #endregion

        /// <summary>
        /// Gets the <see cref="ParameterVisibility"/> of a member.
        /// </summary>
        /// <typeparam name="TValue">The parameter value member type.</typeparam>
        /// <param name="selector">The value member selector.</param>
        /// <returns><see cref="ParameterVisibility"/>.</returns>
        public ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<AlarmSystemDevice3103Bo, TValue>> selector)
        {
            return GetParameterVisibility(ObjectUtils.GetMemberInfo(selector));
        }
    }
}
