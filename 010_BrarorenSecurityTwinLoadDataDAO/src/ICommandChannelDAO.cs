/*
 * Declares command channel operations, including lookups by installation and by installation plus
 * the one-byte TypeCommandDevice code that each CommandChannelDO stores.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;

namespace Braroren.Security.TwinLoad.Data.DAO
{
   public interface ICommandChannelDAO : IDAO<CommandChannelDO>
   {
      void Insert(CommandChannelDO dataObject);
      IList<CommandChannelDO> FindAll();
      IList<CommandChannelDO> FindByIds(IList<Guid> ids);
      IList<CommandChannelDO> FindByInstallationId(Guid installationId);
      IList<CommandChannelDO> FindByInstallationIdAndTypeCommandDevice(Guid installationId, Byte typeCommandDevice);
      void Update(CommandChannelDO dataObject);
      void Delete(CommandChannelDO dataObject);
   }
}
