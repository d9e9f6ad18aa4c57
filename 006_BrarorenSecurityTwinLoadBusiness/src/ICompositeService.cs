using System;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Base of the composite services, which combine the data, device and communication services.
    /// </summary>
    public interface ICompositeService : IDisposable
    {
    }
}
