using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor
{
    /// <summary>
    /// Device TransmittorDevice207.
    /// The manufacturing date has to be between 2010/01/01 and 2134/12/31 in order to be able to correctly decode 
    /// the coded reference of the device.
    /// </summary>
    [TypeDevice(TypeDevice.TT)]
    [Descriptor(519)]
    [FilterPrincipalFirmware(".TT-SEP", false)]
    [FilterPrincipalFirmware(".Plug", true)]
    [FilterRadioFirmware(".Radio")]
    public class TransmittorDevice207Bo : TransmittorDeviceBo, IDeviceWithAlarmSystemInovaId, IPluggableDevice4003Bo, IPluggableDevice3003Bo, IPluggableDevice2003Bo, IPluggableDevice1003Bo, IPluggableDevice003Bo, IDeviceBo, ITransmittorDeviceBo
    {
        #region Attributes

        /// <summary>
        /// AccessCodes.
        /// </summary>
        protected MemoryAreaTransmittorAccessCodes203Bo AccessCodes { get; set; }

        /// <summary>
        /// Learning.
        /// </summary>
        protected MemoryAreaTransmittorLearning200Bo Learning { get; set; }

        /// <summary>
        /// UserParameters.
        /// </summary>
        protected MemoryAreaTransmittorUserParameters207Bo UserParameters { get; set; }

        /// <summary>
        /// Status.
        /// </summary>
        protected MemoryAreaTransmittorStatus201Bo Status { get; set; }

        /// <summary>
        /// Production.
        /// </summary>
        protected MemoryAreaCommonProduction1Bo PlugProduction { get; set; }

        /// <summary>
        /// UserParameters.
        /// </summary>
        protected MemoryAreaPlugUserParameters003Bo PlugUserParameters { get; set; }

        /// <summary>
        /// UserParametersVideo.
        /// </summary>
        protected MemoryAreaPlugUserParametersVideo005Bo PlugUserParametersVideo { get; set; }

        /// <summary>
        /// FactoryOptionsPlug.
        /// </summary>
        protected MemoryAreaPlugFactoryOptionsPlug002Bo PlugFactoryOptions { get; set; }

        /// <summary>
        /// FactoryOptions.
        /// </summary>
        protected MemoryAreaTransmittorFactoryOptions202Bo FactoryOptions { get; set; }

        /// <summary>
        /// Production.
        /// </summary>
        protected MemoryAreaCommonProduction1Bo Production { get; set; }

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Constructor of TransmittorDevice207Bo.
        /// </summary>
        /// <param name="id">The id of the device.</param>
        /// <param name="installationId">The id of the installation of the device.</param>
        /// <param name="deviceIndex">The position of the device in the installation.</param>
        /// <param name="addressInova">The Inova Address of the device.</param>
        /// <param name="dateLastLogin">The date the last authentication was performed.</param>
        /// <param name="memoryAreas">The memory areas of the device.</param>
        /// <param name="fireExceptionIfNotCorrect">Flag whether an exception should be fired in memory areas update is not correct</param>
        /// <param name="loading">The value indicating whether the device is loading.</param>
        /// <exception cref="ArgumentException">
        /// <list type="bullet">
        /// <item><description>The size of the parameter 'memoryAreas' does not match the expected size.</description></item>
        /// <item><description>The expected 'AccessCodes' memory area does not exist.</description></item>
        /// <item><description>The expected 'Learning' memory area does not exist.</description></item>
        /// <item><description>The expected 'UserParameters' memory area does not exist.</description></item>
        /// <item><description>The expected 'Status' memory area does not exist.</description></item>
        /// <item><description>The expected 'UserParametersPlug' memory area does not exist.</description></item>
        /// <item><description>The expected 'UserParametersVideo' memory area does not exist.</description></item>
        /// <item><description>The expected 'FactoryOptionsPlug' memory area does not exist.</description></item>
        /// <item><description>The expected 'FactoryOptions' memory area does not exist.</description></item>
        /// <item><description>The expected 'Production' memory area does not exist.</description></item>
        /// <item><description>The expected 'ProductionPlug' memory area does not exist.</description></item>
        /// </list>
        /// </exception>
        public TransmittorDevice207Bo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool fireExceptionIfNotCorrect, bool loading)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, fireExceptionIfNotCorrect, loading)
        {
        }

        /// <summary>
        /// Constructor of TransmittorDevice207Bo.
        /// </summary>
        /// <param name="parameters">Properties as key-values.</param>
        public TransmittorDevice207Bo(IDictionary<string, object> parameters)
            :this(Guid.Empty, Guid.Empty, GetParameterDeviceIndex(parameters), "000000", GetParameterDateLastLogin(parameters),
                  GetParameterMemoryAreas(parameters), GetParameterFireExceptionIfNotCorrect(parameters), GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Constructor of TransmittorDevice207Bo.
        /// The created device is equivalent to deviceParent.
        /// </summary>
        /// <param name="device">the device used to create an equivalent device.</param>
        public TransmittorDevice207Bo(TransmittorDeviceBo device)
            : base(device)
        {
        }
        #endregion Constructors

        #region AccessCodes

        /// <summary>
        /// Get the access code.
        /// The returned code length conforms with the AccessCodesLength attribute value.
        /// </summary>
        /// <param name="type">The type of the access code.</param>
        /// <returns>The code defined in AccessCodes depending on the given type (if it exists).</returns>
        public string GetAccessCode(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCode called.");
            }

            if (AccessCodes != null && UserParameters != null)
            {
                // The stored code is always as long as the default, so it is cut down to the
                // configured length. For example, with AccessCodesLength 4, a stored value of
                // "1234" followed by the default tail returns "1234". This throws if
                // AccessCodesLength is greater than the stored length.
                return AccessCodes.GetAccessCode(type).Substring(0, UserParameters.AccessCodesLength);
            }
            return null;
        }

        /// <summary>
        /// Gets if an access code has the default value (meaning it was never changed).
        /// </summary>
        /// <param name="type">The type of the access code.</param>
        /// <returns>False if the code is neither user defined or set through the keypad.</returns>
        public bool GetAccessCodeIsDefault(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCodeIsDefault called.");
            }

            if (AccessCodes != null && UserParameters != null)
            {
                // Only the first AccessCodesLength characters are compared. A difference in the
                // padded tail therefore never makes a code count as changed.
                string d = GetAccessCodeDefault(type).Substring(0, UserParameters.AccessCodesLength);
                string a = AccessCodes.GetAccessCode(type).Substring(0, UserParameters.AccessCodesLength);
                return d == a;
            }

            // When an area is missing, the code is reported as not default, which is the opposite
            // of the fallback used by GetAccessCodeSetValue.
            return false;
        }

        /// <summary>
        /// Gets the default access code.
        /// </summary>
        /// <param name="type">The type of the access code.</param>
        /// <returns>The default access code of the defined type.</returns>
        public string GetAccessCodeDefault(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("TransmittorDevice207Bo - GetAccessCodeDefault called.");
            }

            return MemoryAreaTransmittorAccessCodes203Bo.GetAccessCodeDefault(type);
        }

        /// <summary>
        /// Get the access code with defined length.
        /// </summary>
        /// <param name="accessCodeTypes">The type of the access code.</param>
        /// <param name="length">The length of the returned code.</param>
        /// <returns>The default access code of the defined type with the desired length.</returns>
        public string GetAccessCodeDefault(AccessCodeTypes accessCodeTypes, int length)
        {
            // This throws ArgumentOutOfRangeException when length is greater than the default code
            // length.
            return GetAccessCodeDefault(accessCodeTypes).Substring(0, length);
        }

        /// <summary>
        /// Set the access code.
        /// The format of the provided parameter code must be correct, otherwise an exception is raised.
        /// The code is completed with AccessCodeDefault before being stored in AccessCodes memory area.
        /// In one additional bit the method mentions if the set code is different from the default one.
        /// If so, the keypad code setting is not possible anymore.
        /// </summary>
        /// <param name="type">The type of the access code.</param>
        /// <param name="code">The code that should be used to complete the access code.</param>
        public void SetAccessCode(AccessCodeTypes type, string code)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetAccessCode called.");
            }
            if (code == null)
            {
                string msg = GetType().Name + " - Method SetAccessCode - The parameter 'code' is null.";
                m_Logger.Error(msg);
                throw new ArgumentNullException("code", "The parameter 'code' is null");
            }
            // The length is compared with the current configured length. A code that was valid
            // before AccessCodesLength changed is rejected afterwards.
            if (code.Length != AccessCodesLength)
            {
                string msg = GetType().Name + " - Method SetAccessCode - The actual code length does not match the expected code length.";
                m_Logger.Error(msg);
                throw new DeviceException("The actual code length does not match the expected code length");
            }
            // Only ASCII-style digit runs pass. An empty string never reaches this check, because
            // the length check rejects it unless AccessCodesLength is 0.
            if (!Regex.IsMatch(code, "^\\d+$")) 
            {
                string msg = GetType().Name + " - Method SetAccessCode - The code is not all numbers.";
                m_Logger.Error(msg);
                throw new DeviceException("The code is not all numbers");
            }

            // Comparing with the truncated current code skips writes that would not change
            // anything. This keeps the memory area from being marked modified for no reason.
            if (AccessCodes != null && UserParameters != null && code != GetAccessCode(type))
            {
                byte accessCodeLength = AccessCodesLength;
                string accessCodeDefault = GetAccessCodeDefault(type);
                // The stored code always keeps the full default length. The user digits replace
                // the head, and the default's tail is kept. For example, with length 4, default
                // "00000000" and code "1234", the stored value is "12340000".
                string accessCodeDefaultTail = accessCodeDefault.Substring(accessCodeLength, accessCodeDefault.Length - accessCodeLength);
                string accessCodeToSet = string.Format("{0}{1}", code, accessCodeDefaultTail);
                
                AccessCodes.SetAccessCode(type, accessCodeToSet);
                // The "set" bit is cleared again when the code is set back to the full default.
                // After that, the keypad may change the code once more.
                UserParameters.SetAccessCodeSetValue(type, !string.Equals(accessCodeDefault, accessCodeToSet));
            }
        }
        #endregion AccessCodes

        #region UserParameters

		/// <summary>
        /// Gets the minimal sound indication level.
        /// </summary>
        /// <returns>the minimal sound indication level</returns>
        public byte SoundIndicationLevelMin()
        {
            return MemoryAreaTransmittorUserParameters207Bo.SoundIndicationLevelMin;
        }

        /// <summary>
        /// Gets the maximal sound indication level.
        /// </summary>
        /// <returns>the maximal sound indication level</returns>
        public byte SoundIndicationLevelMax()
        {
            return MemoryAreaTransmittorUserParameters207Bo.SoundIndicationLevelMax;
        }

        /// <summary>
        /// Gets if the access code given by type is set on keypad or user defined (to be used by webserver).
        /// Not used for the TC723/TC724 (always returning false).
        /// </summary>
        /// <param name="type">The type of the access code.</param>
        /// <returns>True if the code is set either from the keypad or from the webserver.</returns>
        public bool GetAccessCodeSetValue(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCodeSetValue called.");
            }

            return UserParameters != null && UserParameters.GetAccessCodeSetValue(type);
        }

        /// <summary>
        /// Gets the minimal access code length.
        /// </summary>
        /// <returns>the minimal access code length</returns>
        public byte AccessCodesLengthMin()
        {
            return MemoryAreaTransmittorUserParameters207Bo.AccessCodesLengthMin;
        }

        /// <summary>
        /// Gets the maximal access code length.
        /// </summary>
        /// <returns>the maximal access code length</returns>
        public byte AccessCodesLengthMax()
        {
            return MemoryAreaTransmittorUserParameters207Bo.AccessCodesLengthMax;
        }

        /// <summary>
        /// Function key configuration.
        /// </summary>
        /// <remarks>
        /// After a fresh configuration from the device web server by an expert (and not from the IP-Box or from personal electronically code), 
        /// the values for FKC1 and FKC2 returned by the 1003 service are those defined in the device memory. Once the electronically code or the IP-Box is connected 
        /// to the device, its configuration is transfered to the device. If the fresh configuration from the device web server is sent again, the device will use the 
        /// one provided by the electronically code or the IP-Box and not the one defined in its memory (only when the electronically key and the IP-box book are connected 
        /// and use the same blank card).
        /// </remarks>
        /// <param name="functionKey">Function key to request the configuration.</param>
        /// <exception cref="TimeOutException">A time out occurs during the request action.</exception>
        /// <returns>The core function key configuration.</returns>
        [ParameterLocking("FunctionKeyConfigurationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionKeyConfiguration GetFunctionKeyConfiguration(NumberFunctionKey functionKey)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetFunctionKeyConfiguration called.");
            }

            if (UserParameters != null)
            {
                return UserParameters.GetFunctionKeyConfiguration(functionKey);
            }
            return null;
        }

        /// <summary>
        /// Function key configuration.
        /// </summary>
        /// <remarks>
        /// see geter.
        /// </remarks>
        /// <param name="functionKey">Function key to request the configuration.</param>
        /// <param name="functionKeyConfiguration">Configuration of the core function.</param>
        /// <exception cref="TimeOutException">A time out occurs during the request action.</exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// The provided configuration should have an position that match the core function (see FkcPositionAuthorizations in CoreFunctionService).
        /// You could also check the core function lengths (see FkcLength in CoreFunctionService).
        /// </exception>
        public void SetFunctionKeyConfiguration(NumberFunctionKey functionKey, AlarmSystemFunctionKeyConfiguration functionKeyConfiguration)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetFunctionKeyConfiguration called.");
            }

            if (UserParameters != null)
            {
                // The current value is read through the getter, and only a real change is written,
                // so the area is not flagged dirty. A null functionKeyConfiguration throws
                // NullReferenceException here.
                if (!functionKeyConfiguration.Equals(GetFunctionKeyConfiguration(functionKey)))
                {
                    UserParameters.SetFunctionKeyConfiguration(functionKey, functionKeyConfiguration);
                }
            }
        }

        /// <summary>
        /// Gets the personnalized group value.
        /// </summary>
        /// <param name="group">The funkey group.</param>
        /// <returns>The value for the given group.</returns>
        public byte GetPersonnalizedGroupValue(NumberGroup group)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetPersonnalizedGroupValue called.");
            }

            if (UserParameters != null)
            {
                return UserParameters.GetPersonnalizedGroupValue(group);
            }
            return 0;
        }

        /// <summary>
        /// Sets the personnalized group value.
        /// </summary>
        /// <param name="group">The funkey group.</param>
        /// <param name="value">The correcponding value to be set.</param>
        public void SetPersonnalizedGroupValue(NumberGroup group, byte value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetPersonnalizedGroupValue called.");
            }
            if (UserParameters != null)
            {
                if (GetPersonnalizedGroupValue(group) != value)
                {
                    UserParameters.SetPersonnalizedGroupValue(group, value);
                }
            }
        }
        #endregion UserParameters
        #region UserParametersPlug

        /// <summary>
        /// Determines whether the scenario fields of the TRANSCAP are displayable.
        /// Those fields are:
        /// <list type="bullet">
        /// <item><description>Call cycle transmission network.</description></item>
        /// <item><description>Sector transmission interval time.</description></item>
        /// <item><description>Call cycle time.</description></item>
        /// <item><description>Call cycle transmission period.</description></item>
        /// <item><description>Card supervision network.</description></item>
        /// <item><description>Sims cards validity supervision.</description></item>                
        /// </list>
        /// </summary>
        /// <param name="isGsmGprs">Value indicating whether a GSM card is Connected.</param>
        /// <param name="isAdsl">Value indicating whether a plug IP card is Connected.</param>
        /// <returns>True if displayable.</returns>
        public bool IsIPMediaTypesDisplayable(bool isGsmGprs, bool isAdsl)
        {
            // Both fields are shown only when both media are available, because a selection
            // between two network types only makes sense if both cards are present.
            return isGsmGprs && isAdsl;
        }

        /// <summary>
        /// Determines whether the vocal media types TRANSCAP field is displayable.
        /// </summary>
        /// <param name="isRtc">Value indicating whether a RTC card is Connected.</param>
        /// <param name="isGsmGprs">Value indicating whether a GSM card is Connected.</param>
        /// <returns>True if displayable.</returns>
        public bool IsVocalMediaTypesDisplayable(bool isGsmGprs, bool isRtc)
        {
            // As with IP media types, the vocal media choice only applies when both a GSM card and
            // an RTC card are connected.
            return isGsmGprs && isRtc;
        }

        /// <summary>
        /// Determines the minimal first call cycle hour.
        /// </summary>
        /// <returns>the minimal first call cycle hour</returns>
        public byte FirstCallCycleHourMin()
        {
            return MemoryAreaPlugUserParameters003Bo.FirstCallCycleHourMin;
        }

        /// <summary>
        /// Determines the maximal first call cycle hour.
        /// </summary>
        /// <returns>the maximal first call cycle hour</returns>
        public byte FirstCallCycleHourMax()
        {
            return MemoryAreaPlugUserParameters003Bo.FirstCallCycleHourMax;
        }

        /// <summary>
        /// Determines the minimal first call cycle minute.
        /// </summary>
        /// <returns>the minimal first call cycle minute</returns>
        public byte FirstCallCycleMinuteMin()
        {
            return MemoryAreaPlugUserParameters003Bo.FirstCallCycleMinuteMin;
        }

        /// <summary>
        /// Determines the maximal first call cycle minute.
        /// </summary>
        /// <returns>the maximal first call cycle minute</returns>
        public byte FirstCallCycleMinuteMax()
        {
            return MemoryAreaPlugUserParameters003Bo.FirstCallCycleMinuteMax;
        }

        /// <summary>
        /// Determines the minimal value of the call cycle periodicity.
        /// </summary>
        /// <returns>the minimal value of the call cycle periodicity</returns>
        public byte CallCyclePeriodicityMin()
        {
            return MemoryAreaPlugUserParameters003Bo.CallCyclePeriodicityMin;
        }

        /// <summary>
        /// Determines the maximal value of the call cycle periodicity.
        /// </summary>
        /// <returns>the maximal value of the call cycle periodicity</returns>
        public byte CallCyclePeriodicityMax()
        {
            return MemoryAreaPlugUserParameters003Bo.CallCyclePeriodicityMax;
        }

        /// <summary>
        /// Determines the maximal length of the RTCDiallingCodeForPABXExit value.
        /// </summary>
        /// <returns>the maximal length of the RTCDiallingCodeForPABXExit value</returns>
        public int RTCDiallingCodeForPABXExitMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.RTCDiallingCodeForPABXExitMaxLength;
        }

        /// <summary>
        /// Gets the minimal button code value.
        /// </summary>
        /// <returns>the minimal button code value</returns>
        public byte FSKCodeMin()
        {
            return MemoryAreaPlugUserParameters003Bo.FSKCodeMin;
        }

        /// <summary>
        /// Gets the maximal button code value.
        /// </summary>
        /// <returns>the maximal button code value</returns>
        public byte FSKCodeMax()
        {
            return MemoryAreaPlugUserParameters003Bo.FSKCodeMax;
        }

        /// <summary>
        /// Gets the FSK code.
        /// </summary>
        /// <param name="fskCodeType">The specified FSK code type.</param>
        /// <returns>A byte value representing the wanted FSK code</returns>
        [ParameterLocking("FSKCodeLock", TypeMemoryArea.FactoryOptionsPlug)]
        public byte GetFSKCode(PlugFSKCode fskCodeType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetFSKCode called.");
            }
            if (PlugUserParameters != null)
            {
                return PlugUserParameters.GetFSKCode(fskCodeType);
            }

            return 0;
        }

        /// <summary>
        /// Sets the FSK code.
        /// </summary>
        /// <param name="fskCodeType">The FSK code type to set.</param>
        /// <param name="code">The FSK code value to set.</param>
        /// <exception cref="ArgumentOutOfRangeException">fskCodeType</exception>        
        public void SetFSKCode(PlugFSKCode fskCodeType, byte code)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetFSKCode called.");
            }

            if (PlugUserParameters != null && PlugUserParameters.GetFSKCode(fskCodeType) != code)
            {
                PlugUserParameters.SetFSKCode(fskCodeType, code);
            }
        }

        /// <summary>
        /// Determines the maximal correspondant id length the default value (FSK, VDSIP, VDSGPRS, VDS2465).
        /// </summary>
        /// <returns>the maximal correspondant id length the default value (FSK, VDSIP, VDSGPRS, VDS2465)</returns>
        public int CorrespondentsIdDefaultMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CorrespondentsIdDefaultMaxLength;
        }

        /// <summary>
        /// Gets the length of the correspondent defined in bytes.
        /// This one could not be set by the user.
        /// </summary>
        /// <returns>the length in bytes.</returns>
        public int CorrespondentsIdFSK2000CodeLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CorrespondentsIdFSK2000CodeLength;
        }

        /// <summary>
        /// Gets the length of the correspondent defined in bytes.
        /// </summary>
        /// <returns>the length in bytes.</returns>
        public int CorrespondentsIdViewcomIPLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CorrespondentsIdViewcomIPLength;
        }

        /// <summary>
        /// Gets the length of the correspondent defined in bytes.
        /// </summary>
        /// <returns>the length in bytes.</returns>
        public int CorrespondentsIdVdsSecureIpLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CorrespondentsIdVdsSecureIpLength;
        }

        /// <summary>
        /// Determines the maximum length of the correspondent number.
        /// </summary>
        /// <returns>the maximum length of the correspondent number</returns>
        public int CorrespondentsNumberMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CorrespondentsNumberMaxLength;
        }

        /// <summary>
        /// Gets the correspondant defined by the correspondant index.
        /// </summary>
        /// <param name="correspondentIndex">Index of the correspondent.</param>
        /// <returns>The correspondent value</returns>
        private PlugCorrespondent GetCorrespondent(NumberCorrespondent correspondentIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetCorrespondent called.");
            }

            if (PlugUserParameters != null)
            {
                return PlugUserParameters.GetCorrespondent(correspondentIndex);
            }

            return null;
        }

        /// <summary>
        /// Sets the correspondent.
        /// </summary>
        /// <param name="correspondentIndex">Index of the correspondent.</param>
        /// <param name="plugCorrespondent">Correspondent of the plug.</param>
        public void SetCorrespondent(NumberCorrespondent correspondentIndex, PlugCorrespondent plugCorrespondent)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetCorrespondent called.");
            }

            if (PlugUserParameters != null && !Equals(PlugUserParameters.GetCorrespondent(correspondentIndex), plugCorrespondent))
            {
                PlugUserParameters.SetCorrespondent(correspondentIndex, plugCorrespondent);
            }
        }

        /// <summary>
        /// Determines the minimal value of the gsm selection ringbells number.
        /// </summary>
        /// <returns>the minimal value of the gsm selection ringbells number</returns>
        public byte RingbellsNumberBeforeGSMPickupMin()
        {
            return MemoryAreaPlugUserParameters003Bo.RingbellsNumberBeforeGSMPickupMin;
        }

        /// <summary>
        /// Determines the maximal value of the gsm selection ringbells number.
        /// </summary>
        /// <returns>the maximal value of the gsm selection ringbells number</returns>
        public byte RingbellsNumberBeforeGSMPickupMax()
        {
            return MemoryAreaPlugUserParameters003Bo.RingbellsNumberBeforeGSMPickupMax;
        }

        /// <summary>
        /// Determines the maximal length of the GSMPINCode value.
        /// </summary>
        /// <returns>the maximal length of the GSMPINCode value</returns>
        public int GSMPINCodeMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.GSMPINCodeMaxLength;
        }

        /// <summary>
        /// Determines the maximal length of the GSMPUKCode value.
        /// </summary>
        /// <returns>the maximal length of the GSMPUKCode value</returns>
        public int GSMPUKCodeMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.GSMPUKCodeMaxLength;
        }

        /// <summary>
        /// Determines the maximal length of the GPRSParameterAccessPointName value.
        /// </summary>
        /// <returns>the maximal length of the GPRSParameterAccessPointName value</returns>
        public int GPRSParameterAccessPointNameMax()
        {
            return MemoryAreaPlugUserParameters003Bo.GPRSParameterAccessPointNameMax;
        }

        /// <summary>
        /// Determines the maximal length of the GPRSParameterLogin value.
        /// </summary>
        /// <returns>the maximal length of the GPRSParameterLogin value</returns>
        public int GPRSParameterLoginMax()
        {
            return MemoryAreaPlugUserParameters003Bo.GPRSParameterLoginMax;
        }

        /// <summary>
        /// Determines the maximal length of the GPRSParameterPassword value.
        /// </summary>
        /// <returns>the maximal length of the GPRSParameterPassword value</returns>
        public int GPRSParameterPasswordMax()
        {
            return MemoryAreaPlugUserParameters003Bo.GPRSParameterPasswordMax;
        }


        /// <summary>
        /// Determines the maximal length of the MMSParameterAccessPointName value.
        /// </summary>
        /// <returns>the maximal length of the MMSParameterAccessPointName value</returns>
        public int MMSParameterAccessPointNameMax()
        {
            return MemoryAreaPlugUserParameters003Bo.MMSParameterAccessPointNameMax;
        }

        /// <summary>
        /// Determines the maximal length of the MMSParameterLogin value.
        /// </summary>
        /// <returns>the maximal length of the MMSParameterLogin value</returns>
        public int MMSParameterLoginMax()
        {
            return MemoryAreaPlugUserParameters003Bo.MMSParameterLoginMax;
        }

        /// <summary>
        /// Determines the maximal length of the MMSParameterPassword value.
        /// </summary>
        /// <returns>the maximal length of the MMSParameterPassword value</returns>
        public int MMSParameterPasswordMax()
        {
            return MemoryAreaPlugUserParameters003Bo.MMSParameterPasswordMax;
        }

        /// <summary>
        /// Determines the maximal length of the MMSParameterGateway value.
        /// </summary>
        /// <returns>the maximal length of the MMSParameterGateway value</returns>
        public int MMSParameterGatewayMax()
        {
            return MemoryAreaPlugUserParameters003Bo.MMSParameterGatewayMax;
        }

        /// <summary>
        /// Determines the maximal length of the MMSParameterUrl value.
        /// </summary>
        /// <returns>the maximal length of the MMSParameterUrl value</returns>
        public int MMSParameterUrlMax()
        {
            return MemoryAreaPlugUserParameters003Bo.MMSParameterUrlMax;
        }

        /// <summary>
        /// Determines the maximal length of the CreditMonitoringNumber value.
        /// </summary>
        /// <returns>the maximal length of the CreditMonitoringNumber value</returns>
        public int CreditMonitoringNumberMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CreditMonitoringNumberMaxLength;
        }

        /// <summary>
        /// Determines the maximal length of the CreditMonitoringText value.
        /// </summary>
        /// <returns>the maximal length of the CreditMonitoringText value</returns>
        public int CreditMonitoringTextMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CreditMonitoringTextMaxLength;
        }

        /// <summary>
        /// Determines the minimal value of the sector transmission delay.
        /// </summary>
        /// <returns>the minimal value of the sector transmission delay</returns>
        public byte SectorTransmissionDelayMin()
        {
            return MemoryAreaPlugUserParameters1003Bo.SectorTransmissionDelayMin;
        }

        /// <summary>
        /// Determines the maximal value of the sector transmission delay.
        /// </summary>
        /// <returns>the maximal value of the sector transmission delay</returns>
        public byte SectorTransmissionDelayMax()
        {
            return MemoryAreaPlugUserParameters1003Bo.SectorTransmissionDelayMax;
        }

        /// <summary>
        /// Determines the length of the VDS2465EncryptionKey value.
        /// </summary>
        /// <returns>the length of the VDS2465EncryptionKey value</returns>
        public byte Vds2465EncryptionKeyLength()
        {
            return MemoryAreaPlugUserParameters2003Bo.Vds2465EncryptionKeyLength;
        }

        /// <summary>
        /// Determines the minimal authorized value for the VDS2465 alarm addresses.
        /// </summary>
        /// <returns>the minimal authorized value for the VDS2465 alarm addresses</returns>
        public byte Vds2465AlarmAddressMin()
        {
            return MemoryAreaPlugUserParameters2003Bo.Vds2465AlarmAddressMin;
        }

        /// <summary>
        /// Determines the maximal authorized value for the VDS2465 alarm addresses.
        /// </summary>
        /// <returns>the maximal authorized value for the VDS2465 alarm addresses</returns>
        public byte Vds2465AlarmAddressMax()
        {
            return MemoryAreaPlugUserParameters2003Bo.Vds2465AlarmAddressMax;
        }

        /// <summary>
        /// Gets the VDS2465 alarm address defined by the VDS alarm address type.
        /// </summary>
        /// <param name="vds2465AlarmAddressType">Type of the vds2465 alarm address.</param>
        /// <returns>VDS2465 alarm address</returns>
        [ParameterLocking("Vds2465AlarmAddressLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string GetVds2465AlarmAddress(PlugVds2465AlarmAddress vds2465AlarmAddressType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetVds2465AlarmAddress called.");
            }

            // The VDS2465 addresses exist only from the 2003 plug parameter version onward. On
            // older areas the cast yields null, and an empty string is returned instead.
            MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

            if (userParameters2003Bo != null)
            {
                return userParameters2003Bo.GetVds2465AlarmAddress(vds2465AlarmAddressType);
            }

            return string.Empty;
        }

        /// <summary>
        /// Sets the VDS2465 alarm address defined by the VSD alarm address type.
        /// </summary>
        /// <param name="vds2465AlarmAddressType">Type of the vds2465 alarm address.</param>
        /// <param name="value">The new VDS2465 alarm address value</param>
        public void SetVds2465AlarmAddress(PlugVds2465AlarmAddress vds2465AlarmAddressType, string value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetVds2465AlarmAddress called.");
            }

            MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

            if (userParameters2003Bo != null && userParameters2003Bo.GetVds2465AlarmAddress(vds2465AlarmAddressType) != value)
            {
                userParameters2003Bo.SetVds2465AlarmAddress(vds2465AlarmAddressType, value);
            }
        }

        /// <summary>
        /// Get whether the alarm address (DISC +AD2+...+ADE+ADF +VSD) or VDS securIP initialization key data are displayed in lieu of SecurIP.
        /// Since 4003Bo version.
        /// </summary>
        /// <returns>True if the VDS2465 alarm addresses are displayed.</returns>
        public bool GetDisplayVds2465AlarmAddressesInsteadOfSecurIp()
        {
            // This returns true whenever the plug parameters are older than 4003, including when
            // they are missing. A 4003 area shows the SecurIP data instead of the VDS2465
            // addresses.
            return !(PlugUserParameters is MemoryAreaPlugUserParameters4003Bo);
        }

        /// <summary>
        /// Determines the length of the VDS SecurIP initialization key value.
        /// Since 4003Bo version.
        /// </summary>
        /// <returns>The length of the VDS SecurIP initialization key parameter</returns>
        public byte VdsSecurIpInitializationKeyLength()
        {
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpInitializationKeyLength;
        }

        /// <summary>
        /// Determines the default value of the VDS SecurIP initialization key value.
        /// Since 4003Bo version.
        /// </summary>
        /// <returns>The default VDS SecurIP initialization key parameter</returns>
        public byte[] VdsSecurIpInitializationKeyDefault()
        {
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpInitializationKeyDefault;
        }

        /// <summary>
        /// Sets the VDS SecurIP initialization key value to its default value.
        /// Since 4003Bo version.
        /// </summary>
        public void ResetVdsSecurIpInitializationKey()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - ResetVdsSecurIpInitializationKey called.");
            }

            MemoryAreaPlugUserParameters4003Bo userParameters4003Bo = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;

            // The key is reset, and marked invalid, even when it already equals the default.
            // Areas older than 4003 are left untouched.
            if (userParameters4003Bo != null)
            {
                userParameters4003Bo.ResetVdsSecurIpInitializationKey();
            }
        }

        /// <summary>
        /// Determines the minimal authorized value for the VDS SecurIP alarm addresses.
        /// Since 4003Bo version.
        /// </summary>
        /// <returns>The minimal authorized value for the VDS SecurIP alarm addresses</returns>
        public byte VdsSecurIpAlarmAddressMin()
        {
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpAlarmAddressMin;
        }

        /// <summary>
        /// Determines the maximal authorized value for the VDS SecurIP alarm addresses.
        /// Since 4003Bo version.
        /// </summary>
        /// <returns>The maximal authorized value for the VDS SecurIP alarm addresses</returns>
        public byte VdsSecurIpAlarmAddressMax()
        {
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpAlarmAddressMax;
        }

        /// <summary>
        /// Determines the value used to disable a VDS SecurIP alarm address.
        /// Since 4003Bo version.
        /// </summary>
        /// <returns>The value used to disable a VDS SecurIP alarm address</returns>
        public byte VdsSecurIpAlarmAddressDisabled()
        {
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpAlarmAddressDisabled;
        }

        /// <summary>
        /// Gets the VDS SecurIP alarm address defined by the VDS alarm address type.
        /// Since 4003Bo version.
        /// </summary>
        /// <param name="vdsSecurIpAlarmAddressType">Type of the VDS SecurIP alarm address.</param>
        /// <returns>The VDS SecurIP alarm address</returns>
        [ParameterLocking("Vds2465AlarmAddressLock", TypeMemoryArea.FactoryOptionsPlug)]
        public int GetVdsSecurIpAlarmAddress(PlugVdsSecurIpAlarmAddress vdsSecurIpAlarmAddressType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetVdsSecurIpAlarmAddress called.");
            }

            MemoryAreaPlugUserParameters4003Bo userParameters4003Bo = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;

            if (userParameters4003Bo != null)
            {
                return userParameters4003Bo.GetVdsSecurIpAlarmAddress(vdsSecurIpAlarmAddressType);
            }

            return 0;
        }

        /// <summary>
        /// Sets the VDS SecurIP alarm address defined by the VDS alarm address type.
        /// Since 4003Bo version.
        /// </summary>
        /// <param name="vdsSecurIpAlarmAddressType">Type of the VDS SecurIP alarm address.</param>
        /// <param name="value">The new VDS SecurIP alarm address value</param>
        public void SetVdsSecurIpAlarmAddress(PlugVdsSecurIpAlarmAddress vdsSecurIpAlarmAddressType, int value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetVdsSecurIpAlarmAddress called.");
            }

            MemoryAreaPlugUserParameters4003Bo userParameters4003Bo = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;

            if (userParameters4003Bo != null && userParameters4003Bo.GetVdsSecurIpAlarmAddress(vdsSecurIpAlarmAddressType) != value)
            {
                userParameters4003Bo.SetVdsSecurIpAlarmAddress(vdsSecurIpAlarmAddressType, value);
            }
        }

        /// <summary>
        /// Accomodates the length of the memory area for a requested cameras number.
        /// </summary>
        /// <param name="newCamerasNumber">The requested cameras number.</param>
        public void AccomodateMemoryAreaLengthForCameras(int newCamerasNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - AccomodateMemoryAreaLengthForCameras called.");
            }

            if (PlugUserParametersVideo != null)
            {
                PlugUserParametersVideo.AccomodateMemoryAreaLengthForCameras(newCamerasNumber);
            }
        }

        /// <summary>
        /// Determines whether a video mode is setting in a plug and play mode.
        /// </summary>
        /// <param name="videoMode">The video must check.</param>
        /// <returns>True if videoMode is all correspond to the plug and play mode, otherwise false.</returns>
        public bool IsVideoModePlugAndPlay(AlarmSystemVideoMode videoMode)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsVideoModePlugAndPlay called.");
            }

            return PlugUserParametersVideo != null && PlugUserParametersVideo.IsVideoModePlugAndPlay(videoMode);
        }

        /// <summary>
        /// Determines whether the current state of the device setting of a video mode is setting a plug and play.
        /// </summary>
        /// <returns>
        /// True if the current state is all correspond to the plug and play mode, otherwise false.
        /// </returns>
        public bool IsVideoModePlugAndPlay()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsVideoModePlugAndPlay called.");
            }

            return PlugUserParametersVideo != null && PlugUserParametersVideo.IsVideoModePlugAndPlay();
        }

        /// <summary>
        /// Determines the maximal length of the UpnpUrl value.
        /// </summary>
        /// <returns>the maximal length of the UpnpUrl value</returns>
        public int UpnpUrlMaxLength()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.UpnpUrlMaxLength;
        }

        /// <summary>
        /// Gets the cameras associated to a sensor.
        /// </summary>
        /// <param name="connectedDetectorIndex">The sensor's index associated to cameras.</param>
        /// <returns> The cameras number associated to the sensor.</returns>
        public Tuple<byte, byte> GetDetectorAssociatedCameras(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetDetectorAssociatedCameras called.");
            }

            if (PlugUserParametersVideo != null)
            {
                return PlugUserParametersVideo.GetDetectorAssociatedCameras(connectedDetectorIndex);
            }

            // When there is no video area, (0, 0) is returned rather than null, so callers can
            // always read Item1 and Item2.
            return new Tuple<byte, byte>(0, 0);
        }

        /// <summary>
        /// Sets the detector associated cameras.
        /// </summary>
        /// <param name="connectedDetectorIndex">Index of the connected detector.</param>
        /// <param name="firstCameraNumber">The first camera number.</param>
        /// <param name="secondCameraNumber">The second camera number.</param>
        public void SetDetectorAssociatedCameras(int connectedDetectorIndex, int firstCameraNumber, int secondCameraNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetDetectorAssociatedCameras called.");
            }
            if (PlugUserParametersVideo != null)
            {
                Tuple<byte, byte> detectorAssociatedCameras = PlugUserParametersVideo.GetDetectorAssociatedCameras(connectedDetectorIndex);

                // The byte items are widened to int for the comparison. A camera number above 255
                // therefore always counts as a change, and the stored type decides how it is
                // written.
                if ((detectorAssociatedCameras.Item1 != firstCameraNumber) || (detectorAssociatedCameras.Item2 != secondCameraNumber))
                {
                    PlugUserParametersVideo.SetDetectorAssociatedCameras(connectedDetectorIndex, firstCameraNumber, secondCameraNumber);
                }
            }
        }

        /// <summary>
        /// Gets the indices of the sensors associated to the camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The camera's index associated to sensors.</param>
        /// <returns>Indices of the sensors associated to the camera.</returns>
        public IList<byte> GetCameraAssociatedDetectors(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetCameraAssociatedDetectors called.");
            }

            if (PlugUserParametersVideo != null)
            {
                return PlugUserParametersVideo.GetCameraAssociatedDetectors(connectedCameraIndex);
            }

            return new List<byte>();
        }

        /// <summary>
        /// Gets the name associated to the given camera.
        /// </summary>
        /// <param name="connectedCameraIndex">The camera's index associated to the name.</param>
        /// <returns> the camera's name associated.</returns>
        public string GetNameCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameCamera called.");
            }

            if (PlugUserParametersVideo != null)
            {
                return PlugUserParametersVideo.GetNameCamera(connectedCameraIndex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Sets the name of the camera.
        /// </summary>
        /// <param name="connectedCameraIndex">Index of the connected camera.</param>
        /// <param name="name">The name.</param>
        public void SetNameCamera(int connectedCameraIndex, string name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameCamera called.");
            }
            if (PlugUserParametersVideo != null)
            {
                // This throws NullReferenceException if the stored name is null. Passing a null
                // name always leads to a write.
                if (!PlugUserParametersVideo.GetNameCamera(connectedCameraIndex).Equals(name))
                {
                    PlugUserParametersVideo.SetNameCamera(connectedCameraIndex, name);
                }
            }
        }

        /// <summary>
        /// Gets the maximum length of the camera name.
        /// </summary>
        /// <returns>The maximum length of the camera name</returns>
        public int NameCameraMaxLength()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.NameCameraMaxLength;
        }

        /// <summary>
        /// Gets the maximum length of the login value for a camera.
        /// </summary>
        /// <returns>The maximum length of the login value for a camera</returns>
        public int LoginCameraMaxLength()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.LoginCameraMaxLength;
        }

        /// <summary>
        /// Gets the maximum length of the camera password.
        /// </summary>
        /// <returns>The maximum length of the camera password</returns>
        public int PasswordCameraMaxLength()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.PasswordCameraMaxLength;
        }

        /// <summary>
        /// Gets the minimal value for the remote camera port.
        /// </summary>
        /// <returns>The minimal value for the remote port</returns>
        public int RemotePortCameraMinValue()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.RemotePortCameraMinValue;
        }

        /// <summary>
        /// Gets the maximum value for the remote camera port.
        /// </summary>
        /// <returns>The maximum value for the remote port</returns>
        public int RemotePortCameraMaxValue()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.RemotePortCameraMaxValue;
        }

        /// <summary>
        /// Gets the base value for the remote camera port.
        /// </summary>
        /// <returns>The base value for the remote port</returns>
        public int RemotePortBaseValue()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.RemotePortBaseValue;
        }

        /// <summary>
        /// Gets the value associated to the plug and play mode for the remote port.
        /// </summary>
        /// <returns>
        /// The value associated to the plug and play mode for the remote port.
        /// </returns>
        public int RemotePortPlugAndPlayValue()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.RemotePortPlugAndPlayValue;
        }

        /// <summary>
        /// Gets all the cameras managed by the plug.
        /// </summary>
        /// <returns>All the cameras.</returns>
        public IList<PlugCamera> GetPlugCameras()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetPlugCameras called.");
            }

            if (PlugUserParametersVideo != null)
            {
                return PlugUserParametersVideo.GetPlugCameras();
            }

            return null;
        }

        /// <summary>
        /// Gets the camera corresponding to the camera index.
        /// </summary>
        /// <param name="connectedCameraIndex">Index of the camera.</param>
        /// <returns>The camera corresponding to the camera index</returns>
        public PlugCamera GetPlugCamera(int connectedCameraIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetPlugCamera called.");
            }

            if (PlugUserParametersVideo != null)
            {
                return PlugUserParametersVideo.GetPlugCamera(connectedCameraIndex);
            }

            return null;
        }

        /// <summary>
        /// Sets all the cameras.
        /// </summary>
        /// <param name="cameras">The cameras.</param>
        public void SetPlugCameras(IList<PlugCamera> cameras)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetPlugCameras called.");
            }

            // This compares elementwise using PlugCamera equality. Passing a null cameras list
            // throws ArgumentNullException from SequenceEqual.
            if (PlugUserParametersVideo != null && !PlugUserParametersVideo.GetPlugCameras().SequenceEqual(cameras))
            {
                PlugUserParametersVideo.SetPlugCameras(cameras);
            }
        }

        /// <summary>
        /// Sets the camera corresponding to the camera index.
        /// </summary>
        /// <param name="orderedCameraIndex">Index of the ordered camera.</param>
        /// <param name="camera">The camera to set.</param>
        public void SetPlugCamera(int orderedCameraIndex, PlugCamera camera)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetPlugCamera called.");
            }

            // This throws NullReferenceException if no camera exists at orderedCameraIndex.
            if (PlugUserParametersVideo != null && !PlugUserParametersVideo.GetPlugCamera(orderedCameraIndex).Equals(camera))
            {
                PlugUserParametersVideo.SetPlugCamera(orderedCameraIndex, camera);
            }
        }
        #endregion UserParametersPlug

        /// <summary>
        /// Checks if the device is correct. If the device is incorrect but able to 
        /// fix, ask the update and updates again memory areas. Otherwise, it throws
        /// an exception.
        /// It also checks correctness of memory areas.
        /// </summary>
        /// <exception cref="ObjectException">The device is not correct.</exception>
        /// <exception cref="UpdateMemoryAreaRequiredException">The device requires updates.</exception>
        /// <exception cref="MemoryAreaException">
        /// Error of memory blocks:
        /// <list type="bullet">
        /// <item><description>The parameter 'memoryBlocks' does not match the expected size.</description></item>
        /// <item><description>The expected 'AccessCodes' memory area does not exist.</description></item>
        /// <item><description>The expected 'Learning' memory area does not exist.</description></item>
        /// <item><description>The expected 'UserParameters' memory area does not exist.</description></item>
        /// <item><description>The expected 'Status' memory area does not exist.</description></item>
        /// <item><description>The expected 'UserParametersPlug' memory area does not exist.</description></item>
        /// <item><description>The expected 'UserParametersVideo' memory area does not exist.</description></item>
        /// <item><description>The expected 'FactoryOptionsPlug' memory area does not exist.</description></item>
        /// <item><description>The expected 'FactoryOptions' memory area does not exist.</description></item>
        /// <item><description>The expected 'Production' memory area does not exist.</description></item>
        /// <item><description>The expected 'ProductionPlug' memory area does not exist.</description></item>
        /// </list>
        /// </exception>
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
            // The base check runs first so that the shared memory blocks are validated before this
            // class re-wraps them. Each area below is then replaced in MemoryBlocks by its
            // versioned subtype, so the typed properties and the dictionary always refer to the
            // same instance.
            base.AssertMemoryBlocksAreCorrectAndUpdated();

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - AssertMemoryBlocksAreCorrectAndUpdated called.");
            }

            MemoryAreaBo memoryBlock;
            TypeDevice deviceType;
            TypeMemoryArea memoryArea;

            // Check that the 'memoryBlocks' collection has the right size
            // Obviously, instead of checking the size of the collection, we could check if each collection item
            // is not null but this way would be more expensive (performance-wise).
            if (MemoryBlocks.Keys.Count(x => !EnumHelperTypeMemoryArea.IsOptional(x)) != DeviceDefaultMemoryAreas.Count && m_FireExceptionIfNotCorrect)
            {
                string msg = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The property 'MemoryBlocks' does not match the expected size.";
                m_Logger.Error(msg);
                throw new DeviceException("The property 'MemoryBlocks' does not match the expected size.");
            }

            // Check if the given memoryBlocks include the AccessCodes area, and create a new memory area from the corresponding memory block
            deviceType = TypeDevice.TT;
            memoryArea = TypeMemoryArea.AccessCodes;
            if (MemoryBlocks.TryGetValue(memoryArea, out memoryBlock))
            {
                // The versioned area replaces the raw block under the same key. Later casts to
                // subtypes such as the 1003, 2003 or 4003 plug parameters depend on the concrete
                // type chosen here. The direct cast throws InvalidCastException if the returned
                // area is not of the expected type.
                MemoryBlocks[memoryArea] = AccessCodes = (MemoryAreaTransmittorAccessCodes203Bo)DeviceUtils.GetVersionedMemoryArea(deviceType, memoryBlock, memoryArea, memoryBlock.Loaded);
            }
            else if (m_FireExceptionIfNotCorrect)
            {
                string msg = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'AccessCodes' memory area does not exist.";
                m_Logger.Error(msg);
                throw new DeviceException("The expected 'AccessCodes' memory area does not exist.");
            }

            // Check if the given memoryBlocks include the Learning area, and create a new memory area from the corresponding memory block
            deviceType = TypeDevice.TT;
            memoryArea = TypeMemoryArea.Learning;
            if (MemoryBlocks.TryGetValue(memoryArea, out memoryBlock))
            {
                MemoryBlocks[memoryArea] = Learning = (MemoryAreaTransmittorLearning200Bo)DeviceUtils.GetVersionedMemoryArea(deviceType, memoryBlock, memoryArea, memoryBlock.Loaded);
            }
            else if (m_FireExceptionIfNotCorrect)
            {
                string msg = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'Learning' memory area does not exist.";
                m_Logger.Error(msg);
                throw new DeviceException("The expected 'Learning' memory area does not exist.");
            }

            // Check if the given memoryBlocks include the UserParameters area, and create a new memory area from the corresponding memory block
            deviceType = TypeDevice.TT;
            memoryArea = TypeMemoryArea.UserParameters;
            if (MemoryBlocks.TryGetValue(memoryArea, out memoryBlock))
            {
                MemoryBlocks[memoryArea] = UserParameters = (MemoryAreaTransmittorUserParameters207Bo)DeviceUtils.GetVersionedMemoryArea(deviceType, memoryBlock, memoryArea, memoryBlock.Loaded);
            }
            else if (m_FireExceptionIfNotCorrect)
            {
                string msg = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'UserParameters' memory area does not exist.";
                m_Logger.Error(msg);
                throw new DeviceException("The expected 'UserParameters' memory area does not exist.");
            }

            // Check if the given memoryBlocks include the Status area, and create a new memory area from the corresponding memory block
            deviceType = TypeDevice.TT;
            memoryArea = TypeMemoryArea.Status;
            if (MemoryBlocks.TryGetValue(memoryArea, out memoryBlock))
            {
                MemoryBlocks[memoryArea] = Status = (MemoryAreaTransmittorStatus201Bo)DeviceUtils.GetVersionedMemoryArea(deviceType, memoryBlock, memoryArea, memoryBlock.Loaded);
            }
            else if (m_FireExceptionIfNotCorrect)
            {
                string msg = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'Status' memory area does not exist.";
                m_Logger.Error(msg);
                throw new DeviceException("The expected 'Status' memory area does not exist.");
            }

            // Check if the given memoryBlocks include the UserParametersPlug area, and create a new memory area from the corresponding memory block
            deviceType = TypeDevice.Plug;
            memoryArea = TypeMemoryArea.UserParametersPlug;
            if (MemoryBlocks.TryGetValue(memoryArea, out memoryBlock))
            {
                MemoryBlocks[memoryArea] = PlugUserParameters = (MemoryAreaPlugUserParameters003Bo)DeviceUtils.GetVersionedMemoryArea(deviceType, memoryBlock, memoryArea, memoryBlock.Loaded);
            }
            else if (m_FireExceptionIfNotCorrect)
            {
                string msg = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'UserParametersPlug' memory area does not exist.";
                m_Logger.Error(msg);
                throw new DeviceException("The expected 'UserParametersPlug' memory area does not exist.");
            }

            // Check if the given memoryBlocks include the UserParametersVideo area, and create a new memory area from the corresponding memory block
            deviceType = TypeDevice.Plug;
            memoryArea = TypeMemoryArea.UserParametersVideo;
            if (MemoryBlocks.TryGetValue(memoryArea, out memoryBlock))
            {
                MemoryBlocks[memoryArea] = PlugUserParametersVideo = (MemoryAreaPlugUserParametersVideo005Bo)DeviceUtils.GetVersionedMemoryArea(deviceType, memoryBlock, memoryArea, memoryBlock.Loaded);
            }
            else if (m_FireExceptionIfNotCorrect)
            {
                string msg = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'UserParametersVideo' memory area does not exist.";
                m_Logger.Error(msg);
                throw new DeviceException("The expected 'UserParametersVideo' memory area does not exist.");
            }

            // Check if the given memoryBlocks include the FactoryOptionsPlug area, and create a new memory area from the corresponding memory block
            deviceType = TypeDevice.Plug;
            memoryArea = TypeMemoryArea.FactoryOptionsPlug;
            if (MemoryBlocks.TryGetValue(memoryArea, out memoryBlock))
            {
                MemoryBlocks[memoryArea] = PlugFactoryOptions = (MemoryAreaPlugFactoryOptionsPlug002Bo)DeviceUtils.GetVersionedMemoryArea(deviceType, memoryBlock, memoryArea, memoryBlock.Loaded);
            }
            else if (m_FireExceptionIfNotCorrect)
            {
                string msg = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'FactoryOptionsPlug' memory area does not exist.";
                m_Logger.Error(msg);
                throw new DeviceException("The expected 'FactoryOptionsPlug' memory area does not exist.");
            }

            // Check if the given memoryBlocks include the FactoryOptions area, and create a new memory area from the corresponding memory block
            deviceType = TypeDevice.TT;
            memoryArea = TypeMemoryArea.FactoryOptions;
            if (MemoryBlocks.TryGetValue(memoryArea, out memoryBlock))
            {
                MemoryBlocks[memoryArea] = FactoryOptions = (MemoryAreaTransmittorFactoryOptions202Bo)DeviceUtils.GetVersionedMemoryArea(deviceType, memoryBlock, memoryArea, memoryBlock.Loaded);
            }
            else if (m_FireExceptionIfNotCorrect)
            {
                string msg = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'FactoryOptions' memory area does not exist.";
                m_Logger.Error(msg);
                throw new DeviceException("The expected 'FactoryOptions' memory area does not exist.");
            }

            // Check if the given memoryBlocks include the Production area, and create a new memory area from the corresponding memory block
            deviceType = TypeDevice.TT;
            memoryArea = TypeMemoryArea.Production;
            if (MemoryBlocks.TryGetValue(memoryArea, out memoryBlock))
            {
                MemoryBlocks[memoryArea] = Production = (MemoryAreaCommonProduction1Bo)DeviceUtils.GetVersionedMemoryArea(deviceType, memoryBlock, memoryArea, memoryBlock.Loaded);
            }
            else if (m_FireExceptionIfNotCorrect)
            {
                string msg = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'Production' memory area does not exist.";
                m_Logger.Error(msg);
                throw new DeviceException("The expected 'Production' memory area does not exist.");
            }

            // Check if the given memoryBlocks include the ProductionPlug area, and create a new memory area from the corresponding memory block
            deviceType = TypeDevice.Plug;
            memoryArea = TypeMemoryArea.ProductionPlug;
            if (MemoryBlocks.TryGetValue(memoryArea, out memoryBlock))
            {
                // Production and ProductionPlug share the same area class but are distinct blocks.
                // ProductionPlug feeds the plug address, reference and date, and Production feeds
                // those of the transmitter.
                MemoryBlocks[memoryArea] = PlugProduction = (MemoryAreaCommonProduction1Bo)DeviceUtils.GetVersionedMemoryArea(deviceType, memoryBlock, memoryArea, memoryBlock.Loaded);
            }
            else if (m_FireExceptionIfNotCorrect)
            {
                string msg = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'ProductionPlug' memory area does not exist.";
                m_Logger.Error(msg);
                throw new DeviceException("The expected 'ProductionPlug' memory area does not exist.");
            }

        }

        #region Transmittor

        /// <summary>
        /// Gets the identifier of the alarm system.
        /// </summary>
        public byte[] AlarmSystemInovaId
        {
            get
            {
                // This returns null when Learning is missing, so callers must handle a null
                // identifier.
                return Learning != null ? Learning.AlarmSystemInovaId : null;
            }
        }

        /// <summary>
        /// Gets or sets the transmittor commercial reference.
        /// </summary>
        string ITransmittorDeviceBo.CommercialReferencePlug
        {
            get
            {
                return base.CommercialReferencePlug;
            }
            set
            {
                base.CommercialReferencePlug = value;
            }
        }

        /// <summary>
        /// Gets transmittor serial number.
        /// </summary>
        string ITransmittorDeviceBo.SerialNumberPlug
        {
            get
            {
                return base.SerialNumberPlug;
            }
        }
        #endregion

        #region Plug
        
        #region Description

        /// <summary>
        /// Gets the device manufacturing date.
        /// </summary>        
        protected override int ManufacturingDatePlug
        {			
            get 
            {
                return PlugProduction == null ? 0 : PlugProduction.ManufacturingDate;                
            }
        }

        /// <summary>
        /// Gets the reference of the device. 
        /// </summary>        
        public override int CodedReferencePlug
        {			
            get 
            {
                return PlugProduction == null ? 0 : PlugProduction.RefCode;
            }
        }

        /// <summary>
        /// Gets the Inova address of this device. 
        /// </summary>
        public override string AddressInovaPlug
        {			
            get 
            {
                // The address is built lazily from the production area when unset or equal to the
                // placeholder "000000", which is the value the dictionary constructor passes. The
                // result is BitConverter's dash-separated hex, for example "0A-1B-2C". The
                // computed value is cached in the base class, so it is built only once.
                if (string.IsNullOrEmpty(base.AddressInovaPlug) || base.AddressInovaPlug == "000000")
                {
                    if (PlugProduction != null)
                    {
                        base.AddressInovaPlug = BitConverter.ToString(PlugProduction.InovaId);
                    }
                }

                return base.AddressInovaPlug;
            }
        }
        #endregion Description
        #region Description

        /// <summary>
        /// Gets the Inova address of this device.
        /// </summary>
        public override string AddressInova
        {
            get
            {
                // This follows the same lazy fallback as AddressInovaPlug, but uses the
                // transmitter's own Production area.
                if (string.IsNullOrEmpty(base.AddressInova) || base.AddressInova == "000000")
                {
                    if (Production != null)
                    {
                        base.AddressInova = BitConverter.ToString(Production.InovaId);
                    }
                }

                return base.AddressInova;
            }
        }

        /// <summary>
        /// Gets the reference of the device.
        /// This property has to be overriden by subdevices.
        /// </summary>
        public override int CodedReference
        {
            get
            {
                return Production == null ? 0 : Production.RefCode;
            }
        }

        /// <summary>
        /// Gets the device manufacturing date.
        /// This property has to be overriden by subdevices.
        /// </summary>        
        protected override int ManufacturingDate
        {
            get
            {
                return Production == null ? 0 : Production.ManufacturingDate;                
            }
        }
        #endregion Description
        #region UserParameters

        /// <summary>	
        /// Gets the default memory areas of the RadioAlarmSystem device.
        /// </summary>	
        public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas
        {
            get
            {                
                // A new list is built on every access, so callers cannot alter the expected set.
                // The count check in AssertMemoryBlocksAreCorrectAndUpdated relies on these ten
                // entries.
                return new List<TypeMemoryArea>
                {                    
                    TypeMemoryArea.UserParameters,
                    TypeMemoryArea.Status,
                    TypeMemoryArea.AccessCodes,
                    TypeMemoryArea.UserParametersPlug,
                    TypeMemoryArea.ProductionPlug,
                    TypeMemoryArea.Production,
                    TypeMemoryArea.Learning,
                    TypeMemoryArea.FactoryOptions,
                    TypeMemoryArea.FactoryOptionsPlug,
                    TypeMemoryArea.UserParametersVideo
                };
            }
        }

        /// <summary>
        /// Gets or sets the vocal language.
        /// Not modifiable during a call on TRANSCAP.
        /// </summary>
        [ParameterLocking("VocalLanguageLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemVocalLanguage VocalLanguage
        {
            get
            {
                return UserParameters != null ? UserParameters.VocalLanguage : 0;
            }

            set
            {
                if (UserParameters != null && UserParameters.VocalLanguage != value)
                {
                    UserParameters.VocalLanguage = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the sound indication level.
        /// </summary>
        [ParameterLocking("SoundIndicationLevelLock", TypeMemoryArea.FactoryOptions)]
        public byte SoundIndicationLevel
        {
            get
            {
                // When the area is missing, this falls back to level 4, not 0.
                return UserParameters != null ? UserParameters.SoundIndicationLevel : (byte)4;
            }

            set
            {
                if (UserParameters != null && UserParameters.SoundIndicationLevel != value)
                {
                    UserParameters.SoundIndicationLevel = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the radio anomaly handling.
        /// </summary>
        [ParameterLocking("RadioAnomalyHandlingLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState RadioAnomalyHandling
        {
            get
            {
                return UserParameters != null ? UserParameters.RadioAnomalyHandling : AlarmSystemFunctionState.Active;
            }

            set
            {
                if (UserParameters != null && UserParameters.RadioAnomalyHandling != value)
                {
                    UserParameters.RadioAnomalyHandling = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the installation mode AP transmission authorisation.
        /// </summary>
        [ParameterLocking("InstallationModeAPTransmissionAutorisationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState InstallationModeAPTransmissionAutorisation
        {
            get
            {
                return UserParameters != null ? UserParameters.InstallationModeAPTransmissionAutorisation : AlarmSystemFunctionState.Active;
            }

            set
            {
                if (UserParameters != null && UserParameters.InstallationModeAPTransmissionAutorisation != value)
                {
                    UserParameters.InstallationModeAPTransmissionAutorisation = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the line switching (dual-band control TR824-1571-03).
        /// Always enabled for the TC723/TC724 devices (returns always true); set method has no impact.
        /// </summary>
        [ParameterLocking("LineSwitchingLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState LineSwitching
        {
            get
            {
                return UserParameters != null ? UserParameters.LineSwitching : AlarmSystemFunctionState.Active;
            }

            set
            {
                if (UserParameters != null && UserParameters.LineSwitching != value)
                {
                    UserParameters.LineSwitching = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the blue led signalization.
        /// </summary>
        [ParameterLocking("BlueLEDSignalizationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState BlueLEDSignalization
        {
            get
            {
                return UserParameters != null ? UserParameters.BlueLEDSignalization : AlarmSystemFunctionState.Active;
            }

            set
            {
                if (UserParameters != null && UserParameters.BlueLEDSignalization != value)
                {
                    UserParameters.BlueLEDSignalization = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the detectors anti-tampering supervision.
        /// </summary>
        [ParameterLocking("RadioAntiTamperSystemLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState RadioAntiTamperSystem
        {
            get
            {
                return UserParameters != null ? UserParameters.RadioAntiTamperSystem : AlarmSystemFunctionState.Inactive;
            }

            set
            {
                if (UserParameters != null && UserParameters.RadioAntiTamperSystem != value)
                {
                    UserParameters.RadioAntiTamperSystem = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the anti-mask system.
        /// </summary>
        [ParameterLocking("AntiMaskSystemLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState AntiMaskSystem
        {
            get
            {
                return UserParameters != null ? UserParameters.AntiMaskSystem : AlarmSystemFunctionState.Inactive;
            }

            set
            {
                if (UserParameters != null && UserParameters.AntiMaskSystem != value)
                {
                    UserParameters.AntiMaskSystem = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the dual-band control whether the C24 update packets should be split into large packets (D24) as well or not.
        /// Always small (C24) for the TC723/TC724 devices.
        /// </summary>
        [ParameterLocking("DualBandControlLock", TypeMemoryArea.FactoryOptions)]
        public DualBandControlType DualBandControl
        {
            get
            {
                return UserParameters != null ? UserParameters.DualBandControl : DualBandControlType.SingleBandControl;
            }

            set
            {
                if (UserParameters != null && UserParameters.DualBandControl != value)
                {
                    UserParameters.DualBandControl = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the length of the access codes.
        /// </summary>
        [ParameterLocking("AccessCodesLengthLock", TypeMemoryArea.FactoryOptions)]
        public byte AccessCodesLength
        {
            get
            {
                // When UserParameters is missing, this returns 0. In that case SetAccessCode
                // rejects every code that is not empty.
                return UserParameters != null ? UserParameters.AccessCodesLength : (byte)0;
            }

            set
            {
                if (UserParameters != null && UserParameters.AccessCodesLength != value)
                {
                    UserParameters.AccessCodesLength = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of personalized products.
        /// </summary>        
        public byte PersonnalizedProductsNumber
        {
            get
            {
                return UserParameters != null ? UserParameters.PersonnalizedProductsNumber : (byte)0;
            }

            set
            {
                if (UserParameters != null && UserParameters.PersonnalizedProductsNumber != value)
                {
                    UserParameters.PersonnalizedProductsNumber = value;
                }
            }
        }
        #endregion UserParameters
        #region FactoryOptionsPlug

        /// <summary>
        /// Gets the firmware software version.
        /// </summary>
        public Version FirmwareSoftwareVersion
        {
            get
            {
                return FactoryOptions != null ? FactoryOptions.FirmwareSoftwareVersion : new Version(0, 0);
            }
        }

        /// <summary>
        /// Gets the TRANSCAP software version.
        /// </summary>
        public int TranscapSoftwareVersion
        {
            get
            {
                return FactoryOptions != null ? FactoryOptions.TranscapSoftwareVersion : 0;
            }
        }

        /// <summary>
        /// Gets the new TRANSCAP software version.
        /// Only use by the TC723/TC724 commercial references.
        /// </summary>
        /// <returns>Returns the new TRANSCAP software version.</returns>
        public Version NewTranscapSoftwareVersion
        {
            get
            {
                // Only the 3202 factory options carry a full version. Other versions produce
                // 0.<TranscapSoftwareVersion>.0.
                MemoryAreaTransmittorFactoryOptions3202Bo userParameters3202Bo = FactoryOptions as MemoryAreaTransmittorFactoryOptions3202Bo;
                if (userParameters3202Bo != null)
                {                    
                    return userParameters3202Bo.NewTranscapSoftwareVersion;
                }

                // This throws NullReferenceException when FactoryOptions is missing, unlike the
                // neighbouring getters.
                return new Version(0, FactoryOptions.TranscapSoftwareVersion, 0);
            }
        }
        #endregion FactoryOptionsPlug
        #region Information

        /// <summary>
        /// Gets a value indicating whether a IP card is connected.
        /// </summary>
        public bool IsPlugIPConnected
        {
            get { return Status != null && Status.PlugIP; }
        }

        /// <summary>
        /// Gets a value indicating whether a RTC card is connected.
        /// </summary>
        public bool IsPlugRTCConnected
        {
            get { return Status != null && Status.PlugRTC; }
        }

        /// <summary>
        /// Gets a value indicating whether a GSM card is connected.
        /// </summary>
        public bool IsPlugGSMConnected
        {
            get { return Status != null && Status.PlugGSM; }
        }

        /// <summary>
        /// Gets a value indicating whether a battery is onboard.
        /// </summary>
        public bool BatteryPresence
        {
            // This reports a battery when Status is missing, the opposite of the plug-presence
            // getters.
            get { return Status == null || Status.BatteryPresence; }
        }
        #endregion Information
        #region UserParametersPlug

        /// <summary>
        /// Gets the plug user parameters descriptor.
        /// </summary>
        public int PlugUserParametersDescriptor
        {			
            get 
            {
                return PlugUserParameters == null ? 0 : PlugUserParameters.Header.Descriptor;
            }
        }

        /// <summary>
        /// Gets the plug firmware software version.
        /// </summary>        
        public Version PlugFirmwareSoftwareVersion
        {			
            get 
            {
                return PlugUserParameters == null ? new Version(0, 0) : PlugUserParameters.PlugFirmwareSoftwareVersion;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the CVX58 camera or equivalent is automatically set on HDmodel definition (when plugging it on the TRANSCAP).
        /// </summary>        
        public AlarmSystemFunctionState PlugCameraHighDefinition
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Inactive : PlugUserParameters.PlugCameraHighDefinition;
            }
        }

        /// <summary>
        /// Gets or sets if the tension anomalies transmission is enabled.
        /// </summary>
        [ParameterLocking("TensionAnomaliesTransmissionLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState TensionAnomaliesTransmission
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Inactive : PlugUserParameters.TensionAnomaliesTransmission;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.TensionAnomaliesTransmission != value)
                {
                    PlugUserParameters.TensionAnomaliesTransmission = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets The IP mode type of media type selection.
        /// Not modifiable during a call on TRANSCAP.
        /// </summary>
        [ParameterLocking("IPMediaTypeLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugIPMediaType IPMediaType
        {			
            get 
            {
                return PlugUserParameters == null ? PlugIPMediaType.ADSLOverGSM : PlugUserParameters.IPMediaType;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.IPMediaType != value)
                {
                    PlugUserParameters.IPMediaType = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Vocal mode type of media type selection.
        /// Not modifiable during a call on TRANSCAP.        
        /// </summary>
        [ParameterLocking("VocalMediaTypeLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugVocalMediaType VocalMediaType
        {			
            get 
            {
                return PlugUserParameters == null ? PlugVocalMediaType.GSM : PlugUserParameters.VocalMediaType;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.VocalMediaType != value)
                {
                    PlugUserParameters.VocalMediaType = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets if the On/Off transmission is enabled.
        /// </summary>
        [ParameterLocking("OnOffTransmissionLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState OnOffTransmission
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Inactive : PlugUserParameters.OnOffTransmission;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.OnOffTransmission != value)
                {
                    PlugUserParameters.OnOffTransmission = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the operation mode of the device.
        /// </summary>
        [ParameterLocking("OperationModeLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugOperationMode OperationMode
        {			
            get 
            {
                return PlugUserParameters == null ? PlugOperationMode.None : PlugUserParameters.OperationMode;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.OperationMode != value)
                {
                    PlugUserParameters.OperationMode = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets if the remote monitoring call is enabled.
        /// </summary>
        [ParameterLocking("RemoteMonitoringCallLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState RemoteMonitoringCall
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Active : PlugUserParameters.RemoteMonitoringCall;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.RemoteMonitoringCall != value)
                {
                    PlugUserParameters.RemoteMonitoringCall = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets if the cycle call is enabled or not.
        /// </summary>        
        [ParameterLocking("CallCycleLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState CallCycle
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Inactive : PlugUserParameters.CallCycle;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.CallCycle != value)
                {
                    PlugUserParameters.CallCycle = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the first call cycle hour.
        /// </summary>        
        [ParameterLocking("FirstCallCycleHourLock", TypeMemoryArea.FactoryOptionsPlug)]
        public byte FirstCallCycleHour
        {			
            get 
            {
                return PlugUserParameters == null ? (byte)0 : PlugUserParameters.FirstCallCycleHour;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.FirstCallCycleHour != value)
                {
                    PlugUserParameters.FirstCallCycleHour = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the first call cycle minute.
        /// </summary>        
        [ParameterLocking("FirstCallCycleHourLock", TypeMemoryArea.FactoryOptionsPlug)]
        public byte FirstCallCycleMinute
        {			
            get 
            {
                return PlugUserParameters == null ? (byte)0 : PlugUserParameters.FirstCallCycleMinute;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.FirstCallCycleMinute != value)
                {
                    PlugUserParameters.FirstCallCycleMinute = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the call cycle periode.
        /// </summary>        
        [ParameterLocking("CallCyclePeriodeLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCallCyclePeriode CallCyclePeriode
        {			
            get 
            {
                return PlugUserParameters == null ? PlugCallCyclePeriode.Hour : PlugUserParameters.CallCyclePeriode;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.CallCyclePeriode != value)
                {
                    PlugUserParameters.CallCyclePeriode = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the call cycle periodicity.
        /// </summary>
        [ParameterLocking("CallCyclePeriodeLock", TypeMemoryArea.FactoryOptionsPlug)]
        public byte CallCyclePeriodicity
        {			
            get 
            {
                return PlugUserParameters == null ? (byte)1 : PlugUserParameters.CallCyclePeriodicity;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.CallCyclePeriodicity != value)
                {
                    PlugUserParameters.CallCyclePeriodicity = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the supervision of the ADSL link is enabled.
        /// </summary>
        [ParameterLocking("MediaSupervisionADSLLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState MediaSupervisionADSL
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Active : PlugUserParameters.MediaSupervisionADSL;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.MediaSupervisionADSL != value)
                {
                    PlugUserParameters.MediaSupervisionADSL = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the supervision of the GSM link is enabled.
        /// </summary>
        [ParameterLocking("MediaSupervisionGSMLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState MediaSupervisionGSM
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Active : PlugUserParameters.MediaSupervisionGSM;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.MediaSupervisionGSM != value)
                {
                    PlugUserParameters.MediaSupervisionGSM = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the supervision of the RTC link is enabled.
        /// </summary>
        [ParameterLocking("MediaSupervisionRTCLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState MediaSupervisionRTC
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Active : PlugUserParameters.MediaSupervisionRTC;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.MediaSupervisionRTC != value)
                {
                    PlugUserParameters.MediaSupervisionRTC = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the RTC dialling code for PABX exit.
        /// </summary>        
        [ParameterLocking("RTCDiallingCodeForPABXExitLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string RTCDiallingCodeForPABXExit
        {			
            get 
            {
                return PlugUserParameters == null ? string.Empty : PlugUserParameters.RTCDiallingCodeForPABXExit;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.RTCDiallingCodeForPABXExit != value)
                {
                    PlugUserParameters.RTCDiallingCodeForPABXExit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ringbells number before RTC pickup.
        /// </summary>        
        [ParameterLocking("RingbellsNumberBeforeRTCPickupLock", TypeMemoryArea.FactoryOptionsPlug)]
        public byte RingbellsNumberBeforeRTCPickup
        {			
            get 
            {
                return PlugUserParameters == null ? (byte)0 : PlugUserParameters.RingbellsNumberBeforeRTCPickup;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.RingbellsNumberBeforeRTCPickup != value)
                {
                    PlugUserParameters.RingbellsNumberBeforeRTCPickup = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ringbells number double call.
        /// </summary>
        [ParameterLocking("RingbellsNumberDoubleCallLock", TypeMemoryArea.FactoryOptionsPlug)]
        public byte RingbellsNumberDoubleCall
        {			
            get 
            {
                return PlugUserParameters == null ? (byte)0 : PlugUserParameters.RingbellsNumberDoubleCall;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.RingbellsNumberDoubleCall != value)
                {
                    PlugUserParameters.RingbellsNumberDoubleCall = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the correspondant call cycle1.
        /// </summary>
        [ParameterLocking("CorrespondentCallCycle1Lock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCallCycle CorrespondentCallCycle1
        {
            get
            {
                return PlugUserParameters == null ? null : PlugUserParameters.CorrespondentCallCycle1;
            }

            set
            {
                if (PlugUserParameters != null)
                {
                    // This throws NullReferenceException if the stored call cycle is null. Objects
                    // are compared with their own Equals.
                    if (!PlugUserParameters.CorrespondentCallCycle1.Equals(value))
                    {
                        PlugUserParameters.CorrespondentCallCycle1 = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the correspondant call cycle2.
        /// </summary>
        [ParameterLocking("CorrespondentCallCycle2Lock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCallCycle CorrespondentCallCycle2
        {
            get
            {
                return PlugUserParameters == null ? null : PlugUserParameters.CorrespondentCallCycle2;
            }

            set
            {
                if (PlugUserParameters != null)
                {
                    if (!PlugUserParameters.CorrespondentCallCycle2.Equals(value))
                    {
                        PlugUserParameters.CorrespondentCallCycle2 = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the correspondant call cycle3.
        /// </summary>
        [ParameterLocking("CorrespondentCallCycle3Lock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCallCycle CorrespondentCallCycle3
        {
            get
            {
                return PlugUserParameters == null ? null : PlugUserParameters.CorrespondentCallCycle3;
            }

            set
            {
                if (PlugUserParameters != null)
                {
                    if (!PlugUserParameters.CorrespondentCallCycle3.Equals(value))
                    {
                        PlugUserParameters.CorrespondentCallCycle3 = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the 1st correspondent.
        /// </summary>
        [ParameterLocking("Correspondent1Lock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCorrespondent Correspondent1
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent1); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent1, value); }
        }

        /// <summary>
        /// Gets or sets the 2nd correspondent.
        /// </summary>
        [ParameterLocking("Correspondent2Lock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCorrespondent Correspondent2
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent2); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent2, value); }
        }

        /// <summary>
        /// Gets or sets the 3rd correspondent.
        /// </summary>
        [ParameterLocking("Correspondent3Lock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCorrespondent Correspondent3
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent3); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent3, value); }
        }

        /// <summary>
        /// Gets or sets the 4th correspondent.
        /// </summary>
        [ParameterLocking("Correspondent4Lock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCorrespondent Correspondent4
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent4); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent4, value); }
        }

        /// <summary>
        /// Gets or sets the 5th correspondent.
        /// </summary>
        [ParameterLocking("Correspondent5Lock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCorrespondent Correspondent5
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent5); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent5, value); }
        }

        /// <summary>
        /// Gets or sets the 6th correspondent.
        /// </summary>
        [ParameterLocking("Correspondent6Lock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCorrespondent Correspondent6
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent6); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent6, value); }
        }

        /// <summary>
        /// Gets or sets the 7th correspondent.
        /// </summary>
        [ParameterLocking("Correspondent7Lock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCorrespondent Correspondent7
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent7); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent7, value); }
        }

        /// <summary>
        /// Gets or sets the 8th correspondent.
        /// </summary>
        [ParameterLocking("Correspondent8Lock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCorrespondent Correspondent8
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent8); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent8, value); }
        }

        /// <summary>
        /// Gets or sets the correspondent system.
        /// </summary>
        [ParameterLocking("CorrespondentSystemLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCorrespondentSystem CorrespondentSystem
        {
            get
            {
                return PlugUserParameters == null ? null : PlugUserParameters.GetCorrespondentSystem();
            }

            set
            {
                if (PlugUserParameters != null) 
                {
                    // The static Equals is used here, so a null stored value or a null value does
                    // not throw.
                    if (!Equals(PlugUserParameters.GetCorrespondentSystem(), value))
                    {
                        PlugUserParameters.SetCorrespondentSystem(value);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the GSM antenna type.
        /// </summary>
        [ParameterLocking("GSMAntennaTypeLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugGSMAntennaType GSMAntennaType
        {			
            get 
            {
                return PlugUserParameters == null ? PlugGSMAntennaType.Internal : PlugUserParameters.GSMAntennaType;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.GSMAntennaType != value)
                {
                    PlugUserParameters.GSMAntennaType = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ringbells number before GSM pickup.
        /// </summary>        
        [ParameterLocking("RingbellsNumberBeforeGSMPickupLock", TypeMemoryArea.FactoryOptionsPlug)]
        public byte RingbellsNumberBeforeGSMPickup
        {			
            get 
            {
                return PlugUserParameters == null ? (byte)3 : PlugUserParameters.RingbellsNumberBeforeGSMPickup;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.RingbellsNumberBeforeGSMPickup != value)
                {
                    PlugUserParameters.RingbellsNumberBeforeGSMPickup = value;
                }
            }
        }

        /// <summary>        
        /// Gets or sets the GSM PIN code (Personal Identification Number).
        /// </summary>
        [ParameterLocking("GSMPINCodeLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string GSMPINCode
        {			
            get 
            {
                return PlugUserParameters == null ? string.Empty : PlugUserParameters.GSMPINCode;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.GSMPINCode != value)
                {
                    PlugUserParameters.GSMPINCode = value;
                }
            }
        }

        /// <summary>        
        /// Gets or sets the GSM PUK code (Personal Unblocking Key).
        /// </summary>
        [ParameterLocking("GSMPINCodeLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string GSMPUKCode
        {			
            get 
            {
                return PlugUserParameters == null ? string.Empty : PlugUserParameters.GSMPUKCode;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.GSMPUKCode != value)
                {
                    PlugUserParameters.GSMPUKCode = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the GPRS parameter access point name.
        /// </summary>
        [ParameterLocking("GPRSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string GPRSParameterAccessPointName
        {			
            get 
            {
                return PlugUserParameters == null ? string.Empty : PlugUserParameters.GPRSParameterAccessPointName;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.GPRSParameterAccessPointName != value)
                {
                    PlugUserParameters.GPRSParameterAccessPointName = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the GPRS parameter login.
        /// </summary>
        [ParameterLocking("GPRSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string GPRSParameterLogin
        {			
            get 
            {
                return PlugUserParameters == null ? string.Empty : PlugUserParameters.GPRSParameterLogin;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.GPRSParameterLogin != value)
                {
                    PlugUserParameters.GPRSParameterLogin = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the GPRS parameter password.
        /// </summary>
        [ParameterLocking("GPRSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string GPRSParameterPassword
        {			
            get 
            {
                return PlugUserParameters == null ? string.Empty : PlugUserParameters.GPRSParameterPassword;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.GPRSParameterPassword != value)
                {
                    PlugUserParameters.GPRSParameterPassword = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the MMS parameter access point name.
        /// </summary>
        [ParameterLocking("MMSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string MMSParameterAccessPointName
        {			
            get 
            {
                return PlugUserParameters == null ? string.Empty : PlugUserParameters.MMSParameterAccessPointName;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.MMSParameterAccessPointName != value)
                {
                    PlugUserParameters.MMSParameterAccessPointName = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the MMS parameter login.
        /// </summary>
        [ParameterLocking("MMSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string MMSParameterLogin
        {			
            get 
            {
                return PlugUserParameters == null ? string.Empty : PlugUserParameters.MMSParameterLogin;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.MMSParameterLogin != value)
                {
                    PlugUserParameters.MMSParameterLogin = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the MMS parameter password.
        /// </summary>
        [ParameterLocking("MMSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string MMSParameterPassword
        {			
            get 
            {
                return PlugUserParameters == null ? string.Empty : PlugUserParameters.MMSParameterPassword;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.MMSParameterPassword != value)
                {
                    PlugUserParameters.MMSParameterPassword = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the MMS parameter gateway.
        /// </summary>
        [ParameterLocking("MMSParametersLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string MMSParameterGateway
        {			
            get 
            {
                return PlugUserParameters == null ? string.Empty : PlugUserParameters.MMSParameterGateway;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.MMSParameterGateway != value)
                {
                    PlugUserParameters.MMSParameterGateway = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the MMS parameter URL.
        /// </summary>
        [ParameterLocking("MMSParameterUrlLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string MMSParameterUrl
        {			
            get 
            {
                return PlugUserParameters == null ? string.Empty : PlugUserParameters.MMSParameterUrl;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.MMSParameterUrl != value)
                {
                    PlugUserParameters.MMSParameterUrl = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the MMS parameter port.
        /// </summary>
        [ParameterLocking("MMSParameterPortLock", TypeMemoryArea.FactoryOptionsPlug)]
        public ushort MMSParameterPort
        {			
            get 
            {
                // When the plug area is missing, the default port is 61731.
                return PlugUserParameters == null ? (ushort)61731 : PlugUserParameters.MMSParameterPort;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.MMSParameterPort != value)
                {
                    PlugUserParameters.MMSParameterPort = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the credit monitoring state.
        /// </summary>
        [ParameterLocking("CreditMonitoringStateLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState CreditMonitoringState
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Inactive : PlugUserParameters.CreditMonitoringState;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.CreditMonitoringState != value)
                {
                    PlugUserParameters.CreditMonitoringState = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the credit monitoring call type.
        /// </summary>
        [ParameterLocking("CreditMonitoringLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCreditMonitoringCallProtocol CreditMonitoringCallType
        {			
            get 
            {
                return PlugUserParameters == null ? PlugCreditMonitoringCallProtocol.Vocal : PlugUserParameters.CreditMonitoringCallType;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.CreditMonitoringCallType != value)
                {
                    PlugUserParameters.CreditMonitoringCallType = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the credit monitoring number.
        /// </summary>
        [ParameterLocking("CreditMonitoringLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string CreditMonitoringNumber
        {			
            get 
            {
                return PlugUserParameters == null ? string.Empty : PlugUserParameters.CreditMonitoringNumber;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.CreditMonitoringNumber != value)
                {
                    PlugUserParameters.CreditMonitoringNumber = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the credit monitoring text.
        /// </summary>
        [ParameterLocking("CreditMonitoringLock", TypeMemoryArea.FactoryOptionsPlug)]
        public string CreditMonitoringText
        {			
            get 
            {
                return PlugUserParameters == null ? string.Empty : PlugUserParameters.CreditMonitoringText;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.CreditMonitoringText != value)
                {
                    PlugUserParameters.CreditMonitoringText = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the SIM validity state.
        /// </summary>
        [ParameterLocking("SIMValidityStateLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState SIMValidityState
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Inactive : PlugUserParameters.SIMValidityState;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.SIMValidityState != value)
                {
                    PlugUserParameters.SIMValidityState = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the SIM validity date.
        /// </summary>        
        [ParameterLocking("SIMValidityDateLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugSimValidityDate SIMValidityDate
        {			
            get 
            {
                return PlugUserParameters == null ? null : PlugUserParameters.SIMValidityDate;
            }
            
            set
            {
                if (PlugUserParameters != null && !Equals(PlugUserParameters.SIMValidityDate, value))
                {
                    PlugUserParameters.SIMValidityDate = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the DHCP service state.
        /// </summary>
        [ParameterLocking("DHCPServiceStateLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState DHCPServiceState
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Active : PlugUserParameters.DHCPServiceState;
            }
            
            set
            {
                if (PlugUserParameters != null && PlugUserParameters.DHCPServiceState != value)
                {
                    PlugUserParameters.DHCPServiceState = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the static IP address.
        /// </summary>        
        [ParameterLocking("StaticIPAddressLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugNetworkAddress StaticIPAddress
        {			
            get 
            {
                return PlugUserParameters == null ? null : PlugUserParameters.StaticIPAddress;
            }
            
            set
            {
                // Unlike SIMValidityDate, this calls instance Equals, so a null stored address
                // throws.
                if (PlugUserParameters != null && !PlugUserParameters.StaticIPAddress.Equals(value))
                {
                    PlugUserParameters.StaticIPAddress = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the static subnet mask.
        /// </summary>        
        [ParameterLocking("StaticSubnetMaskLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugNetworkAddress StaticSubnetMask
        {			
            get 
            {
                return PlugUserParameters == null ? null : PlugUserParameters.StaticSubnetMask;
            }
            
            set
            {
                if (PlugUserParameters != null && !PlugUserParameters.StaticSubnetMask.Equals(value))
                {
                    PlugUserParameters.StaticSubnetMask = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the static gateway address.
        /// </summary>        
        [ParameterLocking("StaticGatewayAddressLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugNetworkAddress StaticGatewayAddress
        {			
            get 
            {
                return PlugUserParameters == null ? null : PlugUserParameters.StaticGatewayAddress;
            }
            
            set
            {
                if (PlugUserParameters != null && !PlugUserParameters.StaticGatewayAddress.Equals(value))
                {
                    PlugUserParameters.StaticGatewayAddress = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the primary DNS address.
        /// </summary>        
        [ParameterLocking("PrimaryDNSAddressLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugNetworkAddress PrimaryDNSAddress
        {			
            get 
            {
                return PlugUserParameters == null ? null : PlugUserParameters.PrimaryDNSAddress;
            }
            
            set
            {
                if (PlugUserParameters != null && !PlugUserParameters.PrimaryDNSAddress.Equals(value))
                {
                    PlugUserParameters.PrimaryDNSAddress = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the secondary DNS address.
        /// </summary>        
        [ParameterLocking("SecondaryDNSAddressLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugNetworkAddress SecondaryDNSAddress
        {			
            get 
            {
                return PlugUserParameters == null ? null : PlugUserParameters.SecondaryDNSAddress;
            }
            
            set
            {
                if (PlugUserParameters != null && !PlugUserParameters.SecondaryDNSAddress.Equals(value))
                {
                    PlugUserParameters.SecondaryDNSAddress = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the plug vocal language.
        /// </summary>        
        public AlarmSystemVocalLanguage PlugVocalLanguage
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemVocalLanguage.Unknown : PlugUserParameters.PlugVocalLanguage;
            }
            
            set
            {
                if (PlugUserParameters != null)
                {                    
                    if (!PlugUserParameters.PlugVocalLanguage.Equals(value))
                    {
                        PlugUserParameters.PlugVocalLanguage = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the correspondant service.
        /// </summary>        
        public PlugCorrespondentSystem CorrespondentService
        {			
            get 
            {
                return PlugUserParameters == null ? null : PlugUserParameters.CorrespondentService;
            }
            
            set
            {
                if (PlugUserParameters != null)
                {                    
                    if (!PlugUserParameters.CorrespondentService.Equals(value))
                    {
                        PlugUserParameters.CorrespondentService = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the download access installer.
        /// </summary>        
        public PlugDownloadAccessType DownloadAccessInstaller
        {			
            get 
            {
                return PlugUserParameters == null ? PlugDownloadAccessType.Forbidden : PlugUserParameters.DownloadAccessInstaller;
            }
            
            set
            {
                if (PlugUserParameters != null)
                {                    
                    if (!PlugUserParameters.DownloadAccessInstaller.Equals(value))
                    {
                        PlugUserParameters.DownloadAccessInstaller = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the download access monitoring operator.
        /// </summary>        
        public PlugDownloadAccessType DownloadAccessMonitoringOperator
        {			
            get 
            {
                return PlugUserParameters == null ? PlugDownloadAccessType.Forbidden : PlugUserParameters.DownloadAccessMonitoringOperator;
            }
            
            set
            {
                if (PlugUserParameters != null)
                {                    
                    if (!PlugUserParameters.DownloadAccessMonitoringOperator.Equals(value))
                    {
                        PlugUserParameters.DownloadAccessMonitoringOperator = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the download access client.
        /// </summary>        
        public AlarmSystemFunctionState DownloadAccessClient
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Inactive : PlugUserParameters.DownloadAccessClient;
            }
            
            set
            {
                if (PlugUserParameters != null)
                {                    
                    if (!PlugUserParameters.DownloadAccessClient.Equals(value))
                    {
                        PlugUserParameters.DownloadAccessClient = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the alarm movie saving.
        /// </summary>        
        public AlarmSystemFunctionState AlarmMovieSaving
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Inactive : PlugUserParameters.AlarmMovieSaving;
            }
            
            set
            {
                if (PlugUserParameters != null)
                {                    
                    if (!PlugUserParameters.AlarmMovieSaving.Equals(value))
                    {
                        PlugUserParameters.AlarmMovieSaving = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the alarm routing.
        /// </summary>        
        public AlarmSystemFunctionState AlarmRouting
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Inactive : PlugUserParameters.AlarmRouting;
            }
            
            set
            {
                if (PlugUserParameters != null)
                {                    
                    if (!PlugUserParameters.AlarmRouting.Equals(value))
                    {
                        PlugUserParameters.AlarmRouting = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the auto time adjustement.
        /// </summary>        
        public AlarmSystemFunctionState AutomaticTimeAdjustement
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Inactive : PlugUserParameters.AutomaticTimeAdjustement;
            }
            
            set
            {
                if (PlugUserParameters != null)
                {                    
                    if (!PlugUserParameters.AutomaticTimeAdjustement.Equals(value))
                    {
                        PlugUserParameters.AutomaticTimeAdjustement = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the automatic connexion to monitor.
        /// </summary>        
        public AlarmSystemFunctionState AutomaticConnexionToMonitor
        {			
            get 
            {
                return PlugUserParameters == null ? AlarmSystemFunctionState.Inactive : PlugUserParameters.AutomaticConnexionToMonitor;
            }
            
            set
            {
                if (PlugUserParameters != null)
                {                    
                    if (!PlugUserParameters.AutomaticConnexionToMonitor.Equals(value))
                    {
                        PlugUserParameters.AutomaticConnexionToMonitor = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the adress monitor.
        /// </summary>        
        public PlugNetworkAddress AddressMonitor
        {			
            get 
            {
                return PlugUserParameters == null ? null : PlugUserParameters.AddressMonitor;
            }
            
            set
            {
                if (PlugUserParameters != null && !PlugUserParameters.AddressMonitor.Equals(value))
                {
                    PlugUserParameters.AddressMonitor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the IP port monitor.
        /// </summary>        
        public ushort IpPortMonitor
        {			
            get 
            {
                return PlugUserParameters == null ? (ushort)0 : PlugUserParameters.IpPortMonitor;
            }
            
            set
            {
                if (PlugUserParameters != null)
                {                    
                    if (!PlugUserParameters.IpPortMonitor.Equals(value))
                    {
                        PlugUserParameters.IpPortMonitor = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the viewcom IP port monitor.
        /// </summary>        
        public ushort ViewcomIpPortMonitor
        {			
            get 
            {
                return PlugUserParameters == null ? (ushort)0 : PlugUserParameters.ViewcomIpPortMonitor;
            }
            
            set
            {
                if (PlugUserParameters != null)
                {                    
                    if (!PlugUserParameters.ViewcomIpPortMonitor.Equals(value))
                    {
                        PlugUserParameters.ViewcomIpPortMonitor = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the sector transmission delay.
        /// </summary>
        [ParameterLocking("SectorTransmissionDelayLock", TypeMemoryArea.FactoryOptionsPlug)]
        public byte SectorTransmissionDelay
        {			
            get 
            {
                // The sector delay exists only from plug parameters 1003 onward. Older areas read
                // 0 and ignore writes.
                MemoryAreaPlugUserParameters1003Bo userParameters1003Bo = PlugUserParameters as MemoryAreaPlugUserParameters1003Bo;

                if (userParameters1003Bo != null)
                {
                    return userParameters1003Bo.SectorTransmissionDelay;
                }
                return (byte)0;
            }
            
            set
            {
                MemoryAreaPlugUserParameters1003Bo userParameters1003Bo = PlugUserParameters as MemoryAreaPlugUserParameters1003Bo;

                if (userParameters1003Bo != null && userParameters1003Bo.SectorTransmissionDelay != value)
                {
                    userParameters1003Bo.SectorTransmissionDelay = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the timezone information.
        /// </summary>
        [ParameterLocking("TimezoneInformationLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugTimezoneInformation TimezoneInformation
        {			
            get 
            {
                // The timezone exists only from 2003 onward. Older areas read UTC and ignore
                // writes.
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                if (userParameters2003Bo != null)
                {
                    return userParameters2003Bo.TimezoneInformation;
                }
                return PlugTimezoneInformation.Utc;
            }
            
            set
            {
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                if (userParameters2003Bo != null && userParameters2003Bo.TimezoneInformation != value)
                {
                    userParameters2003Bo.TimezoneInformation = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the VDS2465 connexion port.
        /// </summary>
        [ParameterLocking("Vds2465ConnexionPortLock", TypeMemoryArea.FactoryOptionsPlug)]
        public ushort Vds2465ConnexionPort
        {			
            get 
            {
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                if (userParameters2003Bo != null)
                {
                    return userParameters2003Bo.Vds2465ConnexionPort;
                }
                return 0;
            }
            
            set
            {
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                if (userParameters2003Bo != null && userParameters2003Bo.Vds2465ConnexionPort != value)
                {
                    userParameters2003Bo.Vds2465ConnexionPort = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the VDS2465 encryption key number.
        /// </summary>
        [ParameterLocking("Vds2465EncryptionKeyNumberLock", TypeMemoryArea.FactoryOptionsPlug)]
        public ushort Vds2465EncryptionKeyNumber
        {			
            get 
            {
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                if (userParameters2003Bo != null)
                {
                    return userParameters2003Bo.Vds2465EncryptionKeyNumber;
                }
                return 0;
            }
            
            set
            {
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                if (userParameters2003Bo != null && userParameters2003Bo.Vds2465EncryptionKeyNumber != value)
                {
                    userParameters2003Bo.Vds2465EncryptionKeyNumber = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the VDS2465 encryption key.
        /// </summary>
        [ParameterLocking("Vds2465EncryptionKeyLock", TypeMemoryArea.FactoryOptionsPlug)]
        public byte[] Vds2465EncryptionKey
        {			
            get 
            {
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                if (userParameters2003Bo != null)
                {
                    return userParameters2003Bo.Vds2465EncryptionKey;
                }
                // This returns a zero-filled array of the key length, so callers always get a key
                // of the expected size.
                return new byte[Vds2465EncryptionKeyLength()];

            }
            
            set
            {
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                // SequenceEqual throws ArgumentNullException for a null value.
                if (userParameters2003Bo != null && !userParameters2003Bo.Vds2465EncryptionKey.SequenceEqual(value))
                {
                    userParameters2003Bo.Vds2465EncryptionKey = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the VDS2465 re-connexion delay is ignored.
        /// </summary>
        [ParameterLocking("Vds2465PermanentConnexionLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState Vds2465PermanentConnexion
        {			
            get 
            {
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                if (userParameters2003Bo != null)
                {
                    return userParameters2003Bo.Vds2465PermanentConnexion;
                }
                return AlarmSystemFunctionState.Inactive;
            }
            
            set
            {
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                if (userParameters2003Bo != null && userParameters2003Bo.Vds2465PermanentConnexion != value)
                {
                    userParameters2003Bo.Vds2465PermanentConnexion = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the intrusion transmission delay is enabled.
        /// </summary>
        [ParameterLocking("IntrusionTransmissionDelayLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState IntrusionTransmissionDelay
        {			
            get 
            {
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                if (userParameters2003Bo != null)
                {
                    return userParameters2003Bo.IntrusionTransmissionDelay;
                }
                return AlarmSystemFunctionState.Inactive;
            }
            
            set
            {
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                if (userParameters2003Bo != null && userParameters2003Bo.IntrusionTransmissionDelay != value)
                {
                    userParameters2003Bo.IntrusionTransmissionDelay = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the GSM jamming detection time.
        /// </summary>
        public byte GSMJammingDetection
        {			
            get 
            {
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                if (userParameters2003Bo != null)
                {
                    return userParameters2003Bo.GSMJammingDetection;
                }
                return (byte)0;
            }
            
            set
            {
                MemoryAreaPlugUserParameters2003Bo userParameters2003Bo = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;

                if (userParameters2003Bo != null && userParameters2003Bo.GSMJammingDetection != value)
                {
                    userParameters2003Bo.GSMJammingDetection = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the VDS address addition.
        /// </summary>
        [ParameterLocking("VDSAddressAdditionLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState VDSAddressAddition
        {			
            get 
            {
                // These settings exist only from 3003 onward. Older areas read defaults and ignore
                // writes.
                MemoryAreaPlugUserParameters3003Bo userParameters3003Bo = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;

                if (userParameters3003Bo != null)
                {
                    return userParameters3003Bo.VDSAddressAddition;
                }
                return AlarmSystemFunctionState.Inactive;
            }
            
            set
            {
                MemoryAreaPlugUserParameters3003Bo userParameters3003Bo = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;

                if (userParameters3003Bo != null && userParameters3003Bo.VDSAddressAddition != value)
                {
                    userParameters3003Bo.VDSAddressAddition = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the VDS IP port.
        /// </summary>
        [ParameterLocking("VDSIPGPRSPortLock", TypeMemoryArea.FactoryOptionsPlug)]
        public ushort VDSIPPort
        {			
            get 
            {
                MemoryAreaPlugUserParameters3003Bo userParameters3003Bo = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;

                if (userParameters3003Bo != null)
                {
                    return userParameters3003Bo.VDSIPPort;
                }
                return (ushort)0;
            }
            
            set
            {
                MemoryAreaPlugUserParameters3003Bo userParameters3003Bo = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;

                if (userParameters3003Bo != null && userParameters3003Bo.VDSIPPort != value)
                {
                    userParameters3003Bo.VDSIPPort = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the VDS GPRS port.
        /// </summary>
        [ParameterLocking("VDSIPGPRSPortLock", TypeMemoryArea.FactoryOptionsPlug)]
        public ushort VDSGPRSPort
        {			
            get 
            {
                MemoryAreaPlugUserParameters3003Bo userParameters3003Bo = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;

                if (userParameters3003Bo != null)
                {
                    return userParameters3003Bo.VDSGPRSPort;
                }
                return (ushort)0;
            }
            
            set
            {
                MemoryAreaPlugUserParameters3003Bo userParameters3003Bo = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;

                if (userParameters3003Bo != null && userParameters3003Bo.VDSGPRSPort != value)
                {
                    userParameters3003Bo.VDSGPRSPort = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the backup cyclic call condition.
        /// </summary>
        [ParameterLocking("BackupCyclicCallConditionLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugBackupCyclicCallConditionType BackupCyclicCallCondition
        {			
            get 
            {
                MemoryAreaPlugUserParameters3003Bo userParameters3003Bo = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;

                if (userParameters3003Bo != null)
                {
                    return userParameters3003Bo.BackupCyclicCallCondition;
                }
                return PlugBackupCyclicCallConditionType.Disabled;
            }
            
            set
            {
                MemoryAreaPlugUserParameters3003Bo userParameters3003Bo = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;

                if (userParameters3003Bo != null && userParameters3003Bo.BackupCyclicCallCondition != value)
                {
                    userParameters3003Bo.BackupCyclicCallCondition = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the backup cyclic call period.
        /// </summary>
        [ParameterLocking("BackupCyclicCallPeriodLock", TypeMemoryArea.FactoryOptionsPlug)]
        public PlugCallCyclePeriode BackupCyclicCallPeriod
        {			
            get 
            {
                MemoryAreaPlugUserParameters3003Bo userParameters3003Bo = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;

                if (userParameters3003Bo != null)
                {
                    return userParameters3003Bo.BackupCyclicCallPeriod;
                }
                return PlugCallCyclePeriode.Hour;
            }
            
            set
            {
                MemoryAreaPlugUserParameters3003Bo userParameters3003Bo = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;

                if (userParameters3003Bo != null && userParameters3003Bo.BackupCyclicCallPeriod != value)
                {
                    userParameters3003Bo.BackupCyclicCallPeriod = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the backup cyclic call periodicity.
        /// </summary>
        [ParameterLocking("BackupCyclicCallPeriodLock", TypeMemoryArea.FactoryOptionsPlug)]
        public byte BackupCyclicCallPeriodicity
        {			
            get 
            {
                MemoryAreaPlugUserParameters3003Bo userParameters3003Bo = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;

                if (userParameters3003Bo != null)
                {
                    return userParameters3003Bo.BackupCyclicCallPeriodicity;
                }
                return (byte)0;
            }
            
            set
            {
                MemoryAreaPlugUserParameters3003Bo userParameters3003Bo = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;

                if (userParameters3003Bo != null && userParameters3003Bo.BackupCyclicCallPeriodicity != value)
                {
                    userParameters3003Bo.BackupCyclicCallPeriodicity = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the device name VDS transmission.
        /// </summary>
        [ParameterLocking("VDSAddressAdditionLock", TypeMemoryArea.FactoryOptionsPlug)]
        public AlarmSystemFunctionState DeviceNameVdsTransmission
        {			
            get
            {
                MemoryAreaPlugUserParameters4003Bo userParameters4003Bo = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;

                if (userParameters4003Bo != null)
                {
                    return userParameters4003Bo.DeviceNameVdsTransmission;
                }
                return AlarmSystemFunctionState.Inactive;
            }
            
            set
            {
                MemoryAreaPlugUserParameters4003Bo userParameters4003Bo = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;

                if (userParameters4003Bo != null && userParameters4003Bo.DeviceNameVdsTransmission != value)
                {
                    userParameters4003Bo.DeviceNameVdsTransmission = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the VDS SecurIP initialization key.
        /// </summary>
        [ParameterLocking("Vds2465EncryptionKeyLock", TypeMemoryArea.FactoryOptionsPlug)]
        public byte[] VdsSecurIpInitializationKey
        {			
            get 
            {
                MemoryAreaPlugUserParameters4003Bo userParameters4003Bo = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;

                if (userParameters4003Bo != null)
                {
                    return userParameters4003Bo.GetVdsSecurIpInitializationKey();
                }

                return new byte[VdsSecurIpInitializationKeyLength()];
            }
            
            set
            {
                MemoryAreaPlugUserParameters4003Bo userParameters4003Bo = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;

                if (userParameters4003Bo != null)
                {
                    // The second argument marks the key valid, also when it equals the stored one.
                    userParameters4003Bo.SetVdsSecurIpInitializationKey(value, true);
                }
            }
        }
        #endregion UserParametersPlug
        #region UserParametersVideo

        /// <summary>
        /// Gets or sets the video mode.
        /// </summary>        
        public AlarmSystemVideoMode VideoMode
        {			
            get
            {
                // When there is no video area, the default video mode is plug and play.
                return PlugUserParametersVideo != null ? PlugUserParametersVideo.VideoMode : AlarmSystemVideoMode.PlugAndPlayTotal;
            }
            
            set
            {
                if (PlugUserParametersVideo != null)
                {
                    if (!PlugUserParametersVideo.VideoMode.Equals(value))
                    {
                        PlugUserParametersVideo.VideoMode = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the gateway IP address.
        /// </summary>        
        public PlugNetworkAddress GatewayIpAddress
        {			
            get
            {
                return PlugUserParametersVideo != null ? PlugUserParametersVideo.GatewayIpAddress : null;
            }
            
            set
            {
                if (PlugUserParametersVideo != null && !PlugUserParametersVideo.GatewayIpAddress.Equals(value))
                {
                    PlugUserParametersVideo.GatewayIpAddress = value;                    
                }
            }
        }

        /// <summary>
        /// Gets the maximal configurable cameras.
        /// </summary>        
        public byte MaximumConfigurableCameras
        {			
            get
            {
                return PlugUserParametersVideo != null ? PlugUserParametersVideo.MaximumConfigurableCameras : (byte)0;
            }
        }

        /// <summary>
        /// Gets the configurate cameras number.
        /// </summary>        
        public byte ConfiguratedCamerasNumber
        {			
            get
            {
                return PlugUserParametersVideo != null ? PlugUserParametersVideo.ConfiguratedCamerasNumber : (byte)0;
            }
        }

        /// <summary>
        /// Gets the cameras discovery method.
        /// </summary>        
        public byte CamerasDiscoveryMethod
        {			
            get
            {
                return PlugUserParametersVideo != null ? PlugUserParametersVideo.CamerasDiscoveryMethod : (byte)0;
            }
        }

        /// <summary>
        /// Gets or sets the UPnP IGD profile.
        /// </summary>        
        public UpnpIgdProfile UpnpIgdProfile
        {			
            get
            {
                return PlugUserParametersVideo != null ? PlugUserParametersVideo.UpnpIgdProfile : UpnpIgdProfile.Unknown;
            }
            
            set
            {
                if (PlugUserParametersVideo != null)
                {
                    if (!PlugUserParametersVideo.UpnpIgdProfile.Equals(value))
                    {
                        PlugUserParametersVideo.UpnpIgdProfile = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the UPnP port.
        /// </summary>        
        public int UpnpPort
        {			
            get
            {
                return PlugUserParametersVideo != null ? PlugUserParametersVideo.UpnpPort : 0;
            }
            
            set
            {
                if (PlugUserParametersVideo != null)
                {
                    if (!PlugUserParametersVideo.UpnpPort.Equals(value))
                    {
                        PlugUserParametersVideo.UpnpPort = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the UPnP URL.
        /// </summary>        
        public string UpnpUrl
        {			
            get
            {
                return PlugUserParametersVideo != null ? PlugUserParametersVideo.UpnpUrl : string.Empty;
            }
            
            set
            {
                if (PlugUserParametersVideo != null && !PlugUserParametersVideo.UpnpUrl.Equals(value))
                {
                    PlugUserParametersVideo.UpnpUrl = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the armed system1.
        /// </summary>        
        public PlugCameraOnAssociation ArmedSystem1
        {			
            get
            {
                return PlugUserParametersVideo != null ? PlugUserParametersVideo.ArmedSystem1 : null;
            }
            
            set
            {
                if (PlugUserParametersVideo != null && !PlugUserParametersVideo.ArmedSystem1.Equals(value))
                {
                    PlugUserParametersVideo.ArmedSystem1 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the armed system2.
        /// </summary>        
        public PlugCameraOnAssociation ArmedSystem2
        {			
            get
            {
                return PlugUserParametersVideo != null ? PlugUserParametersVideo.ArmedSystem2 : null;
            }
            
            set
            {
                if (PlugUserParametersVideo != null && !PlugUserParametersVideo.ArmedSystem2.Equals(value))
                {
                    PlugUserParametersVideo.ArmedSystem2 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the stopped system1.
        /// </summary>        
        public PlugCameraOffAssociation StoppedSystem1
        {			
            get
            {
                return PlugUserParametersVideo != null ? PlugUserParametersVideo.StoppedSystem1 : null;
            }
            
            set
            {
                if (PlugUserParametersVideo != null && !PlugUserParametersVideo.StoppedSystem1.Equals(value))
                {
                    PlugUserParametersVideo.StoppedSystem1 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the stopped system2.
        /// </summary>        
        public PlugCameraOffAssociation StoppedSystem2
        {			
            get
            {
                return PlugUserParametersVideo != null ? PlugUserParametersVideo.StoppedSystem2 : null;
            }
            
            set
            {
                if (PlugUserParametersVideo != null && !PlugUserParametersVideo.StoppedSystem2.Equals(value))
                {
                    PlugUserParametersVideo.StoppedSystem2 = value;
                }
            }
        }
        #endregion UserParametersVideo
        #endregion Plug

        #region Plug
			
		/// <summary>
		/// Gets the ordered plug variable correspondent call protocols.
        /// The protocol correspondence are  following for:
        /// GSM,PABX = FSK500SMS
        /// GSM,RTC = FSK500
        /// RTC,GSM = FSK2000
        /// RTC,PABX = FSK2000DTMF
        /// PABX,GSM = MFS13
        /// PABX,RTC = MFS43
        /// Adsl,PABX = UDPIPSMS
        /// Adsl,RTC = RTCBLIND
        /// </summary>
        /// <param name="isRtc">Flag indicating whether a RTC card is connected.</param>
        /// <param name="isGsmGprs">Flag indicating whether a GSM card is connected.</param>
        /// <param name="isAdsl">Flag indicating whether a Plug IP card is connected.</param>
        /// <returns>The ordered plug variable correspondent call protocols.</returns>		
        public IList<PlugVariableCorrespondentCallProtocol> PlugVariableCorrespondentCallProtocols(bool isRtc, bool isGsmGprs, bool isAdsl)
        {
            if (PlugUserParameters != null)
            {
                return PlugUserParameters.GetPlugVariableCorrespondentCallProtocols(isRtc, isGsmGprs, isAdsl);
            }

            // The fallback is a single NONE entry rather than an empty list, so callers always get
            // one selectable protocol.
            return new List<PlugVariableCorrespondentCallProtocol>
            {
                PlugVariableCorrespondentCallProtocol.Inactive,
            };
        }

        /// <summary>
        /// Gets the plug variable credit monitoring call protocol.
        /// </summary>
        /// <returns>The plug variable credit monitoring call protocol.</returns>
        public IList<PlugCreditMonitoringCallProtocol> PlugVariableCreditMonitoringCallProtocol()
        {
            if (PlugUserParameters != null)
            {
                return PlugUserParameters.GetPlugVariableCreditMonitoringCallProtocol();
            }

            // Unlike the correspondent protocols, the fallback here is an empty list.
            return new List<PlugCreditMonitoringCallProtocol>();
        }
        #endregion Plug

        /// <summary>
        /// Gets the visibility of a parameter given by the property selector.
        /// </summary>
        /// <param name="selector">Expression defining the parameter.</param>
        /// <returns>The visibility of the parameter.</returns>
        public ParameterVisibility GetParameterVisibility<TValue>(Expression<Func<TransmittorDevice207Bo, TValue>> selector)
        {
            // The selector must name a member of this class, because visibility is looked up from
            // its MemberInfo, which includes the ParameterLocking attributes.
            return GetParameterVisibility(ObjectUtils.GetMemberInfo(selector));
        }
    }
}
