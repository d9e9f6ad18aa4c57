using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    /// <summary>
    /// Represents a client account object.
    /// </summary>
    public class ClientBo : ContactBo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientBo"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="company">The company'sname.</param>
        /// <param name="lastName">The client's last name.</param>
        /// <param name="firstName">The client's first name.</param>
        /// <param name="phone">The client's phone number.</param>
        /// <param name="email">The client's e-mail address.</param>
        /// <param name="address">The client's postal address.</param>
        /// <param name="imageContact">The client's image.</param>
        /// <param name="civility">The client's civility</param>
        /// <param name="mobilePhone">The client's MobilePhone</param>
        /// <param name="fax">The client's fax</param>
        /// <param name="addressComplement">The client's address Complement</param>
        /// <param name="postalCode">The postalCode</param>
        /// <param name="city">The client's city</param>
        /// <param name="country">The client's country</param>
        /// <param name="contactNumber">The client's contactNumber</param>
        /// <param name="dateLastEdition">The last update</param>
        public ClientBo(Guid id, string company, string lastName, string firstName, string phone, string email, string address, byte[] imageContact, ContactCivility civility, string mobilePhone, string fax, string addressComplement, string postalCode, string city, string country, string contactNumber, DateTime? dateLastEdition)
            : base(id, company, lastName, firstName, phone, email, address, imageContact, civility, mobilePhone, fax, addressComplement, postalCode, city, country, contactNumber, dateLastEdition)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientBo"/> class.
        /// </summary>
        /// <param name="company">The company'sname.</param>
        /// <param name="lastName">The client's last name.</param>
        /// <param name="firstName">The client's first name.</param>
        /// <param name="phone">The client's phone number.</param>
        /// <param name="email">The client's e-mail address.</param>
        /// <param name="address">The client's postal address.</param>
        /// <param name="imageContact">The client's image.</param>
        /// <param name="civility">The client's civility</param>
        /// <param name="mobilePhone">The client's MobilePhone</param>
        /// <param name="fax">The client's fax</param>
        /// <param name="addressComplement">The client's address Complement</param>
        /// <param name="postalCode">The postalCode</param>
        /// <param name="city">The client's city</param>
        /// <param name="country">The client's country</param>
        /// <param name="contactNumber">The client's contactNumber</param>
        /// <param name="dateLastEdition">The last update</param>
        public ClientBo(string company, string lastName, string firstName, string phone, string email, string address, byte[] imageContact, ContactCivility civility, string mobilePhone, string fax, string addressComplement, string postalCode, string city, string country, string contactNumber, DateTime? dateLastEdition)
            : this(Guid.NewGuid(), company, lastName, firstName, phone, email, address, imageContact, civility, mobilePhone, fax, addressComplement, postalCode, city, country, contactNumber, dateLastEdition)
        {
        }
    }
}
