namespace Braroren.Security.TwinLoad.Data.DAO.Exception
{
    /// <summary>
    /// Inside this namespace "Exception" names the namespace itself, hence global::System.Exception.
    /// </summary>
    [global::System.Serializable]
    public class CommandChannelDAOException : global::System.Exception
    {
        public CommandChannelDAOException(string message) : base(message) { }
        public CommandChannelDAOException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
