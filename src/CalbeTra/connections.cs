/*
 * Holds one ODBC connection per instance and runs SQL text through it. The constructor, ConString
 * and GetCon open the connection on demand. open and close swallow exceptions and report them only
 * as a false return, so a failed open shows up later, when a command runs.
 */
using System;
using System.Web;

namespace CalbeTra
{
    public class connections
    {
        System.Data.Odbc.OdbcConnection con = new System.Data.Odbc.OdbcConnection();

        public connections()
        {
            open();
        }
        public string ConString
        {
            get
            {
                open();
                return con.ConnectionString;
            }
        }

        public System.Data.Odbc.OdbcConnection GetCon()
        {
            open();
            return con;
        }
        private bool open()
        {
            try
            {
                // The connection string is set only while the connection is not open, because
                // changing it on an open connection throws.
                if (con.State != System.Data.ConnectionState.Open)
                {
                    con.ConnectionString = SystemDetails.GetConnectionString;
                    con.Open();
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        public bool close()
        {
            try
            {
                if (con.State != System.Data.ConnectionState.Closed)
                {
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        public System.Data.DataTable GetData(string sql)
        {
            // Fill opens a closed connection itself and closes it again, so GetData still works
            // after close(). The result table is named "tab" and is empty when no rows match.
            System.Data.Odbc.OdbcDataAdapter adp = new System.Data.Odbc.OdbcDataAdapter(sql, con);

            System.Data.DataSet ds = new System.Data.DataSet();
            adp.Fill(ds, "tab");

            return ds.Tables["tab"];
        }

        public bool isExists(string sql)
        {
            return this.GetData(sql).Rows.Count > 0;
        }

        public void Execute(string sql)
        {
            // Unlike GetData, ExecuteNonQuery needs the connection to be open already, so after
            // close() call GetCon first.
            System.Data.Odbc.OdbcCommand cmd = this.con.CreateCommand();
            cmd.Connection = this.con;
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            //for cleaning purpose
            GC.Collect();
        }

        public void Execute(string query, params System.Data.Odbc.OdbcParameter[] par)
        {
            System.Data.Odbc.OdbcCommand cmd = new System.Data.Odbc.OdbcCommand(query, con);

            for (int i = 0; i < par.Length; i++)
            {
                // ODBC binds parameters by position to ? markers, so par must be in the same order
                // as the markers. Only the name and value of each parameter are copied.
                cmd.Parameters.AddWithValue(par[i].ParameterName, par[i].Value);
            }
            cmd.ExecuteNonQuery();

            //for cleaning memory
            GC.Collect();
        }

        public System.Data.Odbc.OdbcParameter CreateParameter(string parameter, string val)
        {
            return new System.Data.Odbc.OdbcParameter(parameter, val);
        }
    }
}
