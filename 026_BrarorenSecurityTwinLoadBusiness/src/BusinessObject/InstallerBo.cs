using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    /// <summary>
    /// Définit un installateur.
    /// </summary>
    public class InstallerBo : ContactBo
    {
        #region public properties
        /// <summary>
        /// Numéro système Bralara de l'installateur.
        /// </summary>
        public string BralaraSystemNumber { get; set; }

        /// <summary>
        /// Mot de passe de l'installateur.
        /// </summary>
        public string Password { get; set; }
        #endregion

        #region constructor
        /// <summary>
        /// Constructeur de l'objet métier <see cref="InstallerBo"/>.
        /// </summary>
        /// <param name="id">L'identifiant unique du contact.</param>
        /// <param name="company">La société à laquelle appartient le contact.</param>
        /// <param name="lastName">Le nom du contact.</param>
        /// <param name="firstName">Le prénom du contact.</param>
        /// <param name="phone">Le numéro de téléphone du contact.</param>
        /// <param name="email">L'adresse email du contact.</param>
        /// <param name="address">L'adresse du la société à laquelle appartient le contact.</param>
        /// <param name="imageContact">L'image du contact.</param>
        /// <param name="bralaraSystemNumber">Numéro système Bralara de l'installateur.</param>
        /// <param name="civility">Civilité.</param>
        /// <param name="mobilePhone">Téléphone mobile.</param>
        /// <param name="fax">Fax.</param>
        /// <param name="addressComplement">Complément d'adresse.</param>
        /// <param name="postalCode">Le code postal.</param>
        /// <param name="city">La ville.</param>
        /// <param name="country">Le pays.</param>
        /// <param name="contactNumber">Numéro contact.</param>
        /// <param name="password">Mot de passe.</param>
        /// <param name="dateLastEdition">Date dernière édition.</param>
        public InstallerBo(Guid id, string company, string lastName, string firstName, string phone, string email, string address, byte[] imageContact, string bralaraSystemNumber, Enumeration.ContactCivility civility, string mobilePhone, string fax, string addressComplement, string postalCode, string city, string country, string contactNumber, string password, DateTime? dateLastEdition)
            :base(id, company, lastName, firstName, phone, email, address, imageContact, civility, mobilePhone, fax, addressComplement, postalCode, city, country, contactNumber, dateLastEdition)
        {
            // The base constructor has already run, so these two fields are still null while it
            // executes.
            BralaraSystemNumber = bralaraSystemNumber;
            // The password is stored as given, in plain text.
            Password = password;
        }

        /// <summary>
        /// Constructeur de l'objet métier <see cref="InstallerBo"/>.
        /// </summary>
        /// <param name="company">La société à laquelle appartient le contact.</param>
        /// <param name="lastName">Le nom du contact.</param>
        /// <param name="firstName">Le prénom du contact.</param>
        /// <param name="phone">Le numéro de téléphone du contact.</param>
        /// <param name="email">L'adresse email du contact.</param>
        /// <param name="address">L'adresse du la société à laquelle appartient le contact.</param>
        /// <param name="imageContact">L'image du contact.</param>
        /// <param name="bralaraSystemNumber">Numéro système Bralara de l'installateur.</param>
        /// <param name="civility">Civilité.</param>
        /// <param name="mobilePhone">Téléphone mobile.</param>
        /// <param name="fax">Fax.</param>
        /// <param name="addressComplement">Complément d'adresse.</param>
        /// <param name="postalCode">Le code postal.</param>
        /// <param name="city">La ville.</param>
        /// <param name="country">Le pays.</param>
        /// <param name="contactNumber">Numéro contact.</param>
        /// <param name="password">Mot de passe.</param>
        /// <param name="dateLastEdition">Date dernière édition.</param>
        public InstallerBo(string company, string lastName, string firstName, string phone, string email, string address, byte[] imageContact, string bralaraSystemNumber, Enumeration.ContactCivility civility, string mobilePhone, string fax, string addressComplement, string postalCode, string city, string country, string contactNumber, string password, DateTime? dateLastEdition)
            :this(Guid.NewGuid(), company, lastName, firstName, phone, email, address, imageContact, bralaraSystemNumber, civility, mobilePhone, fax, addressComplement, postalCode, city, country, contactNumber, password, dateLastEdition)
        {
        }
        #endregion
    }
}
