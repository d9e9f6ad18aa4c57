namespace Braroren.Security.TwinLoad.Data.DAO.Exception
{
    /// <summary>
    /// Inside this namespace "Exception" names the namespace itself, hence global::System.Exception.
    /// </summary>
    [global::System.Serializable]
    public class ParameterSoftDAOException : global::System.Exception
    {
        public ParameterSoftDAOException(string message) : base(message) { }
        public ParameterSoftDAOException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
