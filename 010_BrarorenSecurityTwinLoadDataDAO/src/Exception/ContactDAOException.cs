namespace Braroren.Security.TwinLoad.Data.DAO.Exception
{
    /// <summary>
    /// Inside this namespace "Exception" names the namespace itself, hence global::System.Exception.
    /// </summary>
    [global::System.Serializable]
    public class ContactDAOException : global::System.Exception
    {
        public ContactDAOException(string message) : base(message) { }
        public ContactDAOException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
