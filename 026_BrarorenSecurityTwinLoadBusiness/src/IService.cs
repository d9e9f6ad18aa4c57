namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
    using System;

    /// <summary>
    /// Base of every service contract. Callers release a service through Dispose.
    /// </summary>
    public interface IService : IDisposable
    {
    }
}
