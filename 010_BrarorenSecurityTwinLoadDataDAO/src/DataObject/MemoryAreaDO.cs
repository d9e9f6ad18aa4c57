/*
 * Holds one memory area of a device: a one-byte type and read/write code, three Int32 values named
 * Structure, Version and Descriptor, a content byte array and a last-login time. The constructor
 * with an Id assigns each property directly. The other generates a Guid and forwards its eight
 * arguments in the same order.
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   public class MemoryAreaDO : IDataObject
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public Guid Id { get; private set; }
      /// <summary>
      /// Holds a device Guid by value; this class does not check that the device exists.
      /// </summary>
      public Guid DeviceId { get; set; }
      public Byte Type { get; set; }
      public Byte ReadWrite { get; set; }
      /// <summary>
      /// Structure, Version and Descriptor are three adjacent Int32 parameters, so mixing up their
      /// order compiles without error.
      /// </summary>
      public Int32 Structure { get; set; }
      public Int32 Version { get; set; }
      public Int32 Descriptor { get; set; }
      /// <summary>
      /// Keeps the caller's array reference, so later changes to that array show here. Null is also
      /// accepted.
      /// </summary>
      public Byte[] Content { get; set; }
      public DateTime DateLastLogin { get; set; }

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public MemoryAreaDO(Guid id,
                              Guid deviceId,
                              Byte type,
                              Byte readWrite,
                              Int32 structure,
                              Int32 version,
                              Int32 descriptor,
                              Byte[] content,
                              DateTime dateLastLogin)
      {
         Id = id;
         DeviceId = deviceId;
         Type = type;
         ReadWrite = readWrite;
         Structure = structure;
         Version = version;
         Descriptor = descriptor;
         Content = content;
         DateLastLogin = dateLastLogin;
      }

      /// <summary>
      /// Guid.NewGuid() is the first argument, and the rest follow in the full constructor's order.
      /// </summary>
      public MemoryAreaDO(Guid deviceId,
                              Byte type,
                              Byte readWrite,
                              Int32 structure,
                              Int32 version,
                              Int32 descriptor,
                              Byte[] content,
                              DateTime dateLastLogin
                     )
          : this(
                  Guid.NewGuid()
                  , deviceId, type, readWrite,
                  structure, version, descriptor, content, dateLastLogin)
      {
      }
   }
}
