/*
 * Declares camera data operations on top of IDAO<CameraDO>. These are insert; find all, by Id
 * list, by installation, and by installation plus the camera's Uuid string; then update and
 * delete.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;

namespace Braroren.Security.TwinLoad.Data.DAO
{
   public interface ICameraDAO : IDAO<CameraDO>
   {
      void Insert(CameraDO dataObject);
      IList<CameraDO> FindAll();
      IList<CameraDO> FindByIds(IList<Guid> ids);
      IList<CameraDO> FindByInstallationId(Guid installationId);
      IList<CameraDO> FindByInstallationIdAndUuid(Guid installationId, String uuid);
      void Update(CameraDO dataObject);
      void Delete(CameraDO dataObject);
   }
}
