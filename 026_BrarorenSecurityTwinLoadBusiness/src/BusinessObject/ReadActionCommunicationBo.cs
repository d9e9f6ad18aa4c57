namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    using System;
    using Enumeration;

    /// <summary>
    /// Classe ReadActionCommunicationBo heritee de la classe AActionCommunicationBo
    /// </summary>
    public class ReadActionCommunicationBo : AActionCommunicationBo
    {
        /// <summary>
        /// TypeMemoryArea
        /// Get TypeMemoryArea
        /// </summary>
        /// <value>
        /// The type memory area.
        /// </value>
        public TypeMemoryArea TypeMemoryArea
        {
            // Set only by the constructor; the memory area the read targets does not change after
            // creation.
            get;
            private set;
        }

        /// <summary>
        /// AddressReference
        /// Get AddressReference
        /// </summary>
        /// <value>Adresse de lecture</value>
        public byte[] AddressReference
        {
            get;
            private set;
        }

        /// <summary>
        /// Data
        /// Get/Set Data
        /// </summary>
        /// <value>Données lues</value>
        public byte[] Data
        {
            // Data is the only property with a public setter, so it can be filled after the action
            // has been created.
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the ReadActionCommunicationBo class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="status">The status.</param>
        /// <param name="typeMemoryArea">The type memory area.</param>
        /// <param name="addressReference">The address reference.</param>
        public ReadActionCommunicationBo( Guid id, ActionCommunicationStatus status, TypeMemoryArea typeMemoryArea, byte[] addressReference )
            : this( id, status, typeMemoryArea, addressReference, null, null )
        {
        }

        /// <summary>
        /// Initializes a new instance of the ReadActionCommunicationBo class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="status">The status.</param>
        /// <param name="typeMemoryArea">The type memory area.</param>
        /// <param name="addressReference">The address reference.</param>
        /// <param name="data">The data.</param>
        /// <param name="result">The result.</param>
        public ReadActionCommunicationBo( Guid id, ActionCommunicationStatus status, TypeMemoryArea typeMemoryArea, byte[] addressReference, byte[] data, ResultCommunicationBo result )
            : base( id, ActionCommunicationType.ReadAction, status, result )
        {
            // The arrays are stored as given, not copied, so later changes by the caller to these
            // arrays show through this object.
            this.TypeMemoryArea = typeMemoryArea;
            this.AddressReference = addressReference;
            // Data is null when built through the four-argument constructor and is set later once
            // the read has returned its bytes; readers must allow for null.
            this.Data = data;
        }
    }
}
