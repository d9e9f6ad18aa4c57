/*
 * Holds one camera's settings as plain properties: the Guid of its installation, login and
 * password, maker and reference, a Uuid string, an IP address and port, three image or stream URLs
 * each paired with a one-byte type, a snapshot byte array and an image-settings string. Two
 * constructors build it. One takes a caller-supplied Id, and the other generates a new Guid and
 * chains into the first, so every property is assigned in one place. Instances are the element
 * type that ICameraDAO inserts, finds, updates and deletes.
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   public class CameraDO : IDataObject
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public Guid Id { get; private set; }
      /// <summary>
      /// This Guid is the argument that ICameraDAO.FindByInstallationId and
      /// FindByInstallationIdAndUuid take to select cameras.
      /// </summary>
      public Guid InstallationId { get; set; }
      public String Name { get; set; }
      public String Login { get; set; }
      public String Password { get; set; }
      public String Manufacturer { get; set; }
      public String Reference { get; set; }
      /// <summary>
      /// Uuid is a string, not a Guid like Id, so any text is accepted. Paired with InstallationId
      /// it forms the arguments of FindByInstallationIdAndUuid, which returns a list rather than a
      /// single camera.
      /// </summary>
      public String Uuid { get; set; }
      public String IpAddress { get; set; }
      /// <summary>
      /// Stored as a full Int32 with no range check, so a value outside the 0–65535 TCP port range
      /// is kept as given.
      /// </summary>
      public Int32 RemotePort { get; set; }
      /// <summary>
      /// Each of the three URLs is followed by its own Byte type property, holding 0 to 255. The
      /// constructors take each URL and then its type in that same order.
      /// </summary>
      public String StillImageUrl { get; set; }
      public Byte StillImageStreamingType { get; set; }
      public String HighDefinitionStreamingUrl { get; set; }
      public Byte HighDefinitionStreamingType { get; set; }
      public String LowDefinitionStreamingUrl { get; set; }
      public Byte LowDefinitionStreamingType { get; set; }
      /// <summary>
      /// The constructor stores the caller's array reference, so caller and object share one array
      /// and later writes to it show here. A null array is kept as null.
      /// </summary>
      public Byte[] Snapshot { get; set; }
      public String ImageSettings { get; set; }

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public CameraDO(
                        Guid id,
                        Guid installationId,
                        String name,
                        String login,
                        String password,
                        String manufacturer,
                        String reference,
                        String uuid,
                        String ipAddress,
                        Int32 remotePort,
                        String stillImageUrl,
                        Byte stillImageStreamingType,
                        String highDefinitionStreamingUrl,
                        Byte highDefinitionStreamingType,
                        String lowDefinitionStreamingUrl,
                        Byte lowDefinitionStreamingType,
                        Byte[] snapshot,
                        String imageSettings
                     )
      {
         // Plain assignments with no validation, so null strings and arrays pass straight into the
         // properties.
         Id = id;
         InstallationId = installationId;
         Name = name;
         Login = login;
         Password = password;
         Manufacturer = manufacturer;
         Reference = reference;
         Uuid = uuid;
         IpAddress = ipAddress;
         RemotePort = remotePort;
         StillImageUrl = stillImageUrl;
         StillImageStreamingType = stillImageStreamingType;
         HighDefinitionStreamingUrl = highDefinitionStreamingUrl;
         HighDefinitionStreamingType = highDefinitionStreamingType;
         LowDefinitionStreamingUrl = lowDefinitionStreamingUrl;
         LowDefinitionStreamingType = lowDefinitionStreamingType;
         Snapshot = snapshot;
         ImageSettings = imageSettings;
      }

      /// <summary>
      /// Chains into the full constructor with Guid.NewGuid(). Because Id has a private setter,
      /// code outside the class cannot change that fresh Id afterwards.
      /// </summary>
      public CameraDO(
                        Guid installationId,
                        String name,
                        String login,
                        String password,
                        String manufacturer,
                        String reference,
                        String uuid,
                        String ipAddress,
                        Int32 remotePort,
                        String stillImageUrl,
                        Byte stillImageStreamingType,
                        String highDefinitionStreamingUrl,
                        Byte highDefinitionStreamingType,
                        String lowDefinitionStreamingUrl,
                        Byte lowDefinitionStreamingType,
                        Byte[] snapshot,
                        String imageSettings
                     )
          : this(Guid.NewGuid(),
                  installationId,
                  name,
                  login,
                  password,
                  manufacturer,
                  reference,
                  uuid,
                  ipAddress,
                  remotePort,
                  stillImageUrl,
                  stillImageStreamingType,
                  highDefinitionStreamingUrl,
                  highDefinitionStreamingType,
                  lowDefinitionStreamingUrl,
                  lowDefinitionStreamingType,
                  snapshot,
                  imageSettings
                  )
      {
      }
   }
}
