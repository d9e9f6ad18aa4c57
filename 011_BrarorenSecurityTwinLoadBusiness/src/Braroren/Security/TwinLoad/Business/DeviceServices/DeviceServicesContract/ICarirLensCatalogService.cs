using System;
using System.Collections.Generic;

using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract
{
    /// <summary>
    /// Represents a Carir lens catalog service.
    /// </summary>
    public interface ICarirLensCatalogService : IDeviceService, IDisposable
    {
        /// <summary>
        /// Gets the workable bundles of the specified lens.
        /// </summary>
        /// <param name="lensId">The identifier of a lens.</param>
        /// <returns>
        /// <see cref="IList{T}" /> of <see cref="CarirLensesCatalogLensBundleXmlBo" />.
        /// </returns>
        IList<CarirLensesCatalogLensBundleXmlBo> GetCarirLensBundles(Byte lensId);
    }
}
