/*
 * Contract for preparing a device's after-sales data before running a caller-supplied callback.
 */
using System;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Services
{   

    public interface ILoadingService
    {
        void LoadAfterSalesService(TypeDevice type, string addressInova, int refCode, int deviceIndex, Action callback);
    }
}
