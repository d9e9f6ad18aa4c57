namespace Braroren.Security.TwinLoad.Data.DAO.Exception
{
    /// <summary>
    /// Inside this namespace "Exception" names the namespace itself, hence global::System.Exception.
    /// </summary>
    [global::System.Serializable]
    public class DeviceDAOException : global::System.Exception
    {
        public DeviceDAOException(string message) : base(message) { }
        public DeviceDAOException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
