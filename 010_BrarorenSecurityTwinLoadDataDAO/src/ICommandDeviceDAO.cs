/*
 * Declares command device operations. The parent lookup takes a command channel's Guid rather than
 * an installation's.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;

namespace Braroren.Security.TwinLoad.Data.DAO
{
   public interface ICommandDeviceDAO : IDAO<CommandDeviceDO>
   {
      void Insert(CommandDeviceDO dataObject);
      IList<CommandDeviceDO> FindAll();
      IList<CommandDeviceDO> FindByIds(IList<Guid> ids);
      IList<CommandDeviceDO> FindByCommandChannelId(Guid commandChannelId);
      void Update(CommandDeviceDO dataObject);
      void Delete(CommandDeviceDO dataObject);
   }
}
