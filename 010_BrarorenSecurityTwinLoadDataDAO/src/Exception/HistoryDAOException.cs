namespace Braroren.Security.TwinLoad.Data.DAO.Exception
{
    /// <summary>
    /// Inside this namespace "Exception" names the namespace itself, hence global::System.Exception.
    /// </summary>
    [global::System.Serializable]
    public class HistoryDAOException : global::System.Exception
    {
        public HistoryDAOException(string message) : base(message) { }
        public HistoryDAOException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
