using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using DataAccessLayer;
using MainSolution;
using Xunit;

namespace DralaDex.Tests
{
    /// <summary>
    /// 002's own classes on a copy, in a temp folder, of the octadb.db that the build makes from
    /// 005_DralaDex/db/octadb.sql beside the tests.
    /// </summary>
    public class DataAccessLayerTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "dal-" + Guid.NewGuid().ToString("N"));
        readonly string db;
        readonly DALUtility dal = new DALUtility();

        public DataAccessLayerTests()
        {
            Directory.CreateDirectory(dir);
            db = Path.Combine(dir, "octadb_Test_01012019.db");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "octadb.db"), db);
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void ComboLoaderListsRowsAndTheSelectItemFirst()
        {
            var bw = dal.GetValuesForComboSQLite(db, "SELECT idCPBandwidth AS ID, dsc AS valore FROM tblCPBandwidths", false, "- SELECT -");
            var ant = dal.GetValuesForComboSQLite(db, "SELECT idAntenna AS ID, codAntenna FROM tblAntenne", true, "- SELECT -");
            Assert.True(bw.Count >= 7);
            Assert.Equal(0, bw[0].ID);
            Assert.Equal(2, ant.Count);
            Assert.Equal("- SELECT -", ant[0].value);
            Assert.Equal("Omni0dB", ant[1].value);
        }

        [Fact]
        public void RecordStatusFilterMatchesTheSchema()
        {
            // the language combo of the Setup tab and the tab list of an application (fMain.AppLoading.cs)
            var lang = dal.GetValuesForComboSQLite(db, "SELECT idTrad_Lingue, Lang FROM tblTrad_Lingue WHERE " + GlobalVar.fRecStatus(GlobalVar.eRecStatus.ACTIVE), false);
            DataTable prod = dal.GetTbl_From_StringSQLite(db, "Select * from viewAppXControlli WHERE Codice = 'IHC' AND " + GlobalVar.fRecStatus(GlobalVar.eRecStatus.STD_PROD_VIS) + " ORDER BY Sequenza ASC");
            DataTable test = dal.GetTbl_From_StringSQLite(db, "Select * from viewAppXControlli WHERE Codice = 'IHC' AND " + GlobalVar.fRecStatus(GlobalVar.eRecStatus.STD_TEST_VIS) + " ORDER BY Sequenza ASC");
            Assert.Contains(lang, i => i.ID == 3);
            Assert.Equal("Main", prod.Rows[0][1]);
            Assert.DoesNotContain(prod.Rows.Cast<DataRow>(), r => (string)r[1] == "Collaudo");
            Assert.Contains(test.Rows.Cast<DataRow>(), r => (string)r[1] == "Collaudo");
        }

        [Fact]
        public void ConfigurationIsWrittenAndReadBack()
        {
            Assert.Equal("1.25", dal.GetScalarFromDbSQLite(db, "SELECT valore FROM tblSysConfigurazioni WHERE Proprieta = 'VersioneDB'"));
            long id = dal.SaveDataToDbSQLite(db, "INSERT INTO tblSysConfigurazioni (TipoOggetto,IDOggetti,Proprieta,Valore) VALUES ('PRESET',1,'Index','2')");
            Assert.True(id > 0);
            Assert.Equal("2", dal.GetScalarFromDbSQLite(db, "SELECT Valore FROM tblSysConfigurazioni WHERE TipoOggetto='PRESET' AND Proprieta='Index' AND IDOggetti=1"));
            // a missing row: "0" for a number, "False" for a flag, null for text
            string none = "SELECT Valore FROM tblSysConfigurazioni WHERE Proprieta='none'";
            Assert.Equal("0", dal.GetScalarFromDbSQLite(db, none, DALUtility.eTipoParam.Numero));
            Assert.Equal("False", dal.GetScalarFromDbSQLite(db, none, DALUtility.eTipoParam.Bool));
            Assert.Null(dal.GetScalarFromDbSQLite(db, none));
        }

        [Fact]
        public void MapImageAndTableFillRoundTrip()
        {
            byte[] img = new byte[5000];
            new Random(1).NextBytes(img);
            long idMap = dal.SaveImageDataSQLite(db, "INSERT INTO tblMappe (mappa, dscMappa, pathImg) VALUES (@img,'plan.png', 'x');", img);
            DataTable t = dal.GetTbl_From_StringSQLite(db, "SELECT mappa, dscMappa FROM tblMappe WHERE IDMappe = " + idMap);
            Assert.Equal(img, (byte[])t.Rows[0][0]);

            GlobalVar.DSocta.Clear();
            dal.SetDataTable("viewIHC", db, "SELECT * FROM viewIHC");
            dal.SetDataTable("tblMappe", db, "SELECT dscMappa FROM tblMappe");
            Assert.Equal("plan.png", GlobalVar.DSocta.Tables["tblMappe"].Rows[0][0]);
        }

        [Fact]
        public void TransactionOfTheCallerIsUsedAndCanBeRolledBack()
        {
            using (var cn = new SQLiteConnection("Data Source =" + db))
            {
                cn.Open();
                using (var tran = cn.BeginTransaction())
                {
                    dal.GetScalarFromDbSQLite(db, "UPDATE tblSysConfigurazioni SET valore = '1.26' WHERE Proprieta = 'VersioneDB'", DALUtility.eTipoParam.Stringa, tran, cn);
                    Assert.Equal("1.26", dal.GetScalarFromDbSQLite(db, "SELECT valore FROM tblSysConfigurazioni WHERE Proprieta = 'VersioneDB'", DALUtility.eTipoParam.Stringa, tran, cn));
                    tran.Rollback();
                }
                Assert.Equal(ConnectionState.Open, cn.State);
            }
            Assert.Equal("1.25", dal.GetScalarFromDbSQLite(db, "SELECT valore FROM tblSysConfigurazioni WHERE Proprieta = 'VersioneDB'"));
        }

        [Fact]
        public void BadStatementsAndMissingFilesThrow()
        {
            Assert.Throws<SQLiteException>(() => dal.GetTbl_From_StringSQLite(db, "SELECT * FROM tblNothing"));
            Assert.Throws<SQLiteException>(() => dal.SaveDataToDbSQLite(db, "INSERT INTO tblSysConfigurazioni (TipoOggetto) VALUES"));
            // a missing file is created empty, so the query finds no table
            string missing = Path.Combine(dir, "none.db");
            Assert.Throws<SQLiteException>(() => dal.GetValuesForComboSQLite(missing, "SELECT idAntenna, codAntenna FROM tblAntenne"));
            Assert.True(File.Exists(missing));
        }

        [Fact]
        public void FailedReadLeavesTheDatabaseWritable()
        {
            // a combo read that fails on a row (no integer ID) must not keep the file locked
            Assert.ThrowsAny<InvalidCastException>(() => dal.GetValuesForComboSQLite(db, "SELECT NULL, codAntenna FROM tblAntenne"));
            Assert.True(dal.SaveDataToDbSQLite(db, "INSERT INTO tblSysConfigurazioni (TipoOggetto,IDOggetti,Proprieta,Valore) VALUES ('PRESET',1,'Index','2')") > 0);
        }
    }
}
