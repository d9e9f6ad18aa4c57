/*
 * Declares a disposable composite service that loads and returns a detector snapshot by Inova
 * address, with an optional refresh, and lists lens bundles for a chosen lens.
 */
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    public interface IViewSnapshotService : ICompositeService, IDisposable
    {
        #region methodes generiques publiques

        string GetDetectorCarirSnapshot(string addressInova);
        void LoadDetectorCarirSnapshot(string addressInova, bool refresh);
        IList<CarirLensBundleBo> GetDetectorCarirLenses(CarirLensChoice lensChoice);

        #endregion
    }
}
