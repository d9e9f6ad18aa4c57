using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Declares a disposable composite service that transfers vocal messages to an addressed device
    /// and saves them with a memory-area flag, each reporting a bool.
    /// </summary>
    public interface IVocalMessagesService : ICompositeService, IDisposable
    {
        #region methodes publiques

        bool TransferVocalMessages(string addressInova, TypeDevice typeDevice);
        bool SaveVocalMessagesAndFlagMemoryArea();

        #endregion
    }
}
