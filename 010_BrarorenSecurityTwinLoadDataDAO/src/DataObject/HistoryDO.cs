/*
 * Records one history entry for an installation: a description, one-byte type and access-type
 * codes, and a required date. The short constructor creates a new Guid for the entry and passes
 * the rest through unchanged.
 */
using System;


namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   public class HistoryDO : IDataObject
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public Guid Id { get; private set; }
      public Guid InstallationId { get; set; }
      public String Description { get; set; }
      public Byte Type { get; set; }
      /// <summary>
      /// Same Byte type as InstallationDO.AccessType, but the value is stored as given and is not
      /// compared with the installation's.
      /// </summary>
      public Byte AccessType { get; set; }
      /// <summary>
      /// Stored as given, so the DateTime Kind (local, UTC or unspecified) is whatever the caller
      /// passed.
      /// </summary>
      public DateTime Date { get; set; }
      

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public HistoryDO(Guid id, Guid installationId, String description, Byte type, Byte accessType, DateTime date)
      {
         Id = id;
         InstallationId = installationId;
         Description = description;
         Type = type;
         AccessType = accessType;
         Date = date;
      }

      public HistoryDO(Guid installationId, String description, Byte type, Byte accessType, DateTime date)
          : this(Guid.NewGuid(), installationId, description, type, accessType, date)
      {
      }
   }
}
