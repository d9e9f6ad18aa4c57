namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesImpl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using log4net;

    /// <summary>
    /// Implementation of the IDeviceFactoryService interface.
    /// </summary>
    public class DeviceFactoryService : IDeviceFactoryService
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.DeviceServices.DeviceServicesImpl");

        /// <summary>
        ///   <see langword="true" /> if the object is already disposed.
        /// </summary>
        private bool m_Disposed;

        /// <summary>
        /// Gets the versioned device of the specified descriptor.
        /// </summary>
        /// <param name="memoryAreas">The memory area of the device.</param>
        /// <param name="descriptor">The descriptor of a device.</param>
        /// <param name="addressInova">The address of the Inova device.</param>
        /// <param name="type">The type of the medium on which the device is stored.</param>
        /// <param name="deviceIndex">The index of the device in the list of device.</param>
        /// <param name="alarmSystem">The alarm system of the device</param>
        /// <param name="loading">True if report if the application is in loading sequence.</param>
        /// <param name="dateLastLogin">The date of last login.</param>
        /// <returns>The versioned device of the specified descriptor.</returns>
        public DeviceBo GetVersionedDevice(IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, int descriptor, string addressInova, TypeDevice type, int deviceIndex, IAlarmSystemDeviceBo alarmSystem, bool loading, DateTime dateLastLogin)
        {
            DeviceBo device = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetVersionedDevice called.");
            }

            // Never null: falls back to DeviceBo itself when no class matches the descriptor or
            // the type.
            Type deviceType = this.GetTypeDeviceBo(descriptor, type);

            // The device constructor reads these entries by their key strings, so renaming a key
            // here breaks that lookup.
            IDictionary<string, object> parameters = new Dictionary<string, object>
            {
                { "PARAMETER_ADDRESS_INOVA", addressInova },
                { "PARAMETER_ALARM_SYSTEM", alarmSystem },
                { "PARAMETER_DEVICE_INDEX", deviceIndex },
                { "PARAMETER_MEMORY_AREAS", memoryAreas },
                { "PARAMETER_KEY_LOADED", loading },
                { "PARAMETER_KEY_DATE_LAST_LOGIN", dateLastLogin },
                { "PARAMETER_KEY_FIRE_EXCEPTION_IF_NOT_CORRECT", EnumHelperType.GetTypeDeviceAttribut(deviceType) == type }
            };

            object[] arguments = new object[] { parameters };

            try
            {
                // Looks for a constructor taking the dictionary as its single argument; if none
                // exists, device stays null and null is returned.
                ConstructorInfo constructor = deviceType.GetConstructor(new Type[] { parameters.GetType() });
                if (constructor != null)
                {
                    device = constructor.Invoke(arguments) as DeviceBo;
                }
            }
            catch (NullReferenceException nre)
            {
                string errorMessage = GetType().Name + " - Method GetVersionedDevice - One of the necessary paramaters is not set.";
                m_Logger.Error(errorMessage);
                throw new DeviceFactoryServiceException(errorMessage, nre);
            }
            catch (ArgumentNullException ane)
            {
                string errorMessage = GetType().Name
                                      + " - Method GetVersionedDevice - The argument passed to invoke the constructor, is null.";
                m_Logger.Error(errorMessage);
                throw new DeviceFactoryServiceException(errorMessage, ane);
            }
            catch (ArgumentException ae)
            {
                string errorMessage = GetType().Name
                                      + " - Method GetVersionedDevice - The argument passed to invoke the constructor, is not valid.";
                m_Logger.Error(errorMessage);
                throw new DeviceFactoryServiceException(errorMessage, ae);
            }
            catch (MemberAccessException mae)
            {
                string errorMessage = GetType().Name
                                      + " - Method GetVersionedDevice - The attempt to access to the constructor of the class " + deviceType + " fails.";
                m_Logger.Error(errorMessage);
                throw new DeviceFactoryServiceException(errorMessage, mae);
            }
            catch (TargetInvocationException tie)
            {
                string errorMessage = GetType().Name
                                      + " - Method GetVersionedDevice - The constructor of the class " + deviceType + " is not correctly invoked.";
                m_Logger.Error(errorMessage);
                throw new DeviceFactoryServiceException(errorMessage, tie);
            }
            catch (TargetParameterCountException tpce)
            {
                string errorMessage = GetType().Name
                                      + " - Method GetVersionedDevice - The number of parameters passed to invoke the constructor of the class " + deviceType + ", does not match the number expected.";
                m_Logger.Error(errorMessage);
                throw new DeviceFactoryServiceException(errorMessage, tpce);
            }
            catch (NotSupportedException nse)
            {
                string errorMessage = GetType().Name + " - Method GetVersionedDevice - The invoked constructor of the class " + deviceType + " is not supported.";
                m_Logger.Error(errorMessage);
                throw new DeviceFactoryServiceException(errorMessage, nse);
            }
            catch (System.Security.SecurityException se)
            {
                string errorMessage = GetType().Name + " - Method GetVersionedDevice - A security error is detected during the invoked constructor of the class " + deviceType + ".";
                m_Logger.Error(errorMessage);
                throw new DeviceFactoryServiceException(errorMessage, se);
            }

            return device;
        }

        /// <summary>
        /// Gets the type of the domain object of the device device.
        /// </summary>
        /// <param name="descriptor">The descriptor of the device device.</param>
        /// <param name="type">The type of the device device.</param>
        /// <returns>The type of the domain object of the device device.</returns>
        private Type GetTypeDeviceBo(int descriptor, TypeDevice type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetTypeDeviceBo called.");
            }

            Type deviceType;
            // Candidates come from the assembly of IDeviceFactoryService and must derive from
            // DeviceBo and carry both attributes, one descriptor equal to the given value.
            IList<Type> classDescriptors =
                typeof(IDeviceFactoryService).Assembly.GetTypes().Where(
                    c => c.IsSubclassOf(typeof(DeviceBo)) && Attribute.IsDefined(c, typeof(TypeDeviceAttribute))
                         && Attribute.IsDefined(c, typeof(DescriptorAttribute))
                         && c.GetCustomAttributes(typeof(DescriptorAttribute), false).Any(o => ((DescriptorAttribute)o).Descriptor == descriptor)).ToList();

            // Several classes may share a descriptor; only then is the type used to choose between
            // them, and none may match it.
            if (classDescriptors.Count > 1)
            {
                deviceType =
                    classDescriptors.FirstOrDefault(
                        c => Attribute.IsDefined(c, typeof(TypeDeviceAttribute)) && c.GetCustomAttributes(typeof(TypeDeviceAttribute), false).Any(o => ((TypeDeviceAttribute)o).TypeDevice == type));
            }
            else
            {
                // A single descriptor match is taken without checking its type.
                deviceType = classDescriptors.FirstOrDefault();
            }

            // No descriptor match: search the assembly of DeviceBo by type alone, taking the first
            // class in GetTypes order.
            if (deviceType == null)
            {
                deviceType =
                    typeof(DeviceBo).Assembly.GetTypes().FirstOrDefault(
                        c => c.IsSubclassOf(typeof(DeviceBo)) && Attribute.IsDefined(c, typeof(TypeDeviceAttribute))
                             && c.GetCustomAttributes(typeof(TypeDeviceAttribute), false).Any(o => ((TypeDeviceAttribute)o).TypeDevice == type));
            }

            if (deviceType == null)
            {
                deviceType = typeof(DeviceBo);
            }

            return deviceType;
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="DeviceFactoryService" /> is reclaimed by garbage collection.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the ressources.
        /// </summary>
        /// <param name="disposing"><See langword="true" /> if the object must be disposed.</param>
        private void Dispose(bool disposing)
        {
            // Nothing is held to release; only the flag is set, so repeated calls do nothing more.
            if (!m_Disposed)
            {
            }

            m_Disposed = true;
        }
    }
}
