/*
 * Runs a fixed script over one open connection. It recreates a table and inserts three rows with
 * one reused command. Then it deletes every row inside a transaction and rolls it back, doubles
 * some prices in a committed transaction, and reads the matching rows back before dropping the
 * table.
 */
using System;
using Veltalin.Data.SqlClient;

// Example of 003 Veltalin.Data.SqlClient: open a connection, run a command with a parameter, read
// its rows, and change data inside a transaction (rolled back, then committed).
// Usage: SqlClientExample.exe [connection string]
// (default: the SQL server stand-in of stubs/sqlserver on 127.0.0.1:6597)
internal static class Program
{
    private static int Main(string[] args)
    {
        string connString = args.Length > 0 ? args[0] :
            "Data Source=127.0.0.1;Port Number=6597;Initial Catalog=veltalin;User ID=admin;Password=ADMIN";
        using (VeltalinSqlConnection conn = new VeltalinSqlConnection(connString))
        {
            conn.Open();
            Console.WriteLine("Server version: " + conn.ServerVersion);

            string table = "example_items";
            try
            {
                Run(conn, "drop table " + table);   // left over from an earlier run
            }
            catch (VeltalinSqlException)
            {
            }
            Run(conn, "create table " + table + " (id integer, name varchar(20), price numeric(8,2))");
            using (VeltalinSqlCommand insert = new VeltalinSqlCommand("insert into " + table + " values (?, ?, ?)", conn))
            {
                string[] names = { "bolt", "nut", "washer" };
                for (int i = 0; i < names.Length; i++)
                {
                    // The parameters are cleared on each pass and added in the order of the ?
                    // marks, giving ids 1 to 3 with prices 0.25, 0.50 and 0.75.
                    insert.Parameters.Clear();
                    insert.Parameters.Add(new VeltalinSqlParameter("id", i + 1));
                    insert.Parameters.Add(new VeltalinSqlParameter("name", names[i]));
                    insert.Parameters.Add(new VeltalinSqlParameter("price", 0.25m * (i + 1)));
                    insert.ExecuteNonQuery();
                }
            }

            // The count read after Rollback shows whether the delete was undone; with all three
            // rows back it prints 3.
            VeltalinSqlTransaction tx = conn.BeginTransaction();
            Run(conn, "delete from " + table);
            tx.Rollback();
            Console.WriteLine("after rollback: " + Count(conn, table) + " rows");

            tx = conn.BeginTransaction();
            // id >= 2 matches nut and washer, so their prices become 1.00 and 1.50 and "updated: 2
            // rows" is printed.
            using (VeltalinSqlCommand update = new VeltalinSqlCommand("update " + table + " set price = price * 2 where id >= ?", conn))
            {
                update.Parameters.Add(new VeltalinSqlParameter("id", 2));
                Console.WriteLine("updated: " + update.ExecuteNonQuery() + " rows");
            }
            tx.Commit();

            // This query uses a :min named marker instead of ?; with min at 0.3, bolt (0.25) is
            // left out and nut and washer are printed in id order.
            using (VeltalinSqlCommand query = new VeltalinSqlCommand("select id, name, price from " + table + " where price > :min order by id", conn))
            {
                query.Parameters.Add(new VeltalinSqlParameter("min", 0.3m));
                using (VeltalinSqlDataReader reader = query.ExecuteReader())
                    while (reader.Read())
                        Console.WriteLine(reader.GetInt32(0) + " " + reader.GetString(1) + " " + reader.GetDecimal(2));
            }
            // Dropping at the end lets the next run start clean; the drop at the start covers runs
            // that stopped before this line.
            Run(conn, "drop table " + table);
        }
        return 0;
    }

    private static void Run(VeltalinSqlConnection conn, string sql)
    {
        using (VeltalinSqlCommand cmd = new VeltalinSqlCommand(sql, conn))
            cmd.ExecuteNonQuery();
    }

    private static int Count(VeltalinSqlConnection conn, string table)
    {
        using (VeltalinSqlCommand cmd = new VeltalinSqlCommand("select count(*) from " + table, conn))
            return Convert.ToInt32(cmd.ExecuteScalar());
    }
}
