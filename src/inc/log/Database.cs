/*
 * Wraps one SQLite connection to a file in a given directory and creates the directory first if
 * needed. The constructor opens the connection and records success in isOpen. command builds SQL
 * commands bound to that connection, and Dispose or the finalizer closes it.
 */
using System;
using Microsoft.Data.Sqlite;
using System.IO;

namespace ZalvoBex.inc.log
{
    class Database: IDisposable
    {
        private Log log;
        private SqliteConnection connection;
        /// <summary>
        /// Set only in the constructor. It stays false when opening fails, so callers check it
        /// before issuing commands.
        /// </summary>
        public bool isOpen { get; }
        public Database(string directory, string file)
        {
            isOpen = false;
            this.log = ZalvoBex.Log(this.GetType().ToString());

            try
            {
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
                connection = new SqliteConnection("Data Source = " + Path.Combine(directory, file));
                
            } catch (Exception e)
            {
                log.error("Cannot connect to Database: " + e);
                return;
            }

            try
            {
                connection.Open();
                isOpen = true;

            } catch (SqliteException e)
            {
                log.error("Cannot open database connection: " + e);
                return;
            }
        }

        ~Database()
        {
            connection?.Close();
            connection?.Dispose();
        }

        /// <summary>
        /// The returned command is not executed here; the caller runs and disposes it.
        /// </summary>
        public SqliteCommand command(string sql)
        {
            return new SqliteCommand(sql, connection);
        }

        public void Dispose()
        {
            connection?.Close();
            connection?.Dispose();
        }
    }
}
