namespace Braroren.Security.TwinLoad.Data.DAO.Exception
{
    /// <summary>
    /// Inside this namespace "Exception" names the namespace itself, hence global::System.Exception.
    /// </summary>
    [global::System.Serializable]
    public class MonitoringOperatorDAOException : global::System.Exception
    {
        public MonitoringOperatorDAOException(string message) : base(message) { }
        public MonitoringOperatorDAOException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
