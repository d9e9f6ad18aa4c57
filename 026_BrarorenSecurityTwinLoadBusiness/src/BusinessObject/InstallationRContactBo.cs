using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    /// <summary>
    /// Represents the link between an installation and a contact.
    /// </summary>
    public class InstallationRContactBo
    {
        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        public Guid Id { get; private set; }
        
        /// <summary>
        /// Gets the installation unique identifier.
        /// </summary>
        /// <value>
        /// The installation unique identifier.
        /// </value>
        public Guid InstallationId { get; private set; }

        /// <summary>
        /// Gets the contact unique identifier.
        /// </summary>
        /// <value>
        /// The contact unique identifier.
        /// </value>
        public Guid ContactId { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationRContactBo"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="installationId">The installation unique identifier.</param>
        /// <param name="contactId">The contact unique identifier.</param>
        public InstallationRContactBo(Guid id, Guid installationId, Guid contactId)
        {
            // All three identifiers are stored as given and are fixed after construction. No check
            // is made that the installation or the contact exists.
            Id = id;
            InstallationId = installationId;
            ContactId = contactId;
        }
    }
}
