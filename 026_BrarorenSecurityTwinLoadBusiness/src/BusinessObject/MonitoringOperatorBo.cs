using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    /// <summary>
    /// Définit un opérateur de télésurveillance.
    /// </summary>
    public class MonitoringOperatorBo : ContactBo
    {
        #region public properties
        /// <summary>
        /// Numéro Allo Télésurveillance en France.
        /// </summary>
        public string ATSENumber { get; set; }
        #endregion

        #region constructor
        /// <summary>
        /// Constructeur de l'objet métier <see cref="MonitoringOperatorBo"/>.
        /// </summary>
        /// <param name="id">L'identifiant unique du contact.</param>
        /// <param name="company">La société à laquelle appartient le contact.</param>
        /// <param name="lastName">Le nom du contact.</param>
        /// <param name="firstName">Le prénom du contact.</param>
        /// <param name="phone">Le numéro de téléphone du contact.</param>
        /// <param name="email">L'adresse email du contact.</param>
        /// <param name="address">L'adresse du la société à laquelle appartient le contact.</param>
        /// <param name="imageContact">L'image du contact.</param>
        /// <param name="aTSENumber">Numéro Allo Télésurveillance en France.</param>
        /// <param name="civility">Civilité.</param>
        /// <param name="mobilePhone">Téléphone mobile.</param>
        /// <param name="fax">Fax.</param>
        /// <param name="addressComplement">Complément d'adresse.</param>
        /// <param name="postalCode">Le code postal.</param>
        /// <param name="city">La ville.</param>
        /// <param name="country">Le pays.</param>
        /// <param name="contactNumber">Numéro contact.</param>
        /// <param name="dateLastEdition">Date dernière édition.</param>
        public MonitoringOperatorBo(Guid id, string company, string lastName, string firstName, string phone, string email, string address, byte[] imageContact, string aTSENumber, Enumeration.ContactCivility civility, string mobilePhone, string fax, string addressComplement, string postalCode, string city, string country, string contactNumber, DateTime? dateLastEdition)
            :base(id, company, lastName, firstName, phone, email, address, imageContact, civility, mobilePhone, fax, addressComplement, postalCode, city, country, contactNumber, dateLastEdition)
        {
            // This is the only field beyond the ContactBo fields. The base constructor runs first,
            // so ATSENumber is still null while the base constructor executes.
            ATSENumber = aTSENumber;
        }

        /// <summary>
        /// Constructeur de l'objet métier <see cref="MonitoringOperatorBo"/>.
        /// </summary>
        /// <param name="company">La société à laquelle appartient le contact.</param>
        /// <param name="lastName">Le nom du contact.</param>
        /// <param name="firstName">Le prénom du contact.</param>
        /// <param name="phone">Le numéro de téléphone du contact.</param>
        /// <param name="email">L'adresse email du contact.</param>
        /// <param name="address">L'adresse du la société à laquelle appartient le contact.</param>
        /// <param name="imageContact">L'image du contact.</param>
        /// <param name="aTSENumber">Numéro Allo Télésurveillance en France.</param>
        /// <param name="civility">Civilité.</param>
        /// <param name="mobilePhone">Téléphone mobile.</param>
        /// <param name="fax">Fax.</param>
        /// <param name="addressComplement">Complément d'adresse.</param>
        /// <param name="postalCode">Le code postal.</param>
        /// <param name="city">La ville.</param>
        /// <param name="country">Le pays.</param>
        /// <param name="contactNumber">Numéro contact.</param>
        /// <param name="dateLastEdition">Date dernière édition.</param>
        public MonitoringOperatorBo(string company, string lastName, string firstName, string phone, string email, string address, byte[] imageContact, string aTSENumber, Enumeration.ContactCivility civility, string mobilePhone, string fax, string addressComplement, string postalCode, string city, string country, string contactNumber, DateTime? dateLastEdition)
            :this(Guid.NewGuid(), company, lastName, firstName, phone, email, address, imageContact, aTSENumber, civility, mobilePhone, fax, addressComplement, postalCode, city, country, contactNumber, dateLastEdition)
        {
        }
        #endregion
    }
}
