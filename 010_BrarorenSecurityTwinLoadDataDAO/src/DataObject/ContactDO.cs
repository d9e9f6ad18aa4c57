/*
 * Defines the shared contact record that ClientDO, InstallerDO and MonitoringOperatorDO extend. It
 * holds an Id, a one-byte civility, company and names, phone, mobile and fax numbers, email,
 * postal address, a contact number, an image byte array and an optional last-edit date. The class
 * is abstract and both constructors are protected, so a contact exists only as an instance of a
 * derived type. The full constructor assigns every property; the other generates a Guid and chains
 * into it. IContactDAO works on values typed as ContactDO, so one DAO call can take any derived
 * kind.
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   public abstract class ContactDO : IDataObject
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public Byte Civility { get; set; }
      public Guid Id { get; private set; }
      public String Company { get; set; }
      public String LastName { get; set; }
      public String FirstName { get; set; }
      public String Phone { get; set; }
      public String MobilePhone { get; set; }
      public String Fax { get; set; }
      /// <summary>
      /// Email, Address and the other text fields are stored exactly as passed, with no format
      /// check and null allowed.
      /// </summary>
      public String Email { get; set; }
      public String Address { get; set; }
      public String AddressComplement { get; set; }
      public String PostalCode { get; set; }
      public String City { get; set; }
      public String Country { get; set; }
      public String ContactNumber { get; set; }
      /// <summary>
      /// Holds the array reference given to the constructor, so the caller's array and this
      /// property are the same object.
      /// </summary>
      public Byte[] ImageContact { get; set; }
      /// <summary>
      /// Nullable, so null is a valid stored value, unlike the non-nullable last-login dates of the
      /// device and channel records.
      /// </summary>
      public DateTime? DateLastEdition { get; set; }

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      protected ContactDO(Guid id,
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
      {
         // Id is assigned only here because its setter is private. Derived classes can read it but
         // cannot change it after construction.
         Id = id;
         Company = company;
         LastName = lastName;
         FirstName = firstName;
         Phone = phone;
         Email = email;
         Address = address;
         Civility = civility;
         MobilePhone = mobilePhone;
         Fax = fax;
         AddressComplement = addressComplement;
         PostalCode = postalCode;
         City = city;
         Country = country;
         ContactNumber = contactNumber;
         ImageContact = imageContact;
         DateLastEdition = dateLastEdition;
      }

      /// <summary>
      /// Chaining with Guid.NewGuid() gives each contact built this way a new Id of its own.
      /// </summary>
      protected ContactDO(String company,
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
