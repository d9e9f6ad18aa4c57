using System;
using System.Data.SqlServerCe;
using System.IO;

namespace Braroren.Security.TwinLoad.Tools.CreateDatabase
{
    /// <summary>
    /// Creates the database file the program opens at start (Database.sdf) from the schema script.
    /// Usage: CreateDatabase &lt;CREATE_DATABASE.sql&gt; &lt;Database.sdf&gt;
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: CreateDatabase <CREATE_DATABASE.sql> <Database.sdf>");
                return 2;
            }
            string connectionString = "Data Source=" + args[1];
            if (File.Exists(args[1]))
            {
                File.Delete(args[1]);
            }
            new SqlCeEngine(connectionString).CreateDatabase();
            using (var connection = new SqlCeConnection(connectionString))
            {
                connection.Open();
                // The statements of the script end with a semicolon, which appears nowhere else in it.
                foreach (string statement in File.ReadAllText(args[0]).Split(';'))
                {
                    if (statement.Trim().Length == 0)
                    {
                        continue;
                    }
                    using (var command = new SqlCeCommand(statement, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            return 0;
        }
    }
}
