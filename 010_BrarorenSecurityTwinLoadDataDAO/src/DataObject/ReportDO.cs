/*
 * Holds one report for an installation: a description, its content as a byte array, a one-byte
 * type and a date. It is built either with a known Id or with one from Guid.NewGuid().
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   public class ReportDO : IDataObject
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public Guid Id { get; private set; }
      public Guid InstallationId { get; set; }
      public String Description { get; set; }
      /// <summary>
      /// Stores the array reference passed in, so the report and the caller share the same bytes.
      /// Null is accepted.
      /// </summary>
      public Byte[] Content { get; set; }
      public Byte Type { get; set; }
      public DateTime Date { get; set; }

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public ReportDO(Guid id, Guid installationId, String description, Byte[] content, Byte type, DateTime date)
      {
         Id = id;
         InstallationId = installationId;
         Description = description;
         Content = content;
         Type = type;
         Date = date;
      }

      /// <summary>
      /// Forwards every value unchanged after the generated Id.
      /// </summary>
      public ReportDO(Guid installationId, String description, Byte[] content, Byte type, DateTime date)
          : this(Guid.NewGuid(), installationId, description, content, type, date)
      {
      }
   }
}
