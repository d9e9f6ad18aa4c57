namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesImpl
{
    using System;

    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using log4net;

    /// <summary>
    /// Implementation of the IMemoryAreaFactoryService interface.
    /// </summary>
    public class MemoryAreaFactoryService : IMemoryAreaFactoryService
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
        /// Gets the memory area of the device in function on the device type.
        /// </summary>
        /// <param name="typeDevice">The type of the device.</param>
        /// <param name="memoryArea">The memory area of the device.</param>
        /// <param name="typeMemoryArea">The type of the memory area to get.</param>
        /// <param name="loading">True if method called in load sequence.</param>
        /// <returns>The memory area of the device in function on the device type.</returns>
        public MemoryAreaBo GetVersionedMemoryArea(TypeDevice typeDevice, MemoryAreaBo memoryArea, TypeMemoryArea typeMemoryArea, bool loading)
        {
            // The check skips building the message when info logging is off.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetVersionedMemoryArea called.");
            }

            // The choice of memory area class is left to DeviceUtils; this service only logs
            // around it and passes the loading flag through unchanged.
            MemoryAreaBo versionedMemoryArea = DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, typeMemoryArea, loading);

            if (m_Logger.IsInfoEnabled)
            {
                // Logs the runtime class returned, which shows which versioned memory area was
                // picked for this device type (null when no class has the dictionary constructor).
                m_Logger.Info(GetType().Name + " - GetVersionedMemoryArea returns " + (versionedMemoryArea == null ? "null" : versionedMemoryArea.GetType().ToString()));
            }

            return versionedMemoryArea;
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="MemoryAreaFactoryService" /> is reclaimed by garbage collection.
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
