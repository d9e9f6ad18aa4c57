/*
 * Holds one device of an installation: a type code, name, an address string, description, serial
 * number, two version strings, last-login time, a warranty date and flag, and two reference
 * strings. The constructor with an Id assigns every property as given. The shorter constructor
 * supplies Guid.NewGuid() and forwards its thirteen arguments in the same order.
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   public class DeviceDO : IDataObject
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public Guid Id { get; private set; }
      public Guid InstallationId { get; set; }
      public Byte Type { get; set; }
      public String Name { get; set; }
      /// <summary>
      /// Stored as passed, like the other text fields, with no format check.
      /// </summary>
      public String AddressInova { get; set; }
      public String Description { get; set; }
      public String SerialNumber { get; set; }
      /// <summary>
      /// SoftVersion and StackRadioVersion are kept as strings, so any format is accepted and the
      /// type implies no numeric ordering.
      /// </summary>
      public String SoftVersion { get; set; }
      public String StackRadioVersion { get; set; }
      /// <summary>
      /// Required, unlike DateGuarantee just below, which may be null.
      /// </summary>
      public DateTime DateLastLogin { get; set; }
      public DateTime? DateGuarantee { get; set; }
      /// <summary>
      /// Kept apart from DateGuarantee, so the flag can be true with no date, or a date can be set
      /// with the flag false. The class does not tie the two together.
      /// </summary>
      public Boolean GuaranteeDeclared { get; set; }
      public String RefCom { get; set; }
      public String RefCode { get; set; }

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public DeviceDO(Guid id,
                           Guid installationId,
                           Byte type,
                           String name,
                           String addressInova,
                           String description,
                           String serialNumber,
                           String softVersion,
                           String stackRadioVersion,
                           DateTime dateLastLogin,
                           DateTime? dateGuarantee,
                           Boolean guaranteeDeclared,
                           String refCom,
                           String refCode)
      {
         // Six string parameters sit next to each other, from name through stackRadioVersion.
         // Swapping two of them still compiles, so argument order must match this list exactly.
         Id = id;
         InstallationId = installationId;
         Type = type;
         Name = name;
         AddressInova = addressInova;
         Description = description;
         SerialNumber = serialNumber;
         SoftVersion = softVersion;
         StackRadioVersion = stackRadioVersion;
         DateLastLogin = dateLastLogin;
         DateGuarantee = dateGuarantee;
         GuaranteeDeclared = guaranteeDeclared;
         RefCom = refCom;
         RefCode = refCode;
      }

      public DeviceDO(Guid installationId,
                           Byte type,
                           String name,
                           String addressInova,
                           String description,
                           String serialNumber,
                           String softVersion,
                           String stackRadioVersion,
                           DateTime dateLastLogin,
                           DateTime? dateGuarantee,
                           Boolean guaranteeDeclared,
                           String refCom,
                           String refCode)
          : this(Guid.NewGuid(),
                  installationId,
                  type,
                  name,
                  addressInova,
                  description,
                  serialNumber,
                  softVersion,
                  stackRadioVersion,
                  dateLastLogin,
                  dateGuarantee,
                  guaranteeDeclared,
                  refCom,
                  refCode
                  )
      {
      }
   }
}
