/*
 * Adds an ATSE number string to the shared contact record for a monitoring operator. The
 * constructors follow InstallerDO's layout: the extra string sits between imageContact and
 * civility, is kept out of the ContactDO call and is assigned after the base constructor has run.
 * The constructor without an Id generates a new Guid and routes through the full constructor.
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   /// <summary>
   /// The first nine parameter positions have the same types as InstallerDO's. This class has no
   /// password parameter, so the two constructor lists differ only near the end.
   /// </summary>
   public class MonitoringOperatorDO : ContactDO
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public String ATSENumber { get; set; }

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public MonitoringOperatorDO(Guid id,
                                             String company,
                                             String lastName,
                                             String firstName,
                                             String phone,
                                             String email,
                                             String address,
                                             Byte[] imageContact,
                                             String atseNumber,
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
         // atseNumber sits between a Byte[] and a Byte, so swapping it with either neighbour fails
         // to compile. Swapping it with another string, such as address, still compiles and stores
         // the wrong text.
         ATSENumber = atseNumber;
      }

      /// <summary>
      /// Generates the Id and forwards the other seventeen arguments unchanged, with atseNumber in
      /// the same slot as in the full constructor.
      /// </summary>
      public MonitoringOperatorDO(String company,
                                             String lastName,
                                             String firstName,
                                             String phone,
                                             String email,
                                             String address,
                                             Byte[] imageContact,
                                             String atseNumber,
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
            atseNumber,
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
