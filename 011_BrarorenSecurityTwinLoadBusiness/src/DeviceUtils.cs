using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject
{
    /// <summary>
    /// Utils method for the Device Services
    /// </summary>
    public static class DeviceUtils
    {
        #region Private attributes

        private static readonly log4net.ILog
            m_Logger = log4net.LogManager.GetLogger("Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject");

        #endregion


        /// <summary>
        /// Method to get the right "MemoryArea" business object, according to the type of the target device and the type of the memory area. In particular, if the targeted BO class was not found, it just returins the default BO class (i.e. MemoryAreaBo)
        /// </summary>
        /// <param name="typeDevice">The type of the targeted device.</param>
        /// <param name="memoryArea">The memory area to create from the data</param>
        /// <param name="typeMemoryArea">The type of the memory area.</param>
        /// <param name="loading">Defines whether we are loading the result or updating it. If TRUE, we are loading the result. Otherwise we are updating it.</param>
        /// <returns>The right instance of the "MemoryArea" business object for the targeted device and memory area. If no BO Class was found, the default BO Class is used.</returns>
        /// <exception cref="MemoryAreaFactoryServiceException">An error arose during the instantiation of the right business object.</exception>
        public static MemoryAreaBo GetVersionedMemoryArea(TypeDevice typeDevice, MemoryAreaBo memoryArea, TypeMemoryArea typeMemoryArea, bool loading)
        {
            MemoryAreaBo versionedMemoryArea = null;


            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("DeviceUtils - GetVersionedMemoryArea called.");
            }


            // The lookup uses the descriptor from the incoming header, so a memory area without a
            // header throws NullReferenceException here, outside the try block, and it is not
            // wrapped into MemoryAreaFactoryServiceException.
            var typeClass = GetTypeMemoryAreaBo(typeDevice, memoryArea.Header.Descriptor, typeMemoryArea);


            // We design the parameters for the constructor 
            var parameters = new Dictionary<string, object>()
                {
                    {
                        "PARAMETER_MEMORY_AREA",
                        new MemoryAreaBo(memoryArea.Id, memoryArea.DeviceId, memoryArea.DateLastLogin, memoryArea.Content, loading)
                    }
                };


            // Array of parameters for the constructor method of the business object (for easier retrieve of data in the constructor)
            var methodParametersObject = new object[]
            {
                parameters
            };


            // Every reflection failure below is logged and rethrown as
            // MemoryAreaFactoryServiceException, so callers only need to handle that one type.
            try
            {
                // We retrieve is supposed to be the right instance of the MemoryAreaBo, according to the type of device and the descriptor of the memory area, aka descriptor MUST have a certain value. 
                var constructor = typeClass.GetConstructor(new[] { parameters.GetType() });
                // Only a constructor taking exactly Dictionary<string, object> matches, and the
                // IDictionary overload of each subclass satisfies it; a class without one leaves
                // the result null instead of throwing.
                if (constructor != null)
                {
                    // A fresh copy built from the area's fields and the loading flag is passed in,
                    // not the caller's instance.
                    versionedMemoryArea = constructor.Invoke(methodParametersObject) as MemoryAreaBo;
                }
            }
            catch (NullReferenceException exc)
            {
                const string message = "DeviceUtils - Method GetVersionedMemoryArea - One of the necessary paramaters is not set.";
                m_Logger.Error(message);
                throw new MemoryAreaFactoryServiceException(message, exc);
            }
            catch (ArgumentNullException exc)
            {
                const string message = "DeviceUtils - Method GetVersionedMemoryArea - The argument passed to invoke the constructor, is null.";
                m_Logger.Error(message);
                throw new MemoryAreaFactoryServiceException(message, exc);
            }
            catch (ArgumentException exc)
            {
                const string message = "DeviceUtils - Method GetVersionedMemoryArea - The argument passed to invoke the constructor, is not valid.";
                m_Logger.Error(message);
                throw new MemoryAreaFactoryServiceException(message, exc);
            }
            catch (MemberAccessException exc)
            {
                String message = String.Concat("DeviceUtils - Method GetVersionedMemoryArea - The attempt to access to the constructor of the class ", typeClass, " fails.");
                m_Logger.Error(message);
                throw new MemoryAreaFactoryServiceException(message, exc);
            }
            catch (TargetInvocationException exc)
            {
                String message = String.Concat("DeviceUtils - Method GetVersionedMemoryArea - The constructor of the class ", typeClass, " is not correctly invoked.");
                m_Logger.Error(message);
                throw new MemoryAreaFactoryServiceException(message, exc);
            }
            catch (TargetParameterCountException exc)
            {
                String message = String.Concat("DeviceUtils - Method GetVersionedMemoryArea - The number of parameters passed to invoke the constructor of the class ", typeClass, ", does not match the number expected.");
                m_Logger.Error(message);
                throw new MemoryAreaFactoryServiceException(message, exc);
            }
            catch (NotSupportedException exc)
            {
                String message = String.Concat("DeviceUtils - Method GetVersionedMemoryArea - The invoked constructor of the class ", typeClass, " is not supported.");
                m_Logger.Error(message);
                throw new MemoryAreaFactoryServiceException(message, exc);
            }
            catch (System.Security.SecurityException exc)
            {
                String message = String.Concat("DeviceUtils - Method GetVersionedMemoryArea - A security error is detected during the invoked constructor of the class ", typeClass, ".");
                m_Logger.Error(message);
                throw new MemoryAreaFactoryServiceException(message, exc);
            }


            // This is null when the chosen class has no matching dictionary constructor, including
            // the base class fallback unless MemoryAreaBo declares one.
            return versionedMemoryArea;
        }

        #region Private methods

        /// <summary>
        /// Private method to retrieve the right Business Object Class, from the type of the device and the descriptor of the memory area.
        /// 
        /// In the case the suitable subclass of "MemoryAreaBo" was not found, we try to find the right subclass of "MemoryAreaBo" with only the type of the injected device.
        /// 
        /// Then, if no suitable subclass was finally found, we return the base class i.e. "MemoryAreaBo"
        /// </summary>
        /// <param name="typeDevice">The type of the device.</param>
        /// <param name="descriptor">The descriptor of the memory area.</param>
        /// <param name="typeMemoryArea">The type of the memory area</param>
        /// <returns></returns>
        private static Type GetTypeMemoryAreaBo(TypeDevice typeDevice, int descriptor, TypeMemoryArea typeMemoryArea)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("DeviceUtils - GetTypeMemoryAreaBo called.");
            }

            Type typeClass;


            // First, we try to find the suitable business object "MemoryAreaBo" which can handle the input parameters ("device type", "descriptor", "type of memory area"). This can be done, from all the types declared in the same dll ok the "IMemoryAreaFactoryService" interface.
            var listTypes =
                typeof (IMemoryAreaFactoryService).Assembly.GetTypes().Where(
                    c =>
                    c.IsSubclassOf(typeof (MemoryAreaBo)) &&
                    Attribute.IsDefined(c, typeof (TypeMemoryAreaAttribute)) &&
                    Attribute.IsDefined(c, typeof (DescriptorAttribute)) &&
                    (c.GetCustomAttributes(typeof (DescriptorAttribute), false).Any(o => (o as DescriptorAttribute).Descriptor == descriptor) &&
                     Attribute.IsDefined(c, typeof (TypeDeviceAttribute)) &&
                     c.GetCustomAttributes(typeof (TypeDeviceAttribute), false).Any(o => (o as TypeDeviceAttribute).TypeDevice == typeDevice))).ToList(
                    );
            // Then, we get the first, which is supposed to handle the input parameters "device type" and "descriptor".
            if (listTypes.Count > 1)
            {
                // Several classes can share a device type and descriptor, so the memory area type
                // decides between them; if none of them carries that type, the result is null and
                // the looser search below runs.
                typeClass = listTypes.FirstOrDefault(c => Attribute.IsDefined(c, typeof(TypeMemoryAreaAttribute)) &&
                    c.GetCustomAttributes(typeof(TypeMemoryAreaAttribute), false).Any(o => (o as TypeMemoryAreaAttribute).TypeMemoryArea == typeMemoryArea)
                    );
            }
            else
            {
                // With zero or one candidate the memory area type is not checked, so a single
                // class matching device and descriptor wins even for another area type.
                typeClass = listTypes.FirstOrDefault();
            }


            // If we haven't found "MemoryAreaBo" suitable subclasses, then it's a big problem, because whether we haven't implemented its subclasses OR the data is corrupted. Anyway, we try to get the first subclass of "MemoryAreaBo", which is suitable regarding the device type and the type of memory area.
            if (typeClass == null)
            {
                // This second search ignores the descriptor and takes the first class in assembly
                // order that matches the device and area type, so which version is picked depends
                // on how the types are listed.
                typeClass = typeof (MemoryAreaBo).Assembly.GetTypes().FirstOrDefault(
                    c =>
                    c.IsSubclassOf(typeof (MemoryAreaBo)) &&
                    Attribute.IsDefined(c, typeof (TypeMemoryAreaAttribute)) &&
                    (c.GetCustomAttributes(typeof(TypeMemoryAreaAttribute), false).Any(o => (o as TypeMemoryAreaAttribute).TypeMemoryArea == typeMemoryArea)) &&
                    Attribute.IsDefined(c, typeof(TypeDeviceAttribute)) &&
                    c.GetCustomAttributes(typeof(TypeDeviceAttribute), false).Any(o => (o as TypeDeviceAttribute).TypeDevice == typeDevice));
            }


            // If it's still null, we fall back the "MemoryAreaBo" class (base class)
            if (typeClass == null)
            {
                // The base class is the last resort, so this method never returns null.
                typeClass = typeof (MemoryAreaBo);
            }


            return typeClass;
        }

        #endregion
    }
}
