using MySqlConnector;
using System;
using WelviTec.Log;

namespace WelviTec.DAL
{
    /// <summary>
    /// Opens a connection to the database that WELVITEC_DB names, else to the local welvitec database,
    /// runs one job on it and writes a database error to the error log.
    /// </summary>
    internal static class DALConnection
    {
        private const string strDefaultConnection = "Server=localhost;Database=welvitec;User ID=welvitec;Password=welvitec";

        internal static T Run<T>(string _MethodName, Func<MySqlConnection, T> _Job, Func<string, T> _OnError)
        {
            try
            {
                using (var objConnection = new MySqlConnection(Environment.GetEnvironmentVariable("WELVITEC_DB") ?? strDefaultConnection))
                {
                    return _Job(objConnection);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.WriteLine(_MethodName, ex.Message);
                return _OnError(ex.Message);
            }
        }
    }
}
