/*
 * Holds a command channel record: its Id, the Guid of its installation, two one-byte type codes, a
 * name and a last-login time. The no-Id constructor generates a Guid and forwards the rest
 * unchanged to the full constructor, which assigns each property.
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   public class CommandChannelDO : IDataObject
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public Guid Id { get; private set; }
      /// <summary>
      /// ICommandChannelDAO selects channels by this Guid, either alone or together with
      /// TypeCommandDevice.
      /// </summary>
      public Guid InstallationId { get; set; }
      /// <summary>
      /// A Byte, so only 0 to 255 can be stored. This class gives no meaning to the codes and
      /// checks none.
      /// </summary>
      public Byte TypeCommandDevice { get; set; }
      public Byte TypeCommandChannel { get; set; }
      public String Name { get; set; }
      /// <summary>
      /// Non-nullable, so every channel carries a date and the caller must always pass some
      /// DateTime.
      /// </summary>
      public DateTime DateLastLogin { get; set; }

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public CommandChannelDO(Guid id,
                                    Guid installationId,
                                    Byte typeCommandDevice,
                                    Byte typeCommandChannel,
                                    String name,
                                    DateTime dateLastLogin
                           )
      {
         Id = id;
         InstallationId = installationId;
         TypeCommandDevice = typeCommandDevice;
         TypeCommandChannel = typeCommandChannel;
         Name = name;
         DateLastLogin = dateLastLogin;
      }

      public CommandChannelDO(Guid installationId,
                                    Byte typeCommandDevice,
                                    Byte typeCommandChannel,
                                    String name,
                                    DateTime dateLastLogin
                     )
          : this(Guid.NewGuid(),
                  installationId,
                  typeCommandDevice,
                  typeCommandChannel,
                  name,
                  dateLastLogin
          )
      {
      }
   }
}
