/*
 * Runs a SQL query over ODBC using the InfoSendSystem connection string and returns the filled
 * table through the ref parameter.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Odbc;

/// <summary>
/// 数据库访问：通过 ODBC 连接 web.config 中的 InfoSendSystem 连接串
/// </summary>
public class DataBase
{
    public void GetTable(string sql, ref DataTable dt)
    {
        using (OdbcConnection conn = new OdbcConnection(ConfigurationManager.ConnectionStrings["InfoSendSystem"].ConnectionString))
        {
            // Any table passed in is replaced. Fill opens and closes the connection itself.
            dt = new DataTable();
            new OdbcDataAdapter(sql, conn).Fill(dt);
        }
    }
}
