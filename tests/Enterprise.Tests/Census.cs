using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

// MQ_LOGON_INFO, PATH and the working folder belong to the whole process: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Enterprise.Tests
{
    /// <summary>A census made from the shipped schema and seed in a temporary folder, with the
    /// logon info file that MQ_LOGON_INFO names.</summary>
    public sealed class Census : IDisposable
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "census-" + Guid.NewGuid().ToString("N"));
        public string DbFile => Path.Combine(Folder, "census.db");

        public Census(params string[] extraSql)
        {
            Directory.CreateDirectory(Folder);
            using (var con = new SqliteConnection("Data Source=" + DbFile))
            {
                con.Open();
                foreach (string sql in new[] { File.ReadAllText("census.sql"), File.ReadAllText("seed.sql") }.Concat(extraSql))
                    using (var cmd = con.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
            }
            File.WriteAllText(Path.Combine(Folder, "logon.info"), "User=service\nCenSessionFile=" + DbFile + "\n");
            Environment.SetEnvironmentVariable("MQ_LOGON_INFO", Path.Combine(Folder, "logon.info"));
        }

        public object Scalar(string sql, params object[] args)
        {
            using (var con = new SqliteConnection("Data Source=" + DbFile))
            {
                con.Open();
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                    return cmd.ExecuteScalar();
                }
            }
        }

        public void Dispose() { try { Directory.Delete(Folder, true); } catch (IOException) { } }
    }
}
