using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    /// <summary>
    /// Represents a contact object.
    /// </summary>
    public class ContactBo
    {
        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        public Guid Id { get; private set; }

        /// <summary>
        /// Gets or sets the name of the company.
        /// </summary>
        /// <value>
        /// The name of the company.
        /// </value>
        public string Company { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>
        /// The last name.
        /// </value>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the phone number.
        /// </summary>
        /// <value>
        /// The phone number.
        /// </value>
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets the e-mail address.
        /// </summary>
        /// <value>
        /// The e-mail address.
        /// </value>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the postal address.
        /// </summary>
        /// <value>
        /// The postal address.
        /// </value>
        public string Address { get; set; }

		/// <summary>
        /// Gets or sets the civility.
        /// </summary>
        /// <value>
        /// The civility.
        /// </value>
        public ContactCivility Civility { get; set; }

		/// <summary>
        /// Gets or sets the mobile phone.
        /// </summary>
        /// <value>
        /// The mobile phone.
        /// </value>
        public string MobilePhone { get; set; }

		/// <summary>
        /// Gets or sets the fax.
        /// </summary>
        /// <value>
        /// The fax.
        /// </value>
        public string Fax { get; set; }

		/// <summary>
        /// Gets or sets the address complement.
        /// </summary>
        /// <value>
        /// The address complement.
        /// </value>
        public string AddressComplement { get; set; }

		/// <summary>
        /// Gets or sets the postal code.
        /// </summary>
        /// <value>
        /// The postal code.
        /// </value>
        public string PostalCode { get; set; }

		/// <summary>
        /// Gets or sets the city.
        /// </summary>
        /// <value>
        /// The city.
        /// </value>
        public string City { get; set; }

		/// <summary>
        /// Gets or sets the country.
        /// </summary>
        /// <value>
        /// The country.
        /// </value>
        public string Country { get; set; }

		/// <summary>
        /// Gets or sets the contact number.
        /// </summary>
        /// <value>
        /// The contact number.
        /// </value>
        public string ContactNumber { get; set; }

		/// <summary>
        /// Gets or sets the image contact.
        /// </summary>
        /// <value>
        /// The image contact.
        /// </value>
        public byte[] ImageContact { get; set; }

		/// <summary>
        /// Gets or sets the last edition.
        /// </summary>
        /// <value>
        /// The last edition.
        /// </value>
        public DateTime? DateLastEdition { get;set;}

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactBo"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="company">The company'sname.</param>
        /// <param name="lastName">The contact's last name.</param>
        /// <param name="firstName">The contact's first name.</param>
        /// <param name="phone">The contact's phone number.</param>
        /// <param name="email">The contact's e-mail address.</param>
        /// <param name="address">The contact's postal address.</param>
        /// <param name="imageContact">The contact's image.</param>
        /// <param name="civility">The contact's civility</param>
        /// <param name="mobilePhone">The contact's MobilePhone</param>
        /// <param name="fax">The contact's fax</param>
        /// <param name="addressComplement">The contact's address Complement</param>
        /// <param name="postalCode">The postalCode</param>
        /// <param name="city">The contact's city</param>
        /// <param name="country">The contact's country</param>
        /// <param name="contactNumber">The contact's contactNumber</param>
        /// <param name="dateLastEdition">The last edition date</param>
        public ContactBo(Guid id, string company, string lastName, string firstName, string phone, string email, string address, byte[] imageContact, ContactCivility civility, string mobilePhone, string fax, string addressComplement, string postalCode, string city, string country, string contactNumber, DateTime? dateLastEdition)
        {
            // All values are stored as given, and none are validated; null strings and a null
            // image are allowed. Id is fixed after construction.
            Id = id;
            Company = company;
            LastName = lastName;
            FirstName = firstName;
            Phone = phone;
            Email = email;
            Address = address;
            ImageContact = imageContact;
            Civility = civility;
            MobilePhone = mobilePhone;
            Fax = fax;
            AddressComplement = addressComplement;
            PostalCode = postalCode;
            City = city;
            Country = country;
            ContactNumber = contactNumber;
            // A null value means that no last edition date is known.
            DateLastEdition = dateLastEdition;
        }
    }
}
