// Stand-in for the outside calculation library's database access (LeoCalc.DBModule): runs the
// program's SQL on SQLite through Mono.Data.Sqlite. Each database ("LeoMaster", "LeoStar",
// "ChartMaster") is a file <name>.db beside the program, built on first use from the script
// <name>.sql that ships with it. The flag argument has no visible meaning and is ignored.
using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace LeoCalc
{
    public static class DBModule
    {
        private static readonly object BuildLock = new object();

        /// <summary>The ayanamsa rows ("name;d/m/y;value;rate") read by GetDBAyanamsaValue, in f2 order.</summary>
        internal static string[] AyanamsaRows = new string[0];

        public static DataTable GetDataTable(string sql, string database, bool flag)
        {
            using (SqliteConnection connection = Open(database))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
            {
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        public static object GetExecuteScalar(string sql, string database, bool flag)
        {
            using (SqliteConnection connection = Open(database))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                return command.ExecuteScalar();
            }
        }

        public static void GetExecuteNonQuery(string sql, string database, bool flag)
        {
            GetExecuteNonQuery(sql, new string[0], new object[0], database, flag);
        }

        /// <summary>Binds each value to the parameter of the same position in names, by name.</summary>
        public static void GetExecuteNonQuery(string sql, string[] names, object[] values, string database, bool flag)
        {
            using (SqliteConnection connection = Open(database))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                for (int i = 0; i < names.Length; i++)
                    command.Parameters.AddWithValue(names[i], values[i] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Loads the ayanamsa table for the calculations (Astronomy).</summary>
        public static void GetDBAyanamsaValue()
        {
            DataTable table = GetDataTable("Select Value from [ayanamsa_master] order by f2", "LeoMaster", true);
            string[] rows = new string[table.Rows.Count];
            for (int i = 0; i < rows.Length; i++)
                rows[i] = table.Rows[i][0].ToString();
            AyanamsaRows = rows;
        }

        /// <summary>Stands for the maker's decoder of its hidden strings, which is not rebuilt.</summary>
        public static string DecodeString(string text)
        {
            throw new NotSupportedException("The maker's string decoder is not part of this source.");
        }

        private static SqliteConnection Open(string database)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string file = Path.Combine(folder, database + ".db");
            lock (BuildLock)
            {
                if (!File.Exists(file))
                {
                    string temporary = file + ".new";
                    File.Delete(temporary);
                    using (SqliteConnection builder = new SqliteConnection("Data Source=" + temporary))
                    using (SqliteCommand script = new SqliteCommand(File.ReadAllText(Path.Combine(folder, database + ".sql")), builder))
                    {
                        builder.Open();
                        script.ExecuteNonQuery();
                    }
                    File.Move(temporary, file);
                }
            }
            SqliteConnection connection = new SqliteConnection("Data Source=" + file);
            connection.Open();
            return connection;
        }
    }
}
