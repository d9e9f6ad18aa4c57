namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug
{
    using System.Linq.Expressions;

    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

    /// <summary>
    /// Functions of read-only implementation of a Plug or a Transmittor (plugged) device.
    /// </summary>
    public interface IPlugDeviceBo : IPluggableDevice003Bo, IDeviceBo
    {
        /// <summary>
        /// Gets the parameter visibility.
        /// </summary>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="selector">The selector.</param>
        /// <returns>The visibility of the parameter.</returns>
        ParameterVisibility GetParameterVisibility<TValue>(Expression<System.Func<PlugDevice003Bo, TValue>> selector);
    }
}
