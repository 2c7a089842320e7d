/*
 * Runs SQL text on a SQLite database named by the "conn" connection string, with each call
 * creating and disposing its own connection.
 */
using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

public class my_conn
{
    string connstr = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
    //查询,返回表
    public DataTable GetTable(string sql)
    {
        DataTable dt = new DataTable();
        using (SqliteConnection conn = new SqliteConnection(connstr))
        {
            new SqliteDataAdapter(sql, conn).Fill(dt);
        }
        return dt;
    }
    //插入或更新
    public void genxin(string sql)
    {
        using (SqliteConnection conn = new SqliteConnection(connstr))
        {
            // ExecuteNonQuery needs an open connection, whereas Fill opens and closes one itself.
            conn.Open();
            new SqliteCommand(sql, conn).ExecuteNonQuery();
        }
    }
}
