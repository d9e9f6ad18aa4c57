/*
 * Holds a command device that belongs to a command channel rather than directly to an
 * installation. It stores its Id, the channel's Guid, a one-byte group type, a name and a
 * last-login time. The short constructor adds a new Guid and defers to the full one.
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   public class CommandDeviceDO : IDataObject
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public Guid Id { get; private set; }
      /// <summary>
      /// Holds a channel's Guid by value only; nothing here checks that such a channel exists.
      /// ICommandDeviceDAO.FindByCommandChannelId takes this Guid.
      /// </summary>
      public Guid CommandChannelId { get; set; }
      public Byte TypeCommandGroup { get; set; }
      public String Name { get; set; }
      /// <summary>
      /// Non-nullable like the channel's own date, so a value is always required at construction.
      /// </summary>
      public DateTime DateLastLogin { get; set; }

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public CommandDeviceDO(Guid id,
                                    Guid commandChannelId,
                                    Byte typeCommandGroup,
                                    String name,
                                    DateTime dateLastLogin
                           )
      {
         Id = id;
         CommandChannelId = commandChannelId;
         TypeCommandGroup = typeCommandGroup;
         Name = name;
         DateLastLogin = dateLastLogin;
      }

      public CommandDeviceDO(Guid commandChannelId,
                                    Byte typeCommandGroup,
                                    String name,
                                    DateTime dateLastLogin
                           )
          : this(Guid.NewGuid(),
                  commandChannelId,
                  typeCommandGroup,
                  name,
                  dateLastLogin)
      {
      }
   }
}
