/*
 * Holds one group of a device: its Id, the device's Guid, a one-byte rank, a display name and a
 * description. A short constructor adds a new Guid.
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   public class GroupDeviceDO : IDataObject
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public Guid Id { get; private set; }
      public Guid DeviceId { get; set; }
      /// <summary>
      /// A Byte, so a rank runs from 0 to 255. Nothing here keeps ranks unique within one device.
      /// </summary>
      public Byte Rank { get; set; }
      public String DisplayName { get; set; }
      public String Description { get; set; }

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public GroupDeviceDO(Guid id, Guid deviceId, Byte rank, String displayName, String description)
      {
         Id = id;
         DeviceId = deviceId;
         Rank = rank;
         DisplayName = displayName;
         Description = description;
      }

      /// <summary>
      /// Generates the Id and forwards the four values unchanged.
      /// </summary>
      public GroupDeviceDO(Guid deviceId, Byte rank, String displayName, String description)
          : this(Guid.NewGuid(), deviceId, rank, displayName, description)
      {
      }
   }
}
