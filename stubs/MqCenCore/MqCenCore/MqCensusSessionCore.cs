// Stand-in for the maker's census session: the census is a SQLite database file.
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace MqCenCore
{
    public partial class MqCensusSessionCore
    {
        internal SqliteConnection Connection { get; private set; }
        public string User { get; private set; }
        public VNProjectCollection Projects { get; }

        public MqCensusSessionCore() { Projects = new VNProjectCollection(this); }

        /// <summary>Opens the census file for the user; false when there is no such census.</summary>
        public bool OpenTrustedSession(string user, string cenSessionFile, string key)
        {
            if (string.IsNullOrEmpty(cenSessionFile) || !File.Exists(cenSessionFile)) return false;
            Connection = new SqliteConnection("Data Source=" + cenSessionFile);
            Connection.Open();
            User = user;
            return true;
        }

        internal SqliteCommand Command(string sql, params object[] args)
        {
            var cmd = Connection.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
            return cmd;
        }

        internal object Scalar(string sql, params object[] args)
        {
            using (var cmd = Command(sql, args)) return cmd.ExecuteScalar();
        }

        internal int Execute(string sql, params object[] args)
        {
            using (var cmd = Command(sql, args)) return cmd.ExecuteNonQuery();
        }

        internal DataTable Query(string sql, params object[] args)
        {
            var table = new DataTable();
            using (var cmd = Command(sql, args))
            using (var reader = cmd.ExecuteReader()) table.Load(reader);
            return table;
        }
    }
}
