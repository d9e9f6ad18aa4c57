/*
 * Holds one installation record. It stores an optional device link, a name and description, local
 * and remote serial numbers and video codes, an access code with a display flag, and a one-byte
 * access type. It also keeps an optional reminder date with its note and an optional
 * last-connection date. Cameras, devices, command channels, history entries and reports each carry
 * an InstallationId Guid, and InstallationRContactDO pairs installations with contacts. As in the
 * other data objects, one constructor takes an Id and the other generates one before chaining.
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   public class InstallationDO : IDataObject
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public Guid Id { get; private set; }
      /// <summary>
      /// Nullable Guid, so null leaves the installation without a device, whereas DeviceDO always
      /// carries a non-nullable InstallationId.
      /// </summary>
      public Guid? DeviceId { get; set; }
      public String Name { get; set; }
      public String Description { get; set; }
      /// <summary>
      /// Local and remote values come as serial-and-code pairs. The constructors take them in this
      /// order: local serial, local code, remote serial, remote code. All four are strings, so a
      /// swap still compiles.
      /// </summary>
      public String LocalSerialNumber { get; set; }
      public String LocalCodeVideo { get; set; }
      public String RemoteSerialNumber { get; set; }
      public String RemoteCodeVideo { get; set; }
      public String AccessCode { get; set; }
      /// <summary>
      /// A separate flag; setting it to false does not clear or change AccessCode.
      /// </summary>
      public Boolean DisplayAccessCode { get; set; }
      public Byte AccessType { get; set; }
      /// <summary>
      /// DateReminder and ReminderNote are independent, so a note may be stored without a date, or
      /// a date without a note.
      /// </summary>
      public DateTime? DateReminder { get; set; }
      public String ReminderNote { get; set; }
      /// <summary>
      /// Nullable and stored as given. It holds a value only when a caller supplies one.
      /// </summary>
      public DateTime? DateLastConnection { get; set; }

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public InstallationDO(Guid id,
                                   Guid? deviceId,
                                   String name,
                                   String description,
                                   String localSerialNumber,
                                   String localCodeVideo,
                                   String remoteSerialNumber,
                                   String remoteCodeVideo,
                                   String accessCode,
                                   Boolean displayAccessCode,
                                   Byte accessType,
                                   DateTime? dateReminder,
                                   String reminderNote,
                                   DateTime? dateLastConnection
                     )
      {
         Id = id;
         DeviceId = deviceId;
         Name = name;
         Description = description;
         LocalSerialNumber = localSerialNumber;
         LocalCodeVideo = localCodeVideo;
         RemoteSerialNumber = remoteSerialNumber;
         RemoteCodeVideo = remoteCodeVideo;
         AccessCode = accessCode;
         DisplayAccessCode = displayAccessCode;
         AccessType = accessType;
         DateReminder = dateReminder;
         ReminderNote = reminderNote;
         DateLastConnection = dateLastConnection;
      }

      /// <summary>
      /// Chains with a generated Guid. deviceId may still be null here, which leaves the new
      /// installation with no device.
      /// </summary>
      public InstallationDO(Guid? deviceId,
                                   String name,
                                   String description,
                                   String localSerialNumber,
                                   String localCodeVideo,
                                   String remoteSerialNumber,
                                   String remoteCodeVideo,
                                   String accessCode,
                                   Boolean displayAccessCode,
                                   Byte accessType,
                                   DateTime? dateReminder,
                                   String reminderNote,
                                   DateTime? dateLastConnection
                     )
          : this(Guid.NewGuid(),
                  deviceId,
                  name,
                  description,
                  localSerialNumber,
                  localCodeVideo,
                  remoteSerialNumber,
                  remoteCodeVideo,
                  accessCode,
                  displayAccessCode,
                  accessType,
                  dateReminder,
                  reminderNote,
                  dateLastConnection
                  )
      {
      }
   }
}
