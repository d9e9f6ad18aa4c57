namespace Braroren.Security.TwinLoad.Data.DAO.Exception
{
    /// <summary>
    /// Inside this namespace "Exception" names the namespace itself, hence global::System.Exception.
    /// </summary>
    [global::System.Serializable]
    public class InstallationRContactDAOException : global::System.Exception
    {
        public InstallationRContactDAOException(string message) : base(message) { }
        public InstallationRContactDAOException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
