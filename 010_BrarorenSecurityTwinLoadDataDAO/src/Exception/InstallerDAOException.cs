namespace Braroren.Security.TwinLoad.Data.DAO.Exception
{
    /// <summary>
    /// Inside this namespace "Exception" names the namespace itself, hence global::System.Exception.
    /// </summary>
    [global::System.Serializable]
    public class InstallerDAOException : global::System.Exception
    {
        public InstallerDAOException(string message) : base(message) { }
        public InstallerDAOException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
