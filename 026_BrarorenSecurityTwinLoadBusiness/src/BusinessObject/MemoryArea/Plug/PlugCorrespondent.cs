/*
 * Holds one correspondent's call protocol, Id, listener state and Number, and rejects a null Id or
 * Number when constructed. Equality compares all four values, using the static string.Equals for
 * the two strings. The hash mixes the same four values.
 */
using System;
using log4net;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug
{
    public class PlugCorrespondent
    {
        #region Logs

        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea");

        #endregion

        #region Accesors

        public PlugVariableCorrespondentCallProtocol CallProtocol { get; set; }

        public string Id { get; set; }

        public AlarmSystemFunctionState Listener { get; set; }

        public string Number { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Id is checked before number, so when both are null the exception names 'id'. Each
        /// failure is logged before the ArgumentNullException is thrown.
        /// </summary>
        public PlugCorrespondent(PlugVariableCorrespondentCallProtocol callProtocol, string id, AlarmSystemFunctionState listener, string number)
        {
            if (id == null)
            {
                string message = GetType().Name + " - Constructor PlugCorrespondent - The parameter 'id' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("id", "The parameter 'id' is null");
            }

            if (number == null)
            {
                string message = GetType().Name + " - Constructor PlugCorrespondent - The parameter 'number' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("number", "The parameter 'number' is null");
            }

            // The public setters do not repeat these null checks, so Id or Number can still become
            // null after construction.
            CallProtocol = callProtocol;
            Id = id;
            Listener = listener;
            Number = number;
        }

        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            PlugCorrespondent memoryArea = obj as PlugCorrespondent;
            return Equals(memoryArea);
        }

        public bool Equals(PlugCorrespondent correspondent)
        {
            if (correspondent == null)
            {
                return false;
            }
            // The static string.Equals is ordinal and accepts nulls, so two null Ids compare equal
            // here, and a null and a non-null Id do not.
            return CallProtocol.Equals(correspondent.CallProtocol) &&
                   string.Equals(Id, correspondent.Id) &&
                   Listener.Equals(correspondent.Listener) &&
                   string.Equals(Number, correspondent.Number);
        }

        public override int GetHashCode()
        {
            // Unlike Equals, this calls GetHashCode on Id and Number directly, so it throws
            // NullReferenceException if either has been set to null.
            return 397 * CallProtocol.GetHashCode() ^ Id.GetHashCode() ^ Listener.GetHashCode() ^ Number.GetHashCode();
        }

        #endregion
    }
}
