/*
 * Builds a SQL Server connection string by filling the placeholder tokens of the configured
 * GEPROStringConnection entry from MainSolution.GlobalVar.sConnection, then manages one
 * SqlConnection held in the public cn field. Callers construct it, call OpenConnection, run
 * commands on cn and call CloseConnection, usually inside a using block so that Dispose also
 * closes the connection.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;

namespace DataAccessLayer
{
    public class DALSQLClient : IDisposable
    {
        private bool disposed = false;    
        private String cnStr = ConfigurationManager.ConnectionStrings["GEPROStringConnection"].ConnectionString;
        short mTimeOut ;
        public SqlConnection cn;
        
        public DALSQLClient()
        {
            // Every occurrence of each token is replaced with the matching field of the global
            // connection data, and a token missing from the configured string is simply skipped.
            cnStr = ConfigurationManager.ConnectionStrings["GEPROStringConnection"].ConnectionString.Replace("@utente", MainSolution.GlobalVar.sConnection.User);
            cnStr = cnStr.Replace("@psw", MainSolution.GlobalVar.sConnection.Password);
            cnStr = cnStr.Replace("@db", MainSolution.GlobalVar.sConnection.Db);
            cnStr = cnStr.Replace("@srv", MainSolution.GlobalVar.sConnection.Server);
            // Convert.ToInt16 throws OverflowException when the value lies outside -32768 to
            // 32767.
            mTimeOut = Convert.ToInt16(MainSolution.GlobalVar.sConnection.TimeOut);
        }
        public void OpenConnection()
        {
            
            // A fresh connection is made only when cn is missing or Closed, so an already open cn
            // is reused.
            if (cn == null)
            {
                cn = new SqlConnection(cnStr);
                cn.Open();
            }
            else
            {
                if (cn.State == System.Data.ConnectionState.Closed)
                {
                    cn = new SqlConnection(cnStr);
                    cn.Open();
                }
            }
        }
        /// <summary>
        /// With noClose true the call does nothing and keeps cn open for further commands;
        /// otherwise an open cn is closed and disposed.
        /// </summary>
        public void CloseConnection(bool noClose = false)
        {
            if (noClose) return;
            
            if (cn != null)
            {
                if (cn.State != System.Data.ConnectionState.Closed)
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns true or rethrows, so it never returns false.
        /// </summary>
        public bool TestConnessione()
        {
            bool v = false;
            try
            {
                OpenConnection();
                CloseConnection();
                v = true;
            }
            catch (Exception)
            {
                throw;
            }

            return v;
        }
        /// <summary>
        /// Tests through a separate connection and leaves cn untouched; returns "GO" on success.
        /// </summary>
        public String CheckConnection()
        {
            string v = "";
            try
            {
                using (SqlConnection tc = new SqlConnection(cnStr))
                {
                    tc.Open();
                    tc.Close();
                    v = "GO";
                }
            }
            catch (SqlException)
            {
                throw;
            }
            return v;
        }
        #region IDisposable members

        // Questa procedura esegue il dispose di una classe specifica

        ~DALSQLClient()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Only an explicit Dispose closes cn; the finalizer path leaves it alone.
                if (disposing)
                {
                    CloseConnection();
                }
                disposed = true;
            }
        }

        #endregion
    }
}
