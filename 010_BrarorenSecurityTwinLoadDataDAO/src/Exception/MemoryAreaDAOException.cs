namespace Braroren.Security.TwinLoad.Data.DAO.Exception
{
    /// <summary>
    /// Inside this namespace "Exception" names the namespace itself, hence global::System.Exception.
    /// </summary>
    [global::System.Serializable]
    public class MemoryAreaDAOException : global::System.Exception
    {
        public MemoryAreaDAOException(string message) : base(message) { }
        public MemoryAreaDAOException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
