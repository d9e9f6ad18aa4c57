namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    using Enumeration;

    /// <summary>
    /// Classe Résultat communication
    /// </summary>
    public class ResultCommunicationBo
    {
        /// <summary>
        /// Get Code retour
        /// </summary>
        /// <value>
        /// Code retour communication
        /// </value>
        public ResultCommunicationCode Code
        {
            get;
            private set;
        }

        /// <summary>
        /// Get Message d'erreur
        /// </summary>
        /// <value>
        /// Message d'erreur si present
        /// </value>
        public string Message
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the ResultCommunicationBo class.
        /// </summary>
        /// <param name="code">Code retour communication</param>
        /// <param name="message">Message optionnel si code erreur</param>
        public ResultCommunicationBo( ResultCommunicationCode code, string message )
        {
            // Code and Message are fixed at construction; the message may be null when the code
            // reports no error.
            this.Code = code;
            this.Message = message;
        }
    }
}
