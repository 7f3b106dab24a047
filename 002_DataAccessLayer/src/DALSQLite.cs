/*
 * Wraps a single SQLite connection to a database file, held in the public cn field, with the same
 * open, close and check pattern as DALSQLClient. The path given to the constructor becomes the
 * whole connection string, and every open or check uses that string. Callers are meant to use it
 * in a using block so that Dispose releases cn.
 */
using System;
using System.Data.SQLite;

namespace DataAccessLayer
{
    /// <summary>
    /// Apertura Connessione.
    /// </summary>
    class DALSQLite : IDisposable
    {
        private bool disposed = false;

        public SQLiteConnection cn;

        /// <summary>
        /// Connection string of the SQLite database.
        /// </summary>
        string SQLiteDB = "";

        public DALSQLite(string _pathdb)
        {
            // No other keywords are added, so the path "data.db" yields "Data Source =data.db" and
            // every other setting keeps the provider default.
            SQLiteDB = "Data Source =" + _pathdb;
        }
        /// <summary>
        /// Reopens with a fresh SQLiteConnection only when cn is missing or Closed.
        /// </summary>
        public void OpenConnection()
        {
            if (cn == null)
            {
                cn = new SQLiteConnection(SQLiteDB);
                cn.Open();
            }
            else
            {
                if (cn.State == System.Data.ConnectionState.Closed)
                {
                    cn = new SQLiteConnection(SQLiteDB);
                    cn.Open();
                }
            }
        }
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
        public bool TestConnection()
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
        /// Uses its own throwaway connection instead of cn and returns "GO" on success.
        /// </summary>
        public String CheckConnection()
        {
            string v = "";
            try
            {
                using (SQLiteConnection tc = new SQLiteConnection(SQLiteDB))
                {
                    tc.Open();
                    tc.Close();
                    v = "GO";
                }
            }
            catch (SQLiteException)
            {
                throw;
            }
            return v;
        }
        #region IDisposable members

        // Questa procedura esegue il dispose di una classe specifica

        ~DALSQLite()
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
                // Disposes cn directly without checking its state; the finalizer path skips it.
                if (disposing && cn != null)
                {
                    cn.Dispose();
                }
                disposed = true;
            }
        }

        #endregion
    }
}
