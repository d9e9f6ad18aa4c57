/*
 * Declares client operations over ClientDO, adding a lookup by first name, last name, address,
 * postal code, city and country to insert, find, update and delete.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;

namespace Braroren.Security.TwinLoad.Data.DAO
{
   public interface IClientDAO : IDAO<ClientDO>
   {
      void Insert(ClientDO dataObject);
      IList<ClientDO> FindAll();
      IList<ClientDO> FindByIds(IList<Guid> ids);
      IList<ClientDO> FindByGeographicalData(String firstName, String lastName, String address, String postalCode, String city, String country);
      void Update(ClientDO dataObject);
      void Delete(ClientDO dataObject);
   }
}
