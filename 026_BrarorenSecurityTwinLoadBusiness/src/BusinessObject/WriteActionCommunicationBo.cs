namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    using System;
    using Enumeration;

    /// <summary>
    /// Classe WriteActionCommunicationBo heritee de la classe AActionCommunicationBo
    /// </summary>
    public class WriteActionCommunicationBo : AActionCommunicationBo
    {
        /// <summary>
        /// Data.
        /// Get Data
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public byte[] Data
        {
            // Unlike the read action, Data has a private setter: the payload of a write is fixed
            // when the action is built.
            get;
            private set;
        }

        /// <summary>
        /// TypeMemoryArea.
        /// Get TypeMemoryArea
        /// </summary>
        /// <value>
        /// The type memory area.
        /// </value>
        public TypeMemoryArea TypeMemoryArea
        {
            get;
            private set;
        }

        /// <summary>
        /// AddressReference.
        /// Get AddressReference
        /// </summary>
        /// <value>
        /// The address reference.
        /// </value>
        public byte[] AddressReference
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the WriteActionCommunicationBo class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="status">The status.</param>
        /// <param name="typeMemoryArea">The type memory area.</param>
        /// <param name="addressReference">The address reference.</param>
        /// <param name="data">The data.</param>
        public WriteActionCommunicationBo( Guid id, ActionCommunicationStatus status, TypeMemoryArea typeMemoryArea, byte[] addressReference, byte[] data )
            : this( id, status, typeMemoryArea, addressReference, data, null )
        {
        }

        /// <summary>
        /// Initializes a new instance of the WriteActionCommunicationBo class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="status">The status.</param>
        /// <param name="typeMemoryArea">The type memory area.</param>
        /// <param name="addressReference">The address reference.</param>
        /// <param name="data">The data.</param>
        /// <param name="result">The result.</param>
        public WriteActionCommunicationBo( Guid id, ActionCommunicationStatus status, TypeMemoryArea typeMemoryArea, byte[] addressReference, byte[] data, ResultCommunicationBo result )
            : base( id, ActionCommunicationType.WriteAction, status, result )
        {
            // Data and AddressReference are kept by reference, so the caller must not reuse these
            // arrays while the write is pending.
            this.Data = data;
            this.TypeMemoryArea = typeMemoryArea;
            // The result is null when built through the five-argument constructor; callers must
            // check it before reading Code.
            this.AddressReference = addressReference;
        }
    }
}
