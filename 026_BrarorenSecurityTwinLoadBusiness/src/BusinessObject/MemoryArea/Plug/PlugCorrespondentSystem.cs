/*
 * Pairs an Id string with a Number string, both required at construction. Instances are equal when
 * both strings match ordinally, and the hash code is built from the same two strings.
 */
using System;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug
{
    public class PlugCorrespondentSystem
    {
        /// <summary>
        /// Static logger used to record which argument was null before throwing.
        /// </summary>
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea");

        public string Id { get; set; }

        public string Number { get; set; }

        /// <summary>
        /// id is tested before number, so when both are null the exception names 'id'.
        /// </summary>
        public PlugCorrespondentSystem(string id, string number)
        {
            if (id == null)
            {
                // Error management
                string errorMessage = GetType().Name + " - " + "Constructor PlugCorrespondentSystem - The parameter 'id' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("id", "The parameter 'id' is null");
            }

            if (number == null)
            {
                // Error management
                string errorMessage = GetType().Name + " - " + "Constructor PlugCorrespondentSystem - The parameter 'number' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("number", "The parameter 'number' is null");
            }

            // The setters are public, so these values can be replaced after the constructor's
            // checks have passed.
            Id = id;
            Number = number;
        }

        public override bool Equals(Object obj)
        {
            // Anything that is not a PlugCorrespondentSystem becomes null here and compares false.
            PlugCorrespondentSystem correspondentSystem = obj as PlugCorrespondentSystem;
            return Equals(correspondentSystem);
        }

        public bool Equals(PlugCorrespondentSystem correspondentSystem)
        {
            if (correspondentSystem == null)
            {
                return false;
            }

            // Static string.Equals is ordinal. The && stops at the first mismatch, so Number is
            // compared only when the Ids are equal.
            return string.Equals(Id, correspondentSystem.Id) &&
                   string.Equals(Number, correspondentSystem.Number);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Id's hash is multiplied by 397 before Number's hash is XORed in, so swapping the
                // two strings usually changes the result.
                int result = Id.GetHashCode();
                result = (result * 397) ^ Number.GetHashCode();

                return result;
            }
        }
    }
}
