/*
 * Links one installation to one contact by holding both Guids. The link has its own Id, so each
 * link is a separate record, and the short constructor generates that Id.
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   public class InstallationRContactDO : IDataObject
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public Guid Id { get; private set; }
      public Guid InstallationId { get; set; }
      public Guid ContactId { get; set; }

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public InstallationRContactDO(Guid id, Guid installationId, Guid contactId)
      {
         Id = id;
         InstallationId = installationId;
         ContactId = contactId;
      }

      /// <summary>
      /// Each call makes a new Id, so two calls with the same pair give two distinct link objects.
      /// Nothing in this class prevents such duplicates.
      /// </summary>
      public InstallationRContactDO(Guid installationId, Guid contactId)
          : this(Guid.NewGuid(), installationId, contactId)
      {
      }
   }
}
