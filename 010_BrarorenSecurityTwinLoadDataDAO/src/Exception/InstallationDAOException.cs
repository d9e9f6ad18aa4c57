namespace Braroren.Security.TwinLoad.Data.DAO.Exception
{
    /// <summary>
    /// Inside this namespace "Exception" names the namespace itself, hence global::System.Exception.
    /// </summary>
    [global::System.Serializable]
    public class InstallationDAOException : global::System.Exception
    {
        public InstallationDAOException(string message) : base(message) { }
        public InstallationDAOException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
