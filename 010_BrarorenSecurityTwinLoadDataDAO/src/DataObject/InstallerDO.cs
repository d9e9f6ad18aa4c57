/*
 * Extends the shared contact record with a system number string and a password string. The full
 * constructor hands the common fields to ContactDO, which runs first and sets Id and the contact
 * properties, and then assigns the two extra properties. The second constructor generates a Guid
 * and passes everything, extras included, through the full constructor.
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   public class InstallerDO : ContactDO
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public String BralaraSystemNumber { get; set; }
      /// <summary>
      /// Filled from the parameter right after contactNumber. Both are strings, so passing the two
      /// in swapped order still compiles and stores each value in the other property.
      /// </summary>
      public String Password { get; set; }

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public InstallerDO(Guid id,
                              String company,
                              String lastName,
                              String firstName,
                              String phone,
                              String email,
                              String address,
                              Byte[] imageContact,
                              String bralaraSystemNumber,
                              Byte civility,
                              String mobilePhone,
                              String fax,
                              String addressComplement,
                              String postalCode,
                              String city,
                              String country,
                              String contactNumber,
                              String password,
                              DateTime? dateLastEdition
                           )
          : base(id,
               company,
               lastName,
               firstName,
               phone,
               email,
               address,
               imageContact,
               civility,
               mobilePhone,
               fax,
               addressComplement,
               postalCode,
               city,
               country,
               contactNumber,
               dateLastEdition)
      {
         // Runs after the base constructor finishes, so Id and the contact fields are already set.
         // bralaraSystemNumber and password are left out of the base call, which receives the
         // other seventeen arguments.
         BralaraSystemNumber = bralaraSystemNumber;
         // Stored exactly as passed.
         Password = password;
      }

      /// <summary>
      /// Use for a new installer: it generates a fresh Id. Note that bralaraSystemNumber sits
      /// between imageContact and civility, an order that differs from the base constructor.
      /// </summary>
      public InstallerDO(String company,
                              String lastName,
                              String firstName,
                              String phone,
                              String email,
                              String address,
                              Byte[] imageContact,
                              String bralaraSystemNumber,
                              Byte civility,
                              String mobilePhone,
                              String fax,
                              String addressComplement,
                              String postalCode,
                              String city,
                              String country,
                              String contactNumber,
                              String password,
                              DateTime? dateLastEdition)
          : this(Guid.NewGuid(),
               company,
               lastName,
               firstName,
               phone,
               email,
               address,
               imageContact,
               bralaraSystemNumber,
               civility,
               mobilePhone,
               fax,
               addressComplement,
               postalCode,
               city,
               country,
               contactNumber,
               password,
               dateLastEdition
          )
      {
      }
   }
}
