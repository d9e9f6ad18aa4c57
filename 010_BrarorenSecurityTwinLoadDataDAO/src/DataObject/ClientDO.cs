/*
 * Makes ClientDO a concrete ContactDO with no properties of its own, so a client carries exactly
 * the Id and contact fields that ContactDO defines. The full constructor passes every argument to
 * the base constructor in the same order. The second constructor generates a new Guid and routes
 * through the first.
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   /// <summary>
   /// ContactDO is abstract and has only protected constructors, so a contact has to be built
   /// through a derived type such as this one. IClientDAO works on this type directly.
   /// </summary>
   public class ClientDO : ContactDO
   {
      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public ClientDO(Guid id,
                         String company,
                         String lastName,
                         String firstName,
                         String phone,
                         String email,
                         String address,
                         Byte[] imageContact,
                         Byte civility,
                         String mobilePhone,
                         String fax,
                         String addressComplement,
                         String postalCode,
                         String city,
                         String country,
                         String contactNumber,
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
               dateLastEdition
          )
      {
      }

      /// <summary>
      /// The fresh Id reaches ContactDO through this class's own full constructor, not through
      /// ContactDO's protected no-Id constructor. Either way, Id is set in the same base
      /// constructor.
      /// </summary>
      public ClientDO(String company,
                         String lastName,
                         String firstName,
                         String phone,
                         String email,
                         String address,
                         Byte[] imageContact,
                         Byte civility,
                         String mobilePhone,
                         String fax,
                         String addressComplement,
                         String postalCode,
                         String city,
                         String country,
                         String contactNumber,
                         DateTime? dateLastEdition
                     )
          : this(Guid.NewGuid(),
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
            dateLastEdition
          )
      {
      }
   }
}
