/*
 * Declares the same operations as IClientDAO but typed on the abstract ContactDO. Callers can pass
 * any derived contact, and returned items are typed as ContactDO.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;

namespace Braroren.Security.TwinLoad.Data.DAO
{
   public interface IContactDAO : IDAO<ContactDO>
   {
      void Insert(ContactDO dataObject);
      IList<ContactDO> FindAll();
      IList<ContactDO> FindByIds(IList<Guid> ids);
      IList<ContactDO> FindByGeographicalData(String firstName, String lastName, String address, String postalCode, String city, String country);
      void Update(ContactDO dataObject);
      void Delete(ContactDO dataObject);
   }
}
