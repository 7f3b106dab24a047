/*
 * Exports a session's stored spectrum levels to a CSV file, reads and writes key/value settings in
 * tblSysConfigurazioni, and builds the best-server report that ranks LACs across a session's
 * measurement points. Every query is built as text with its values embedded and is run through
 * DALUtility, against either the selected project database (GlobalVar.DBlist at
 * GlobalVar._idxDBlist) or the settings database at GlobalVar.path_dBsettings. The configuration
 * getters and setters share the SqlText quoting helper, and each sets IDOggetti to 1 before
 * building its SQL. The report method fills the form's LISTlac alongside the DataTable it returns,
 * one entry per table row in the same order, and then sets each entry's colour string from that
 * row's values.
 */
using MainSolution;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DataAccessLayer;

using LorneVanDllInterface;

// ============================================================================

namespace DralaDex
{
	/// <summary>
	/// Summary description for fMain.
	/// </summary>
	public partial class fMain : System.Windows.Forms.Form
	{
		#region SPECIAL

		/// <summary>
		/// Collects one spectrum line per 15-degree angle bucket from the session's non-eliminated
		/// events. It checks that every event with levels shares one centre frequency and one span,
		/// then writes a header of frequencies plus the bucket lines to a CSV file the user picks.
		/// Problems are reported in a message box, and any exception is shown as its message
		/// instead of being propagated.
		/// </summary>
		public void QryPointSpectrumSession(long idSessione)
		{
			try
			{
				
				using (DALUtility dalut = new DALUtility())
				{
					string _sql = "SELECT tblEventi.idEvento, tblEventi.angle, tblEventi.Setup, tblEventi.Span,tblEventi.CenterFrequency,tblEventi.SpectrumPointLev FROM tblEventi, tblSessioni WHERE tblEventi.idSessione = tblSessioni.idSessione AND tblEventi.idSessione = " + idSessione.ToString() + " AND tblEventi.eliminated = 0 ORDER by tblEventi.idEvento DESC";

					DataTable dt = dalut.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _sql);
					// Slot 0 receives the header and slots 1 to 29 receive angle buckets; for
					// example, angle 345 lands in slot 24.
					string[] dataLine = new string[30];
					int varX = 0;
					int _centerFreq = -1;
					int _span = -1;
					bool _error = false;
					bool _values = false;
					string _valstr = "";

					if (dt.Rows.Count > 0)
					{
						foreach (DataRow row in dt.Rows)
						{                    
							int angle = Convert.ToInt32(row["angle"]);
							string _lev = row["SpectrumPointLev"].ToString();

							// Rows with an empty level string are skipped entirely and take no
							// part in the uniformity check.
							if (_lev.Length > 0)
							{
								_values = true;
								// After the loop _valstr holds the last row that had levels.
								// Because rows arrive by descending idEvento, that is the row with
								// the lowest idEvento, and its level string supplies the point
								// count for the header.
								_valstr = angle.ToString() + ";" + _lev;

								// check uniformity
								if (_centerFreq < 0)                         
									_centerFreq = Convert.ToInt32(row["CenterFrequency"]); 
								else
								{
									// A value of -1 means nothing has been seen yet. The first row
									// with levels sets the reference, and any later mismatch stops
									// the scan with _error set, so no file is written.
									int newVal = Convert.ToInt32(row["CenterFrequency"]);

									if (_centerFreq != newVal )
									{
										_error = true;
										break; // exit loop
									}
								}

								if (_span < 0)                                     
									_span = Convert.ToInt32(row["Span"]); 
								else
								{
									int newVal = Convert.ToInt32(row["Span"]);

									if (_span != newVal )
									{
										_error = true;
										break; // exit loop
									}
								}

								// Angles are grouped into 15-degree buckets, with slot 1 for
								// anything below 15: angle 0 or 14 goes to slot 1, 15 to slot 2
								// and 90 to slot 7, and negative angles also go to slot 1.
								if (angle < 0)
									varX = 1;
								else
									varX = (angle / 15) + 1;

								// Only the first row per bucket is kept, which, given the
								// descending order, is the row with the highest idEvento for that
								// angle.
								if (dataLine[varX] == null)
								{
									dataLine[varX] = _valstr; 
								}
							}
						}                      
					

						if (_error)
						{
							MessageBox.Show(Traduci("Not uniform test: different configurations found. Export file not enabled", "msg_0203") + "!", Traduci("Warning", "msg_0111"), MessageBoxButtons.OK, MessageBoxIcon.Warning);							
						}
						else if (!_values)
						{
							MessageBox.Show(Traduci("No Data found", "msg_0204") + "!", Traduci("Warning", "msg_0111"), MessageBoxButtons.OK, MessageBoxIcon.Warning);							
						}
						else
						{
							// The first ';'-separated token of the level string is read as the
							// number of points. Example: span 1000, point count 4 and centre 5000
							// give step 250 and the header 'Angle;Point;4500;4750;5000;5250;'.
							string[] sllev = _valstr.Split(';');
							// calculate frequency values
							int nsteps = Convert.ToInt32(sllev[1]);
							double step = _span / nsteps;
							double freq = _centerFreq - (_span / 2);							
							string headLine = "Angle;Point;";

							for (int i=0; i<nsteps; i++)
							{
								headLine += freq.ToString("0") + ";";
								freq += step;
							}

							dataLine[0] = headLine;							


							// file output

							string _sampleFld = _pDocuments + _pDocumentsSubFld + "\\Save";

							if (!Directory.Exists(_sampleFld))
								Directory.CreateDirectory(_sampleFld); 
							

							SaveFileDialog saveFileDialog = new SaveFileDialog();
							
							saveFileDialog.Filter = "csv files (*.scv)|*.csv";
							saveFileDialog.FilterIndex = 2;
							saveFileDialog.RestoreDirectory = true;
							saveFileDialog.InitialDirectory = _sampleFld;
							
							if (saveFileDialog.ShowDialog() == DialogResult.OK)
							{																
								using (StreamWriter file = new StreamWriter(saveFileDialog.FileName))
								{
									// Unfilled slots are null and come out as empty lines, so the
									// file keeps one line per bucket position whether or not that
									// angle was measured.
									for (int i=0; i<dataLine.Count();i++)
									{
										file.WriteLine(dataLine[i]);
									}
								}
							}					
						}						
					}
					else
					{
						MessageBox.Show(Traduci("No Data found", "msg_0204") + "!", Traduci("Warning", "msg_0111"), MessageBoxButtons.OK, MessageBoxIcon.Warning);						
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		#endregion

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal; null becomes an
		/// empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Reads one Valore from the project database's configuration table. IDOggetti is
		/// overwritten with 1, so the query filters on IDOggetti = 1 and adds the Utente filter
		/// only when Utente is non-empty. When the DAL returns null, _def is returned; otherwise
		/// the DAL's result is returned unchanged.
		/// </summary>
		public static object GetSQLConfigurazioni(string TipoOggetto = "", string Proprieta = "", long IDOggetti = 0, string Utente = "", GlobalVar.eParamType TipoParam = GlobalVar.eParamType.STRING, string _def = "")
		{
			object retVal = "";
			IDOggetti = 1;

			string _strSQL;
			try
			{
				if (IDOggetti != 0 && Utente != "")
				{
					_strSQL = "SELECT Valore FROM tblSysConfigurazioni WHERE TipoOggetto = '" + SqlText(TipoOggetto) + "' AND Proprieta = '" + SqlText(Proprieta) + "' AND IDOggetti=" + IDOggetti.ToString() + " AND Utente= '" + SqlText(Utente) + "'";
				}
				else if (IDOggetti != 0 && Utente == "")
				{
					_strSQL = "SELECT Valore FROM tblSysConfigurazioni WHERE TipoOggetto = '" + SqlText(TipoOggetto) + "' AND Proprieta = '" + SqlText(Proprieta) + "' AND IDOggetti=" + IDOggetti.ToString();
				}
				else if (IDOggetti != 0 && Utente == "")
				{
					_strSQL = "SELECT Valore FROM tblSysConfigurazioni WHERE TipoOggetto = '" + SqlText(TipoOggetto) + "' AND Proprieta = '" + SqlText(Proprieta) + "' AND Utente= '" + SqlText(Utente) + "'";
				}
				else
				{
					_strSQL = "SELECT Valore FROM tblSysConfigurazioni WHERE TipoOggetto = '" + SqlText(TipoOggetto) + "' AND Proprieta = '" + SqlText(Proprieta) + "'";
				}
			}
			catch (Exception)
			{
				throw;
			}

			using (DALUtility dalut = new DALUtility())
			{
				retVal = dalut.GetScalarFromDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _strSQL, DALUtility.eTipoParam.Stringa);
			}

			if (retVal == null)
			{
				retVal = _def;
			}

			return retVal;
		}

		/// <summary>
		/// Performs the same lookup as GetSQLConfigurazioni, but against the settings database at
		/// GlobalVar.path_dBsettings, so it does not read GlobalVar._idxDBlist.
		/// </summary>
		public static object GetSQLConfigurazioniSettings(string TipoOggetto = "", string Proprieta = "", long IDOggetti = 0, string Utente = "", GlobalVar.eParamType TipoParam = GlobalVar.eParamType.STRING, string _def = "")
		{
			object retVal = "";
			IDOggetti = 1;

			string _strSQL;
			try
			{
				if (IDOggetti != 0 && Utente != "")
				{
					_strSQL = "SELECT Valore FROM tblSysConfigurazioni WHERE TipoOggetto = '" + SqlText(TipoOggetto) + "' AND Proprieta = '" + SqlText(Proprieta) + "' AND IDOggetti=" + IDOggetti.ToString() + " AND Utente= '" + SqlText(Utente) + "'";
				}
				else if (IDOggetti != 0 && Utente == "")
				{
					_strSQL = "SELECT Valore FROM tblSysConfigurazioni WHERE TipoOggetto = '" + SqlText(TipoOggetto) + "' AND Proprieta = '" + SqlText(Proprieta) + "' AND IDOggetti=" + IDOggetti.ToString();
				}
				else if (IDOggetti != 0 && Utente == "")
				{
					_strSQL = "SELECT Valore FROM tblSysConfigurazioni WHERE TipoOggetto = '" + SqlText(TipoOggetto) + "' AND Proprieta = '" + SqlText(Proprieta) + "' AND Utente= '" + SqlText(Utente) + "'";
				}
				else
				{
					_strSQL = "SELECT Valore FROM tblSysConfigurazioni WHERE TipoOggetto = '" + SqlText(TipoOggetto) + "' AND Proprieta = '" + SqlText(Proprieta) + "'";
				}
			}
			catch (Exception)
			{
				throw;
			}

			using (DALUtility dalut = new DALUtility())
			{
				retVal = dalut.GetScalarFromDbSQLite(GlobalVar.path_dBsettings, _strSQL, DALUtility.eTipoParam.Stringa);
			}

			if (retVal == null)
			{
				retVal = _def;
			}

			
			return retVal;
		}


		/// <summary>
		/// Inserts or updates one Valore in the project database, keyed by TipoOggetto, Proprieta
		/// and IDOggetti (set to 1). It does nothing while no project database is selected, and an
		/// empty valore is replaced by init before writing.
		/// </summary>
		public static void SetSQLConfigurazioni(string TipoOggetto, string Proprieta, string valore, long IDOggetti = 0, string Utente = "", GlobalVar.eParamType TipoParam = GlobalVar.eParamType.STRING, string init = "")
		{
			string _strSQL = "";
			int conto = 0;

			if (GlobalVar._idxDBlist < 0)
				return;

			if (valore == "")
			{
				valore = init;
			}

			IDOggetti = 1;

			try
			{
				// The row count decides between INSERT and UPDATE; when a key is present more than
				// once, the UPDATE rewrites every matching row.
				_strSQL = "SELECT COUNT(*) FROM tblSysConfigurazioni WHERE TipoOggetto='" + SqlText(TipoOggetto) + "'";
				_strSQL += " AND Proprieta='" + SqlText(Proprieta) + "' AND IDOggetti=" + IDOggetti.ToString();

				using (DALUtility dalut = new DALUtility())
				{
					_strSQL = dalut.GetScalarFromDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _strSQL, DALUtility.eTipoParam.Numero).ToString();

					conto = Convert.ToInt32(_strSQL);

					if (conto == 0)
					{
						_strSQL = "INSERT INTO tblSysConfigurazioni(TipoOggetto,IDOggetti,Proprieta,Valore) ";
						_strSQL += " VALUES('" + SqlText(TipoOggetto) + "'," + IDOggetti.ToString() + ",'";
						_strSQL += SqlText(Proprieta) + "','" + SqlText(valore) + "')";
					}
					else
					{
						_strSQL = "UPDATE tblSysConfigurazioni SET Valore='" + SqlText(valore) + "'";
						_strSQL += " WHERE TipoOggetto='" + SqlText(TipoOggetto) + "' AND ";
						_strSQL += "IDOggetti=" + IDOggetti.ToString() + " AND ";
						_strSQL += "Proprieta='" + SqlText(Proprieta) + "'";
					}

					dalut.SaveDataToDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _strSQL);
				}

			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Settings-database counterpart of SetSQLConfigurazioni. The early return still tests the
		/// project database index, so nothing is written to the settings database while no project
		/// database is selected.
		/// </summary>
		public static void SetSQLConfigurazioniSettings(string TipoOggetto, string Proprieta, string valore, long IDOggetti = 0, string Utente = "", GlobalVar.eParamType TipoParam = GlobalVar.eParamType.STRING, string init = "")
		{
			string _strSQL = "";
			int conto = 0;
			

			if (GlobalVar._idxDBlist < 0)
				return;

			if (valore == "")
			{
				valore = init;
			}

			IDOggetti = 1;

			try
			{
				_strSQL = "SELECT COUNT(*) FROM tblSysConfigurazioni WHERE TipoOggetto='" + SqlText(TipoOggetto) + "'";
				_strSQL += " AND Proprieta='" + SqlText(Proprieta) + "' AND IDOggetti=" + IDOggetti.ToString();

				using (DALUtility dalut = new DALUtility())
				{
					_strSQL = dalut.GetScalarFromDbSQLite(GlobalVar.path_dBsettings, _strSQL, DALUtility.eTipoParam.Numero).ToString();

					conto = Convert.ToInt32(_strSQL);

					if (conto == 0)
					{
						_strSQL = "INSERT INTO tblSysConfigurazioni(TipoOggetto,IDOggetti,Proprieta,Valore) ";
						_strSQL += " VALUES('" + SqlText(TipoOggetto) + "'," + IDOggetti.ToString() + ",'";
						_strSQL += SqlText(Proprieta) + "','" + SqlText(valore) + "')";
					}
					else
					{
						_strSQL = "UPDATE tblSysConfigurazioni SET Valore='" + SqlText(valore) + "'";
						_strSQL += " WHERE TipoOggetto='" + SqlText(TipoOggetto) + "' AND ";
						_strSQL += "IDOggetti=" + IDOggetti.ToString() + " AND ";
						_strSQL += "Proprieta='" + SqlText(Proprieta) + "'";
					}

					dalut.SaveDataToDbSQLite(GlobalVar.path_dBsettings, _strSQL);
				}

			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Builds the best-server table for the loaded session: one row per located event, one
		/// column per LAC ranked best first, plus ID and GPS columns. infosetup and infocounter are
		/// replaced by arrays sized to the event count and filled per event. Returns null when no
		/// session is loaded; on an exception the error is logged and whatever dt holds at that
		/// point, null or partly built, is returned.
		/// </summary>
		public DataTable GenerateIHBestServerMCCHReport(ref string[] infosetup, ref int[] infocounter)
		{
			DataTable dt = null;
			try
			{
                // _XCol is the fixed column width that the strings stored in LISTlac are padded
                // to.
                int _XCol = 10;
				// select session 
				if (GlobalVar.IDloadSessione <= 0)
					return null;

				// LISTlac is replaced on every call and refilled in table-row order.
				LISTlac = new List<clsIHCLAC>();
				string infolaclist = "";

				using (DALUtility dalut = new DALUtility())
				{
					string _sql = " Select DISTINCT tblMisurazioni.lac FROM tblMisurazioni, tblSessioni, tblEventi ";
					_sql += "WHERE tblEventi.idSessione = tblSessioni.idSessione AND tblMisurazioni.idEvento = tblEventi.idEvento AND tblMisurazioni.lac > 0 AND ";
					_sql += "tblMisurazioni.frequency=tblMisurazioni.dlFreq AND tblEventi.idSessione = " + GlobalVar.IDloadSessione.ToString() + " AND tblEventi.eliminated = 0 ORDER by tblMisurazioni.idEvento DESC";
						

					// Only readings with lac > 0 whose frequency equals dlFreq define the LAC
					// columns.
					DataTable dtx0 = dalut.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _sql);
					List<int> LACList = new List<int>();
					for (int i = 0; i < dtx0.Rows.Count; i++)
						LACList.Add(Convert.ToInt32(dtx0.Rows[i]["lac"]));

			
					_sql = " Select DISTINCT tblMisurazioni.idEvento,tblEventi.latitudineDEG,tblEventi.latitudineMIN, tblEventi.latitudine, tblEventi.latitudineDIR,tblEventi.longitudineDEG,tblEventi.longitudineMIN,tblEventi.longitudine,tblEventi.longitudineDIR  FROM tblMisurazioni, tblSessioni, tblEventi ";
					_sql += "WHERE tblEventi.idSessione = tblSessioni.idSessione AND tblMisurazioni.idEvento = tblEventi.idEvento ";
					_sql += " AND tblEventi.idSessione = " + GlobalVar.IDloadSessione.ToString() + " AND tblEventi.PointLoc_X>0 AND tblEventi.PointLoc_Y>0 ";
					_sql += " AND tblEventi.eliminated = 0 ORDER by tblMisurazioni.idEvento DESC";
					// Only events with positive PointLoc_X and PointLoc_Y become rows; readings
					// from other events are dropped later because their index lookup returns -1.
					DataTable dtx1 = dalut.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _sql);


					List<int> idEventList = new List<int>();
					List<string> Coordlist = new List<string>();
					string strdummy = "";

					for (int i = 0; i < dtx1.Rows.Count; i++)
					{
						idEventList.Add(Convert.ToInt32(dtx1.Rows[i]["idEvento"]));

						int dlat = Convert.ToInt32(dtx1.Rows[i]["latitudineDEG"]);
						int mlat = Convert.ToInt32(dtx1.Rows[i]["latitudineMIN"]);
						double slat = Convert.ToDouble(dtx1.Rows[i]["latitudine"]);
						string latDIR = dtx1.Rows[i]["latitudineDIR"].ToString();

						int dlon = Convert.ToInt32(dtx1.Rows[i]["longitudineDEG"]);
						int mlon = Convert.ToInt32(dtx1.Rows[i]["longitudineMIN"]);
						double slon = Convert.ToDouble(dtx1.Rows[i]["longitudine"]);
						string lonDIR = dtx1.Rows[i]["longitudineDIR"].ToString();


						// Coordinates are formatted as degrees, minutes and seconds only when both
						// degree parts are positive; otherwise the GPS text is empty.
						if (dlat > 0 && dlon > 0)
							strdummy = latDIR + " " + dlat.ToString() + "°" + mlat.ToString() + "'" + (slat.ToString("00.00")) + "'' " + lonDIR + " " + dlon.ToString() + "°" + mlon.ToString() + "'" + slon.ToString("00.00") + "''";
						else
							strdummy = "";

						Coordlist.Add(strdummy);

					}

					// load data												
					double[][] matPWR = new double[idEventList.Count][];
					for (int k = 0; k < idEventList.Count; k++)
						matPWR[k] = new double[LACList.Count];

					double pwr = 0;

					_sql = "SELECT tblMisurazioni.cp, tblMisurazioni.lac, tblMisurazioni.idEvento FROM tblMisurazioni, tblEventi, tblSessioni " +
						   "WHERE tblMisurazioni.lac IN( Select DISTINCT tblMisurazioni.lac FROM tblMisurazioni, tblSessioni, tblEventi WHERE tblEventi.idSessione = tblSessioni.idSessione AND tblMisurazioni.idEvento = tblEventi.idEvento AND tblMisurazioni.lac> 0 AND ";
					_sql += "tblEventi.idSessione = " + GlobalVar.IDloadSessione.ToString() + " ) AND tblEventi.idSessione = tblSessioni.idSessione AND tblMisurazioni.idEvento = tblEventi.idEvento AND tblEventi.idSessione = " + GlobalVar.IDloadSessione.ToString() + " AND tblEventi.eliminated = 0 ORDER by tblMisurazioni.idEvento DESC";
					DataTable dtx0b = dalut.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _sql);

					// This first pass keeps the highest cp for each event and LAC. A cell value of
					// 0 means empty, so the first reading always fills the cell.
					foreach (DataRow row in dtx0b.Rows)
					{
						pwr = Convert.ToDouble(row["cp"]);
						int lac = Convert.ToInt32(row["lac"]);
						int evt = Convert.ToInt32(row["idEvento"]);

						int idxLAC = LACList.FindIndex(a => a == lac);
						int idxEvent = idEventList.FindIndex(a => a == evt);


						if (idxLAC >= 0 && idxEvent >= 0)
						{
							if (matPWR[idxEvent][idxLAC] == 0)
								matPWR[idxEvent][idxLAC] = pwr;
							else if (pwr > matPWR[idxEvent][idxLAC])
							{
								matPWR[idxEvent][idxLAC] = pwr;
							}
						}

					}
					// sorting descending
					int[] _LACsortedIdx = new int[LACList.Count];
					double[] _meanPWR = new double[LACList.Count];


					// Mode 0 ranks LACs by the mean of their non-empty cells; any other mode ranks
					// them by how many events reach GlobalVar.IHCcoveragedB. Example: cells -70,
					// -80 and empty give a mean of -75 in mode 0, and a count of 1 in the other
					// mode with a threshold of -75.
					if (GlobalVar.IHCbestServerMode == 0) // avg
					{


						int numPWR = 0;
						for (int lac = 0; lac < LACList.Count; lac++)
						{
							_meanPWR[lac] = 0;
							_LACsortedIdx[lac] = LACList[lac];
							numPWR = 0;
							for (int evt = 0; evt < idEventList.Count; evt++)
							{
								if (matPWR[evt][lac] != 0)
								{
									_meanPWR[lac] += matPWR[evt][lac];
									numPWR++;
								}
							}
							_meanPWR[lac] = _meanPWR[lac] / numPWR;
						}
						double dummydble;
						int dummyint;

						// Exchange sort in descending order that moves each LAC number together
						// with its score, so _LACsortedIdx ends as LAC numbers best first. Equal
						// scores are never swapped because the test is strict.
						for (int i = 0; i < _meanPWR.Length - 1; i++)
						{
							for (int j = (i + 1); j < _meanPWR.Length; j++)
							{
								if (_meanPWR[i] < _meanPWR[j])
								{
									dummydble = _meanPWR[i];
									_meanPWR[i] = _meanPWR[j];
									_meanPWR[j] = dummydble;

									dummyint = _LACsortedIdx[i];
									_LACsortedIdx[i] = _LACsortedIdx[j];
									_LACsortedIdx[j] = dummyint;
								}
							}
						}

					}
					else // max coverage points
					{
						int numPWR = 0;
						for (int lac = 0; lac < LACList.Count; lac++)
						{
							_meanPWR[lac] = 0;
							_LACsortedIdx[lac] = LACList[lac];
							numPWR = 0;
							for (int evt = 0; evt < idEventList.Count; evt++)
							{
								if (matPWR[evt][lac] >= GlobalVar.IHCcoveragedB && matPWR[evt][lac] != 0)
								{
									numPWR++;
								}
							}
							_meanPWR[lac] = numPWR;
						}
						double dummydble;
						int dummyint;

						for (int i = 0; i < _meanPWR.Length - 1; i++)
						{
							for (int j = (i + 1); j < _meanPWR.Length; j++)
							{
								if (_meanPWR[i] < _meanPWR[j])
								{
									dummydble = _meanPWR[i];
									_meanPWR[i] = _meanPWR[j];
									_meanPWR[j] = dummydble;

									dummyint = _LACsortedIdx[i];
									_LACsortedIdx[i] = _LACsortedIdx[j];
									_LACsortedIdx[j] = dummyint;
								}
							}
						}
					}




					// info antenna list
					List<GlobalVar.InfoAntenna> _infoant = SearchInfoAntenna();

					// build datatable
					dt = new DataTable();
					dt.Clear();

					// The column layout is ID, one column per LAC in ranked order, then GPS; the
					// row arrays built below follow the same positions.
					dt.Columns.Add("ID");

					for (int i=0; i<_LACsortedIdx.Length; i++)
						dt.Columns.Add("LAC " + _LACsortedIdx[i].ToString() + " (dBm)");				

					dt.Columns.Add("GPS");

					// colors and info hidden

					infosetup = new string[idEventList.Count];
					infocounter = new int[idEventList.Count];				

					String _cl = "255,255,255;";
					string _clRow = "";
					string _antInfo = "";

					// load data
					matPWR = new double[idEventList.Count][];
					// The second pass rebuilds the matrix with columns in ranked order, found
					// through Array.IndexOf on _LACsortedIdx, and stores the setup text whenever a
					// cell takes a new maximum.
					for (int k = 0; k < idEventList.Count; k++)
						matPWR[k] = new double[LACList.Count];				

					_sql = "SELECT tblMisurazioni.cp, tblMisurazioni.lac, tblMisurazioni.idEvento, tblEventi.Setup, tblEventi.counter, tblEventi.idAntenna, tblEventi.CenterFrequency,tblEventi.Span, tblEventi.idCPBandwidth,tblEventi.latitudineDEG, tblEventi.latitudineMIN, tblEventi.latitudine,tblEventi.latitudineDIR, tblEventi.longitudineDEG, tblEventi.longitudineMIN, tblEventi.longitudine, tblEventi.longitudineDIR   FROM tblMisurazioni, tblEventi, tblSessioni ";
					_sql += "WHERE tblMisurazioni.lac IN( Select DISTINCT tblMisurazioni.lac FROM tblMisurazioni, tblSessioni, tblEventi WHERE tblEventi.idSessione = tblSessioni.idSessione AND tblMisurazioni.idEvento = tblEventi.idEvento AND tblMisurazioni.lac> 0 AND ";
					_sql += "tblEventi.idSessione = " + GlobalVar.IDloadSessione.ToString() + " ) AND tblEventi.idSessione = tblSessioni.idSessione AND tblMisurazioni.idEvento = tblEventi.idEvento AND tblEventi.idSessione = " + GlobalVar.IDloadSessione.ToString() + "  AND tblEventi.eliminated = 0 ORDER by tblMisurazioni.idEvento DESC";
					DataTable dtx = dalut.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _sql);

					foreach (DataRow row in dtx.Rows)
					{
						pwr = Convert.ToDouble(row["cp"]);
						int lac = Convert.ToInt32(row["lac"]);
						int evt = Convert.ToInt32(row["idEvento"]);

						int idxLAC = Array.IndexOf(_LACsortedIdx, lac);
						int idxEvent = idEventList.FindIndex(a => a == evt);
						long _idAnt = Convert.ToInt64(row["idAntenna"]);
						int idxInfoAnt = _infoant.FindIndex(x => x.id == _idAnt);


						if (idxInfoAnt >= 0)
							_antInfo = _infoant[idxInfoAnt].type + ":" + _infoant[idxInfoAnt].dsc;
						else
							_antInfo = "";



						int _bwType = Convert.ToInt32(row["idCPBandwidth"]);
						int _cf = Convert.ToInt32(row["CenterFrequency"]);
						int _span = Convert.ToInt32(row["Span"]);

						// infocounter takes the counter of the last row seen for the event,
						// whatever its LAC.
						if (idxEvent >= 0)
							infocounter[idxEvent] = Convert.ToInt32(row["counter"]);

						if (idxLAC >= 0 && idxEvent >= 0)
						{
							if (matPWR[idxEvent][idxLAC] == 0)
							{
								matPWR[idxEvent][idxLAC] = pwr;
								// GlobalVar.FilterBwPresetStr is indexed directly by
								// idCPBandwidth, so the stored id must be a valid index into it.
								infosetup[idxEvent] = "CF:" + _cf.ToString() + "Hz" + "\nSpan:" + _span.ToString() + "Hz" + "\nBW:" + GlobalVar.FilterBwPresetStr[_bwType] + "\n" + DecodeSetupEvent(row["Setup"].ToString()) + "GPS:" + Coordlist[idxEvent] + "\n" + _antInfo;
							}
							else if (pwr > matPWR[idxEvent][idxLAC])
							{
								matPWR[idxEvent][idxLAC] = pwr;
								infosetup[idxEvent] = "CF:" + _cf.ToString() + "Hz" + "\nSpan:" + _span.ToString() + "Hz" + "\nBW:" + GlobalVar.FilterBwPresetStr[_bwType] + "\n" + DecodeSetupEvent(row["Setup"].ToString()) + "GPS:" + Coordlist[idxEvent] + "\n" + _antInfo;

							}
						}

					}

					for (int evt = 0; evt < idEventList.Count; evt++)
					{
						string dummylog = "";

						// Empty cells are written as -120.0, so every LAC column holds a number.
						string[] EVTDATA = new string[_LACsortedIdx.Length + 2];

						EVTDATA[0] = idEventList[evt].ToString();

						EVTDATA[_LACsortedIdx.Length + 1] = Coordlist[evt];

						int lac = 0;
						for (lac = 0; lac < _LACsortedIdx.Length; lac++)
						{
							if (matPWR[evt][lac] != 0)
								EVTDATA[lac + 1] = matPWR[evt][lac].ToString();
							else
								EVTDATA[lac + 1] = "-120.0";

							if (evt == 0) // only filling header
								infolaclist += _LACsortedIdx[lac].ToString() + ";";

							dummylog += EVTDATA[lac + 1] + ";";
						}

						// When there are fewer LACs than _XCol, placeholders fill the stored
						// strings up to the expected width (the LAC list on the first row only).
						if (lac < _XCol) // empty columns
						{
							for (int i = lac; i < _XCol; i++)
							{
								if (evt == 0) infolaclist += "-120.0;";
								dummylog += " - ;";
							}
						}


						dt.Rows.Add(EVTDATA);

						// Entries are numbered from idEventList.Count down to 1, so with 3 events
						// the rows, in descending idEvento order, get 3, 2 and 1. Every entry
						// receives the LAC list built on the first row.
						LISTlac.Add(new clsIHCLAC(GlobalVar.IDloadProject, idEventList.Count - evt, infolaclist, dummylog, _cl, Coordlist[evt]));

					}

					// colore based on limit value
					int _varc = 0;
					int _colPos = 1;
					Color color = Color.White;

					// The rows of dt and the entries of LISTlac were created in the same order, so
					// the running _varc pairs each table row with its entry.
					foreach (DataRow rowt in dt.Rows)
					{
						// analizza le stringhe e isola il primo numero di pos

						_clRow = "";

						// Columns 1 to Length-2 skip the ID and GPS columns. Each numeric cell
						// maps to an 'R,G,B;' triple through GlobalVar.FindColorPoint, and
						// anything non-numeric gets white.
						for (_colPos = 1; _colPos < rowt.ItemArray.Length - 1; _colPos++)
						{
							if (rowt[_colPos] != null)
							{
								string _strncol = rowt[_colPos].ToString();
								string _intcol = "";

								if (GlobalVar.ExtractNumFromString(_strncol, out _intcol))
								{
									double _val = Convert.ToDouble(_intcol);
									color = GlobalVar.FindColorPoint(_val);

									_clRow += color.R.ToString() + "," +
										   color.G.ToString() + "," +
										   color.B.ToString() + ";";
								}
								else
									_clRow += _cl;
							}
						}

						// fill missing columns
						if (_colPos <= _XCol)
						{
							// After the loop _colPos equals the LAC count plus one, so with nine
							// or fewer LACs, ten white triples are appended after the real ones.
							for (int i = 0; i < _XCol; i++)
							{
								_clRow += _cl;
							}
						}

						if (_varc < LISTlac.Count)
							LISTlac[_varc].color = _clRow;

						_varc++;

					}
				}

			}
            catch (Exception ex)
			{
				// Errors are logged rather than thrown, so callers must handle a null or partial
				// table.
				string mess = "fMain (GenerateIHCexpertReport): " + ex.Message + "\n" + ex.StackTrace;
				Log(mess, "Main");
			}
			
					return dt;
		}
	}
}
