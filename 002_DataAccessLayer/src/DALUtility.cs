/*
 * Groups one-shot database helpers: each method creates its own DALSQLClient or DALSQLite, opens
 * it, runs a single stored procedure or SQL text, closes it, and returns a scalar, a new row ID, a
 * combo-box list or a DataTable. SQL Server calls take their connection settings from the global
 * connection data, while SQLite calls take a database file path on every call. Stored procedure
 * arguments arrive as sUtilityParams name/value pairs, and eTipoParam picks the default returned
 * when a SQLite scalar query finds no row. The class holds no connection itself.
 */
using BusinessEntityLayer;
using MainSolution;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.IO;

namespace DataAccessLayer
{
    public class DALUtility : IDisposable
    {
        #region Funzioni Scalari

        /// <summary>
        /// Runs a stored procedure and returns the first column of the first row: null when no row
        /// comes back, or DBNull when that value is SQL NULL. vparam must not be null, because its
        /// Length is read; an empty array sends no parameters.
        /// </summary>
        public object GetScalarFromDbSQLCli(string nameStored, sUtilityParams[] vparam)
        {
            object v;

            try
            {
                using (DALSQLClient dbcli = new DALSQLClient())
                {
                    dbcli.OpenConnection();
                    using (SqlCommand cmd = new SqlCommand(nameStored, dbcli.cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        if (vparam.Length > 0)
                            foreach (var sprm in vparam)
                                cmd.Parameters.AddWithValue(sprm.name, sprm.value);
                        v = cmd.ExecuteScalar();
                    }
                    dbcli.CloseConnection();
                    return v;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Works like the overload above but executes raw SQL text with no parameters, so the
        /// caller builds the whole statement.
        /// </summary>
        public object GetScalarFromDbSQLCli(string strSQL)
        {
            object v;
            try
            {
                using (DALSQLClient dbcli = new DALSQLClient())
                {
                    dbcli.OpenConnection();
                    using (SqlCommand cmd = new SqlCommand(strSQL, dbcli.cn))
                    {
                        cmd.CommandType = CommandType.Text;
                        v = cmd.ExecuteScalar();
                    }
                    dbcli.CloseConnection();
                    return v;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// When the caller passes con, the command runs on that open connection, optionally inside
        /// tran, and is neither opened nor closed here. This lets several calls share one
        /// transaction, while the local DALSQLite holds no connection.
        /// </summary>
        public object GetScalarFromDbSQLite(string _dbpath, string strSQL, eTipoParam vTipoParam = eTipoParam.Stringa, SQLiteTransaction tran = null, SQLiteConnection con = null)
        {
            object v;
            try
            {
                using (DALSQLite dbLite = new DALSQLite(_dbpath))
                {
                    if (con == null)
                    {
                        dbLite.OpenConnection();
                    }
                    using (SQLiteCommand cmd = new SQLiteCommand(strSQL, con ?? dbLite.cn))
                    {
                        cmd.CommandType = CommandType.Text;
                        if (tran != null)
                            cmd.Transaction = tran;
                        v = cmd.ExecuteScalar();
                    }
                    if (con == null)
                    {
                        dbLite.CloseConnection();
                    }
                    // Only a null result, meaning no row, is replaced. For example, a SELECT on an
                    // empty table returns the string "0" for Numero and "False" for Bool. Stringa
                    // and Data still return null, and a SQL NULL comes back as DBNull unchanged.
                    if (v == null && vTipoParam == eTipoParam.Numero)
                        v = "0";
                    if (v == null && vTipoParam == eTipoParam.Bool)
                        v = "False";
                    return v;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Riempie la tabella dts del DataSet globale con il risultato della query
        /// </summary>
        /// <param name="dts">nome della tabella da riempire</param>
        /// <param name="_dbpath">path database sqlite</param>
        /// <param name="strSQL">comando sql da eseguire</param>
        public object SetDataTable(string dts,string _dbpath, string strSQL)
        {
            // v is never assigned, so this method always returns null; the rows land in
            // GlobalVar.DSocta instead.
            object v = null;
            using (DALSQLite dbLite = new DALSQLite(_dbpath))
            {
                dbLite.OpenConnection();
                try
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(strSQL, dbLite.cn))
                    {
                        cmd.CommandType = CommandType.Text;
                        using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                        {
                            // Fill adds rows to the table named dts and creates it if the DataSet
                            // lacks it. Repeated calls therefore append rows unless the table has
                            // a primary key to merge on.
                            da.Fill(GlobalVar.DSocta, dts);
                        }
                    }
                    return v;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // The finally block closes the connection whether Fill succeeds or throws.
                    dbLite.CloseConnection();
                }
            }
        }
        #endregion
        #region Inserimenti-Aggiornamenti

        /// <summary>
        /// Expects the procedure to return the new ID as an int in the first column. The unboxing
        /// cast throws on no row, NULL, or another numeric type such as decimal.
        /// </summary>
        public int SaveDataToDbSQLClient(string nameStored, sUtilityParams[] vparam)
        {
            int id = 0;
            try
            {
                using (DALSQLClient dbcli = new DALSQLClient())
                {
                    dbcli.OpenConnection();
                    using (SqlCommand cmd = new SqlCommand(nameStored, dbcli.cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        if (vparam.Length > 0)
                            foreach (var sprm in vparam)
                                cmd.Parameters.AddWithValue(sprm.name, sprm.value);
                        id = (int)cmd.ExecuteScalar();
                    }
                    dbcli.CloseConnection();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return id;
        }
        /// <summary>
        /// Returns the connection's LastInsertRowId. Because the connection is new, this is 0 when
        /// the statement inserted no row.
        /// </summary>
        public long SaveDataToDbSQLite(string _dbpath, string sqlStr)
        {
            long id = 0;
            try
            {
                using (DALSQLite dbLite = new DALSQLite(_dbpath))
                {
                    dbLite.OpenConnection();
                    using (SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbLite.cn))
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.ExecuteScalar();
                        id = dbLite.cn.LastInsertRowId;
                    }
                    dbLite.CloseConnection();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return id;
        }
        public long SaveImageDataSQLite(string _dbpath, string sqlStr, byte[] data)
        {
            long id = 0;
            try
            {
                using (DALSQLite dbLite = new DALSQLite(_dbpath))
                {
                    dbLite.OpenConnection();
                    using (SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbLite.cn))
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.Prepare();
                        cmd.Parameters.Add("@img", DbType.Binary, data.Length).Value = data;
                        cmd.ExecuteScalar();
                        id = dbLite.cn.LastInsertRowId;
                    }
                    dbLite.CloseConnection();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return id;
        }
        #endregion
        #region Liste/Tables

        /// <summary>
        /// Builds ID/text items for a combo box. The first column must be an Int32; the second may
        /// be any type and goes through ToString, so a SQL NULL becomes an empty string.
        /// </summary>
        public List<BELItemCombo> GetValuesForComboSQLClient(string nameStored, sUtilityParams[] vparam, bool El_0 = true, string sel = "- SELECT -")
        {
            List<BELItemCombo> itemslist = new List<BELItemCombo>();
            try
            {
                using (DALSQLClient dbcli = new DALSQLClient())
                {
                    dbcli.OpenConnection();
                    SqlCommand cmd = new SqlCommand(nameStored, dbcli.cn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    if (vparam.Length > 0)
                        foreach (var sprm in vparam)
                            cmd.Parameters.AddWithValue(sprm.name, sprm.value);
                    SqlDataReader dr = cmd.ExecuteReader();
                    // With El_0 true the list starts with a placeholder item of ID 0 and text sel,
                    // so three result rows yield four items.
                    if (El_0)
                    {
                        using (BELItemCombo item = new BELItemCombo(0, sel))
                        {
                            itemslist.Add(item);
                        }
                    }
                    while (dr.Read())
                    {
                        using (BELItemCombo item = new BELItemCombo())
                        {
                            item.ID = dr.GetInt32(0);
                            item.value = dr.GetValue(1).ToString();
                            itemslist.Add(item);
                        }
                    }
                    dbcli.CloseConnection();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return itemslist;
        }
        /// <summary>
        /// Same combo loader for SQLite running raw SQL text, with the same column rules and
        /// optional leading placeholder.
        /// </summary>
        public List<BELItemCombo> GetValuesForComboSQLite(string _dbpath, string sqlStr, bool El_0 = true, string sel = "- SELECT -")
        {
            List<BELItemCombo> itemslist = new List<BELItemCombo>();
            try
            {
                using (DALSQLite dbLite = new DALSQLite(_dbpath))
                {
                    dbLite.OpenConnection();
                    SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbLite.cn);
                    cmd.CommandType = CommandType.Text;
                    using SQLiteDataReader dr = cmd.ExecuteReader();
                    if (El_0)
                    {
                        using (BELItemCombo item = new BELItemCombo(0, sel))
                        {
                            itemslist.Add(item);
                        }
                    }
                    while (dr.Read())
                    {
                        using (BELItemCombo item = new BELItemCombo())
                        {
                            item.ID = dr.GetInt32(0);
                            item.value = dr.GetValue(1).ToString();
                            itemslist.Add(item);
                        }
                    }
                    dbLite.CloseConnection();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return itemslist;
        }

        /// <summary>
        /// DataTable.Load reads the schema and every row, consuming the reader before the
        /// connection is closed.
        /// </summary>
        public DataTable GetTbl_From_StringSQLite(string _dbpath, string strSQL)
        {
            try
            {
                using (DALSQLite dbLite = new DALSQLite(_dbpath))
                {
                    dbLite.OpenConnection();
                    using (SQLiteCommand cmd = new SQLiteCommand(strSQL, dbLite.cn))
                    {
                        cmd.CommandType = CommandType.Text;
                        using SQLiteDataReader dr = cmd.ExecuteReader();
                        using (DataTable dt = new DataTable())
                        {
                            dt.Load(dr);
                            dbLite.CloseConnection();
                            return dt;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Copies the blob in column 0 of the current row in 2 KB chunks, advancing fieldOffset
        /// until GetBytes returns 0. A 5000-byte blob takes reads of 2048, 2048 and 904 bytes, and
        /// then a call returning 0 ends the loop.
        /// </summary>
        static byte[] GetBytes(SQLiteDataReader reader)
        {
            const int CHUNK_SIZE = 2 * 1024;
            byte[] buffer = new byte[CHUNK_SIZE];
            long bytesRead;
            long fieldOffset = 0;
            using (MemoryStream stream = new MemoryStream())
            {
                while ((bytesRead = reader.GetBytes(0, fieldOffset, buffer, 0, buffer.Length)) > 0)
                {
                    stream.Write(buffer, 0, (int)bytesRead);
                    fieldOffset += bytesRead;
                }
                return stream.ToArray();
            }
        }
        #region IDisposable members
        private bool disposed = false;
        // Questa procedura esegue il dispose di una classe specifica

        ~DALUtility()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The class owns no connection or other resource, so disposing only records that it
        /// happened.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                disposed = true;
            }
        }

        #endregion
        /// <summary>
        /// Tells GetScalarFromDbSQLite which default to return for a missing row; only Numero and
        /// Bool have one.
        /// </summary>
        public enum eTipoParam
        {
            Numero,
            Stringa,
            Data,
            Bool
        }
        /// <summary>
        /// Name/value pair added as a stored procedure parameter, with the value always sent as a
        /// string.
        /// </summary>
        public struct sUtilityParams
        {
            public string name;
            public string value;
        }
    }
}
