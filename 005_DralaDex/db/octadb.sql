-- =====================================================================
-- octadb.db  --  project database (one file per project) AND the template
--   <pathOCTADB>\Default\octadb.db that "New Project" copies.
-- Reconstructed from the C# code; names in [brackets] in comments are
-- NOT referenced by the code and were invented (PKs of link tables, the two
-- tables behind viewAppXControlli, RecStatus).
-- Needs SQLite >= 3.23 (code writes/compares the bare keywords True/False).
-- Declared types matter for System.Data.SQLite: INTEGER -> Int64,
-- INT -> Int32 (do NOT use INT: ctlMappa.cs:1204 unboxes (long)),
-- REAL -> Double, TEXT -> String, BLOB -> byte[], DATETIME -> DateTime,
-- BOOLEAN -> Boolean.
-- Foreign keys are documented only (code writes -1 "none" ids, and the
-- connection string "Data Source =<path>" leaves FK enforcement off).
-- =====================================================================
PRAGMA encoding = 'UTF-8';

-- ---------------------------------------------------------------------
-- Configuration key/value store (GetSQLConfigurazioni / SetSQLConfigurazioni)
-- ---------------------------------------------------------------------
CREATE TABLE tblSysConfigurazioni (
    idSysConfigurazioni INTEGER PRIMARY KEY AUTOINCREMENT,   -- [name invented]
    TipoOggetto         TEXT    NOT NULL,                    -- section: 'Sys','PRESET','Setup_Freq',...
    IDOggetti           INTEGER NOT NULL DEFAULT 1,          -- code FORCES 1 on every read/write
    Proprieta           TEXT    NOT NULL,                    -- key: 'VersioneDB','guidPrj',...
    Valore              TEXT    NOT NULL DEFAULT '',         -- MUST be TEXT: code casts (string)
    Utente              TEXT    NOT NULL DEFAULT ''          -- only in an unreachable WHERE branch
);
CREATE UNIQUE INDEX ux_SysConf ON tblSysConfigurazioni (TipoOggetto, IDOggetti, Proprieta);
CREATE INDEX ix_SysConf_Prop ON tblSysConfigurazioni (Proprieta);

-- ---------------------------------------------------------------------
-- Menu: one button per row (fMain.cs LoadAppButtonControl reads dr[1], dr[2]
-- by POSITION, so keep this column order).
-- ---------------------------------------------------------------------
CREATE TABLE tblSysApplicazioni (
    idSysApplicazione INTEGER PRIMARY KEY AUTOINCREMENT,     -- col 0
    Codice            TEXT    NOT NULL UNIQUE,               -- col 1: 'PRJ','IHC','FM','PM','SV' (button text/tag, Traduci key)
    Descrizione       TEXT    NOT NULL DEFAULT '',           -- col 2: long caption ('§' separates lines)
    Sequenza          INTEGER NOT NULL DEFAULT 0,            -- ORDER BY Sequenza
    RecStatus         INTEGER NOT NULL DEFAULT 7             -- [not read for this table]
);

-- Tabs: [tblSysControlli] + [tblSysAppXControlli] are invented backing tables
-- for viewAppXControlli (only the view is referenced, fMain.AppLoading.cs:402/406).
CREATE TABLE tblSysControlli (
    idSysControllo INTEGER PRIMARY KEY AUTOINCREMENT,
    Controllo      TEXT NOT NULL UNIQUE,   -- alias = TabPage Tag/Name, LoadUC switch: Project, Main, Grid, Setup,
                                           -- Tetra, Mappa, Collaudo, Report, Diagram, Analyze
    Descrizione    TEXT NOT NULL DEFAULT '' -- tab caption (Traduci(caption, alias))
);
CREATE TABLE tblSysAppXControlli (
    idSysAppXControllo INTEGER PRIMARY KEY AUTOINCREMENT,
    idSysApplicazione  INTEGER NOT NULL,   -- -> tblSysApplicazioni
    idSysControllo     INTEGER NOT NULL,   -- -> tblSysControlli
    Sequenza           INTEGER NOT NULL DEFAULT 0,
    RecStatus          INTEGER NOT NULL DEFAULT 7  -- bit flags tested by GlobalVar.fRecStatus(...)
);
-- Column ORDER matters: reader[1] = alias (Tag), reader[2] = caption.
CREATE VIEW viewAppXControlli AS
SELECT  ax.idSysAppXControllo AS idSysAppXControllo,   -- 0
        c.Controllo           AS Controllo,            -- 1
        c.Descrizione         AS Descrizione,          -- 2
        a.Codice              AS Codice,               -- WHERE Codice = @codice
        ax.Sequenza           AS Sequenza,             -- ORDER BY Sequenza
        ax.RecStatus          AS RecStatus,            -- fRecStatus(STD_PROD_VIS / STD_TEST_VIS)
        a.idSysApplicazione   AS idSysApplicazione,
        c.idSysControllo      AS idSysControllo
FROM tblSysAppXControlli ax
JOIN tblSysApplicazioni a ON a.idSysApplicazione = ax.idSysApplicazione
JOIN tblSysControlli    c ON c.idSysControllo    = ax.idSysControllo;

-- ---------------------------------------------------------------------
-- Translations (PreLoadData -> DataSet tables dtTrad_*; Traduci())
-- ---------------------------------------------------------------------
CREATE TABLE tblTrad_Lingue (
    idTrad_Lingue INTEGER PRIMARY KEY,     -- = GlobalVar.idLanguage (app setting "Language", default 3)
    Lang          TEXT    NOT NULL,        -- combo text (ctlSetup.cs:275)
    RecStatus     INTEGER NOT NULL DEFAULT 7  -- fRecStatus(ACTIVE)
);
CREATE TABLE tblTrad_Dizionario (
    idTrad_Dizionario INTEGER PRIMARY KEY AUTOINCREMENT,
    ctlRef            TEXT NOT NULL UNIQUE,    -- key passed as 2nd arg of Traduci ('msg_0077','PRJ',...)
    dsc               TEXT NOT NULL DEFAULT '' -- default text if no translation for the language
);
CREATE TABLE tblTrad_StringheTradotte (
    idTrad_StringheTradotte INTEGER PRIMARY KEY AUTOINCREMENT,  -- [name invented]
    idTrad_Dizionario       INTEGER NOT NULL,   -- -> tblTrad_Dizionario
    idTrad_Lingue           INTEGER NOT NULL,   -- -> tblTrad_Lingue
    dsc                     TEXT    NOT NULL DEFAULT ''
);
CREATE UNIQUE INDEX ux_TradStr ON tblTrad_StringheTradotte (idTrad_Dizionario, idTrad_Lingue);

-- ---------------------------------------------------------------------
-- Lookup: channel-power filter bandwidths. Row i must correspond to
-- GlobalVar.FilterBwPreset[i]/FilterBwPresetStr[i] (combo SelectedIndex =
-- BwFilterIdx, default 6, so >= 7 rows are required).
-- ---------------------------------------------------------------------
CREATE TABLE tblCPBandwidths (
    idCPBandwidth INTEGER PRIMARY KEY,     -- 0-based index (stored in tblEventi.idCPBandwidth)
    dsc           TEXT NOT NULL
);

-- ---------------------------------------------------------------------
-- Projects / sessions / maps
-- ---------------------------------------------------------------------
CREATE TABLE tblProgetti (
    idProgetti  INTEGER PRIMARY KEY AUTOINCREMENT,   -- Convert.ToInt16 -> must stay <= 32767
    dscProgetto TEXT NOT NULL DEFAULT '',
    luogo       TEXT NOT NULL DEFAULT '',
    azienda     TEXT NOT NULL DEFAULT '',
    utente      TEXT NOT NULL DEFAULT '',            -- operator name (NOT a login user)
    note        TEXT NOT NULL DEFAULT ''
);

CREATE TABLE tblSessioni (
    idSessione        INTEGER PRIMARY KEY AUTOINCREMENT,
    dscSessione       TEXT    NOT NULL DEFAULT '',
    level             TEXT    NOT NULL DEFAULT '',   -- written quoted, read with (string) cast
    idProgetti        INTEGER NOT NULL,              -- -> tblProgetti
    idSysApplicazione INTEGER NOT NULL,              -- -> tblSysApplicazioni (-1 if code not found)
    eliminated        INTEGER NOT NULL DEFAULT 0     -- soft delete; every list filters eliminated = 0
);
CREATE INDEX ix_Sessioni_PrjApp ON tblSessioni (idProgetti, idSysApplicazione);

CREATE TABLE tblMappe (
    IDMappe  INTEGER PRIMARY KEY AUTOINCREMENT,
    mappa    BLOB,                 -- image bytes (parameter @img); read as (byte[])
    dscMappa TEXT NOT NULL DEFAULT '',   -- original file name; read as (string)
    pathImg  TEXT NOT NULL DEFAULT ''    -- <default_ProjectsPath>\Temp
);

CREATE TABLE tblMappeXSessioni (
    idMappeXSessioni INTEGER PRIMARY KEY AUTOINCREMENT,  -- [name invented]
    idSessione       INTEGER NOT NULL,    -- -> tblSessioni
    idMappe          INTEGER NOT NULL     -- -> tblMappe ; MUST be INTEGER (unboxed as long)
);
CREATE INDEX ix_MappeXSess ON tblMappeXSessioni (idSessione);

-- ---------------------------------------------------------------------
-- Antennas (same DDL is used in dbSettings.db)
-- ---------------------------------------------------------------------
CREATE TABLE tblAntenne (
    idAntenna    INTEGER PRIMARY KEY AUTOINCREMENT,    -- Convert.ToInt16 in places
    guidAntenna  TEXT    NOT NULL DEFAULT '',          -- '' = not yet shared with dbSettings
    codAntenna   TEXT    NOT NULL DEFAULT '',          -- 'Omni0dB' = default antenna (GetDefaultAntenna)
    dscAntenna   TEXT    NOT NULL DEFAULT '',
    omni         INTEGER NOT NULL DEFAULT 0,           -- 1/0; code writes '1', 1, True
    idAntennaOld INTEGER,                              -- written only into dbSettings (AddAntennaToDBsettings)
    guidPrj      TEXT,                                 -- idem
    LastTime     DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP  -- compared by AllineamentoAntenne; never written by code
);
CREATE INDEX ix_Antenne_guid ON tblAntenne (guidAntenna);
CREATE TRIGGER trg_Antenne_LastTime AFTER UPDATE OF codAntenna, dscAntenna, omni ON tblAntenne
BEGIN
    UPDATE tblAntenne SET LastTime = CURRENT_TIMESTAMP WHERE idAntenna = NEW.idAntenna;
END;

CREATE TABLE tblPuntiAntenne (
    idPuntoAntenna  INTEGER PRIMARY KEY AUTOINCREMENT, -- [name invented]
    idAntenna       INTEGER NOT NULL DEFAULT 0,        -- -> tblAntenne (0 in some dbSettings rows)
    guidAntenna     TEXT    NOT NULL DEFAULT '',
    Frequency       INTEGER NOT NULL,                  -- Hz (Convert.ToInt32 somewhere -> < 2^31)
    Offset          REAL    NOT NULL DEFAULT 0,        -- dB
    refPuntiAntenna INTEGER NOT NULL DEFAULT 0,        -- point-set number (max+1 per new set)
    enable          INTEGER NOT NULL DEFAULT 1         -- code: enable=True / enable=False
);
CREATE INDEX ix_Punti_ant ON tblPuntiAntenne (idAntenna, enable);
CREATE INDEX ix_Punti_guid ON tblPuntiAntenne (guidAntenna);
CREATE INDEX ix_Punti_ref ON tblPuntiAntenne (refPuntiAntenna);

-- ---------------------------------------------------------------------
-- Measurements
-- ---------------------------------------------------------------------
CREATE TABLE tblEventi (
    idEvento           INTEGER PRIMARY KEY AUTOINCREMENT,
    idTipoEvento       INTEGER NOT NULL DEFAULT 1,     -- 1 Scan, 2 CP, 3 Scan+CP, 4/5/6 Sub1..Sub3
    counter            INTEGER NOT NULL DEFAULT 0,     -- position number, shown as "ID"
    idCPBandwidth      INTEGER NOT NULL DEFAULT 0,     -- -> tblCPBandwidths (index)
    idSessione         INTEGER NOT NULL,               -- -> tblSessioni
    idAntenna          INTEGER NOT NULL DEFAULT -1,    -- -> tblAntenne (-1 = none)
    guidAntenna        TEXT    NOT NULL DEFAULT '',
    refPuntiAntenna    INTEGER NOT NULL DEFAULT -1,
    Span               INTEGER NOT NULL DEFAULT 0,     -- Hz
    CenterFrequency    INTEGER NOT NULL DEFAULT 0,     -- Hz
    angle              INTEGER NOT NULL DEFAULT -1,    -- degrees, -1 omni
    posHAntenna        REAL    NOT NULL DEFAULT 0,
    PointLoc_X         INTEGER NOT NULL DEFAULT 0,     -- map pixel
    PointLoc_Y         INTEGER NOT NULL DEFAULT 0,
    PointDim           INTEGER NOT NULL DEFAULT 0,
    PointColor         TEXT    NOT NULL DEFAULT 'White', -- System.Drawing.Color.Name
    latitudineDEG      INTEGER NOT NULL DEFAULT 0,
    latitudineMIN      INTEGER NOT NULL DEFAULT 0,
    latitudine         REAL    NOT NULL DEFAULT 0,     -- seconds
    latitudineDIR      TEXT    NOT NULL DEFAULT '',
    longitudineDEG     INTEGER NOT NULL DEFAULT 0,
    longitudineMIN     INTEGER NOT NULL DEFAULT 0,
    longitudine        REAL    NOT NULL DEFAULT 0,
    longitudineDIR     TEXT    NOT NULL DEFAULT '',
    GPSquality         INTEGER NOT NULL DEFAULT 0,
    GPSstr             TEXT    NOT NULL DEFAULT '',
    Setup              TEXT    NOT NULL DEFAULT '',    -- DecodeSetupEvent()
    PathScreenshot     TEXT    NOT NULL DEFAULT '',    -- relative to Documents
    SpectrumPointLev   TEXT    NOT NULL DEFAULT '',    -- "n;lev;lev..." string
    LblPositionMap     TEXT    NOT NULL DEFAULT '',
    eliminated         INTEGER NOT NULL DEFAULT 0,     -- soft delete; CRITICAL default 0
    idAntennaNew       INTEGER,                        -- only InitGuidProject (never called)
    refPuntiAntennaNew INTEGER                         -- idem
);
CREATE INDEX ix_Eventi_Sess ON tblEventi (idSessione, eliminated);
CREATE INDEX ix_Eventi_Ant  ON tblEventi (idAntenna);

CREATE TABLE tblMisurazioni (
    idMisurazione INTEGER PRIMARY KEY AUTOINCREMENT,
    idEvento      INTEGER NOT NULL,                 -- -> tblEventi
    idPosizione   INTEGER NOT NULL DEFAULT 0,       -- GlobalVar.IDlastPosizione (no table)
    frequency     INTEGER NOT NULL DEFAULT 0,       -- Hz
    cp            REAL    NOT NULL DEFAULT 0,       -- channel power dBm
    dlFreq        INTEGER NOT NULL DEFAULT 0,
    ulFreq        INTEGER NOT NULL DEFAULT 0,
    mnc           INTEGER NOT NULL DEFAULT 0,
    mainch        INTEGER NOT NULL DEFAULT 0,
    mcc           INTEGER NOT NULL DEFAULT 0,
    lac           INTEGER NOT NULL DEFAULT 0,       -- 0 = not decoded; Convert.ToInt16
    FN            INTEGER NOT NULL DEFAULT 0,
    MN            INTEGER NOT NULL DEFAULT 0,
    BER           REAL    NOT NULL DEFAULT 0,       -- shown as VER/EVM
    N1  INTEGER NOT NULL DEFAULT 0, N2  INTEGER NOT NULL DEFAULT 0, N3  INTEGER NOT NULL DEFAULT 0, N4  INTEGER NOT NULL DEFAULT 0,
    N5  INTEGER NOT NULL DEFAULT 0, N6  INTEGER NOT NULL DEFAULT 0, N7  INTEGER NOT NULL DEFAULT 0, N8  INTEGER NOT NULL DEFAULT 0,
    N9  INTEGER NOT NULL DEFAULT 0, N10 INTEGER NOT NULL DEFAULT 0, N11 INTEGER NOT NULL DEFAULT 0, N12 INTEGER NOT NULL DEFAULT 0,
    N13 INTEGER NOT NULL DEFAULT 0, N14 INTEGER NOT NULL DEFAULT 0, N15 INTEGER NOT NULL DEFAULT 0, N16 INTEGER NOT NULL DEFAULT 0,
    N17 INTEGER NOT NULL DEFAULT 0, N18 INTEGER NOT NULL DEFAULT 0, N19 INTEGER NOT NULL DEFAULT 0, N20 INTEGER NOT NULL DEFAULT 0,
    N21 INTEGER NOT NULL DEFAULT 0, N22 INTEGER NOT NULL DEFAULT 0, N23 INTEGER NOT NULL DEFAULT 0, N24 INTEGER NOT NULL DEFAULT 0,
    N25 INTEGER NOT NULL DEFAULT 0, N26 INTEGER NOT NULL DEFAULT 0, N27 INTEGER NOT NULL DEFAULT 0, N28 INTEGER NOT NULL DEFAULT 0,
    N29 INTEGER NOT NULL DEFAULT 0, N30 INTEGER NOT NULL DEFAULT 0, N31 INTEGER NOT NULL DEFAULT 0, N32 INTEGER NOT NULL DEFAULT 0
);
CREATE INDEX ix_Mis_Evento ON tblMisurazioni (idEvento);
CREATE INDEX ix_Mis_Freq   ON tblMisurazioni (frequency);

CREATE TABLE tblMisurazioniSub (
    idMisurazioneSub INTEGER PRIMARY KEY AUTOINCREMENT, -- [name invented]
    idEventoSub      INTEGER NOT NULL,     -- -> tblEventi (the Sub1..3 event row)
    idEvento         INTEGER NOT NULL,     -- -> tblEventi (parent/main event)
    idPosizione      INTEGER NOT NULL DEFAULT 0,
    indexSub         INTEGER NOT NULL,     -- 1..3
    cpmax REAL NOT NULL DEFAULT 0, cpmin REAL NOT NULL DEFAULT 0, cpavg REAL NOT NULL DEFAULT 0,
    cpavg2 REAL NOT NULL DEFAULT 0, cpavg8 REAL NOT NULL DEFAULT 0, cpavg16 REAL NOT NULL DEFAULT 0,
    cpavg32 REAL NOT NULL DEFAULT 0,
    cpavgcounter INTEGER NOT NULL DEFAULT 0,
    meastime     REAL    NOT NULL DEFAULT 0
);
CREATE INDEX ix_MisSub ON tblMisurazioniSub (idEventoSub, indexSub);

-- ---------------------------------------------------------------------
-- Views (definitions reconstructed from how their columns are consumed)
-- ---------------------------------------------------------------------

-- One row per event (used for position numbering/renumbering).
CREATE VIEW viewCOUNTEVENTI AS
SELECT idEvento, idSessione, idTipoEvento, counter, eliminated
FROM tblEventi;

-- Column list shared by viewIHC / viewIHC_LAC / viewIHCEXP.  The first 44
-- columns are the visible grid (GPS is inserted at ordinal 44 by
-- fMain.AntennaQueries.cs:809, so >= 44 columns must precede it); exact C# names
-- matter: ID, Frequency, CP, VER, LAC, MainCH (compared case-sensitively).
CREATE VIEW viewIHC AS
SELECT e.counter AS ID, m.frequency AS Frequency, MAX(m.cp) AS CP, m.BER AS VER,
       m.lac AS LAC, m.mainch AS MainCH, m.dlFreq AS DLfrequency, m.ulFreq AS ULfrequency,
       m.mcc AS MCC, m.mnc AS MNC, m.FN AS FN, m.MN AS MN,
       m.N1 AS N1, m.N2 AS N2, m.N3 AS N3, m.N4 AS N4, m.N5 AS N5, m.N6 AS N6, m.N7 AS N7, m.N8 AS N8,
       m.N9 AS N9, m.N10 AS N10, m.N11 AS N11, m.N12 AS N12, m.N13 AS N13, m.N14 AS N14, m.N15 AS N15, m.N16 AS N16,
       m.N17 AS N17, m.N18 AS N18, m.N19 AS N19, m.N20 AS N20, m.N21 AS N21, m.N22 AS N22, m.N23 AS N23, m.N24 AS N24,
       m.N25 AS N25, m.N26 AS N26, m.N27 AS N27, m.N28 AS N28, m.N29 AS N29, m.N30 AS N30, m.N31 AS N31, m.N32 AS N32,
       e.idEvento AS idEvento, e.idSessione AS idSessione, e.idTipoEvento AS idTipoEvento, e.eliminated AS eliminated,
       e.idAntenna AS idAntenna, e.guidAntenna AS guidAntenna, e.idCPBandwidth AS idCPBandwidth,
       e.CenterFrequency AS CenterFrequency, e.Span AS Span, e.Setup AS Setup, e.angle AS angle,
       e.PointLoc_X AS PointLoc_X, e.PointLoc_Y AS PointLoc_Y, e.PointDim AS PointDim, e.PointColor AS PointColor,
       e.LblPositionMap AS LblPositionMap,
       e.latitudineDEG AS latitudineDEG, e.latitudineMIN AS latitudineMIN, e.latitudine AS latitudine, e.latitudineDIR AS latitudineDIR,
       e.longitudineDEG AS longitudineDEG, e.longitudineMIN AS longitudineMIN, e.longitudine AS longitudine, e.longitudineDIR AS longitudineDIR,
       e.GPSquality AS GPSquality, e.GPSstr AS GPSstr, e.PathScreenshot AS PathScreenshot, m.idMisurazione AS idMisurazione
FROM tblEventi e JOIN tblMisurazioni m ON m.idEvento = e.idEvento
WHERE e.idTipoEvento < 4
GROUP BY e.idEvento;                      -- bare columns come from the MAX(cp) row

-- Same, restricted to decoded cells (lac > 0); merged with viewIHC (LAC row wins).
CREATE VIEW viewIHC_LAC AS
SELECT e.counter AS ID, m.frequency AS Frequency, MAX(m.cp) AS CP, m.BER AS VER,
       m.lac AS LAC, m.mainch AS MainCH, m.dlFreq AS DLfrequency, m.ulFreq AS ULfrequency,
       m.mcc AS MCC, m.mnc AS MNC, m.FN AS FN, m.MN AS MN,
       m.N1 AS N1, m.N2 AS N2, m.N3 AS N3, m.N4 AS N4, m.N5 AS N5, m.N6 AS N6, m.N7 AS N7, m.N8 AS N8,
       m.N9 AS N9, m.N10 AS N10, m.N11 AS N11, m.N12 AS N12, m.N13 AS N13, m.N14 AS N14, m.N15 AS N15, m.N16 AS N16,
       m.N17 AS N17, m.N18 AS N18, m.N19 AS N19, m.N20 AS N20, m.N21 AS N21, m.N22 AS N22, m.N23 AS N23, m.N24 AS N24,
       m.N25 AS N25, m.N26 AS N26, m.N27 AS N27, m.N28 AS N28, m.N29 AS N29, m.N30 AS N30, m.N31 AS N31, m.N32 AS N32,
       e.idEvento AS idEvento, e.idSessione AS idSessione, e.idTipoEvento AS idTipoEvento, e.eliminated AS eliminated,
       e.idAntenna AS idAntenna, e.guidAntenna AS guidAntenna, e.idCPBandwidth AS idCPBandwidth,
       e.CenterFrequency AS CenterFrequency, e.Span AS Span, e.Setup AS Setup, e.angle AS angle,
       e.PointLoc_X AS PointLoc_X, e.PointLoc_Y AS PointLoc_Y, e.PointDim AS PointDim, e.PointColor AS PointColor,
       e.LblPositionMap AS LblPositionMap,
       e.latitudineDEG AS latitudineDEG, e.latitudineMIN AS latitudineMIN, e.latitudine AS latitudine, e.latitudineDIR AS latitudineDIR,
       e.longitudineDEG AS longitudineDEG, e.longitudineMIN AS longitudineMIN, e.longitudine AS longitudine, e.longitudineDIR AS longitudineDIR,
       e.GPSquality AS GPSquality, e.GPSstr AS GPSstr, e.PathScreenshot AS PathScreenshot, m.idMisurazione AS idMisurazione
FROM tblEventi e JOIN tblMisurazioni m ON m.idEvento = e.idEvento
WHERE e.idTipoEvento < 4 AND m.lac > 0
GROUP BY e.idEvento;

-- Expert filter view: one row per (event, frequency); callers add
-- "GROUP BY idEvento, frequency HAVING lac|mainch|frequency = v AND idSessione = s AND eliminated = 0".
CREATE VIEW viewIHCEXP AS
SELECT e.counter AS ID, m.frequency AS Frequency, MAX(m.cp) AS CP, m.BER AS VER,
       m.lac AS LAC, m.mainch AS MainCH, m.dlFreq AS DLfrequency, m.ulFreq AS ULfrequency,
       m.mcc AS MCC, m.mnc AS MNC, m.FN AS FN, m.MN AS MN,
       m.N1 AS N1, m.N2 AS N2, m.N3 AS N3, m.N4 AS N4, m.N5 AS N5, m.N6 AS N6, m.N7 AS N7, m.N8 AS N8,
       m.N9 AS N9, m.N10 AS N10, m.N11 AS N11, m.N12 AS N12, m.N13 AS N13, m.N14 AS N14, m.N15 AS N15, m.N16 AS N16,
       m.N17 AS N17, m.N18 AS N18, m.N19 AS N19, m.N20 AS N20, m.N21 AS N21, m.N22 AS N22, m.N23 AS N23, m.N24 AS N24,
       m.N25 AS N25, m.N26 AS N26, m.N27 AS N27, m.N28 AS N28, m.N29 AS N29, m.N30 AS N30, m.N31 AS N31, m.N32 AS N32,
       e.idEvento AS idEvento, e.idSessione AS idSessione, e.idTipoEvento AS idTipoEvento, e.eliminated AS eliminated,
       e.idAntenna AS idAntenna, e.guidAntenna AS guidAntenna, e.idCPBandwidth AS idCPBandwidth,
       e.CenterFrequency AS CenterFrequency, e.Span AS Span, e.Setup AS Setup, e.angle AS angle,
       e.PointLoc_X AS PointLoc_X, e.PointLoc_Y AS PointLoc_Y, e.PointDim AS PointDim, e.PointColor AS PointColor,
       e.LblPositionMap AS LblPositionMap,
       e.latitudineDEG AS latitudineDEG, e.latitudineMIN AS latitudineMIN, e.latitudine AS latitudine, e.latitudineDIR AS latitudineDIR,
       e.longitudineDEG AS longitudineDEG, e.longitudineMIN AS longitudineMIN, e.longitudine AS longitudine, e.longitudineDIR AS longitudineDIR,
       e.GPSquality AS GPSquality, e.GPSstr AS GPSstr, e.PathScreenshot AS PathScreenshot, m.idMisurazione AS idMisurazione
FROM tblEventi e JOIN tblMisurazioni m ON m.idEvento = e.idEvento
WHERE e.idTipoEvento < 4
GROUP BY e.idEvento, m.frequency;

-- Minimum EVM/BER per (event, frequency): matched on ID + Frequency.
CREATE VIEW viewIHC_MINVER AS
SELECT e.counter AS ID, m.frequency AS Frequency, MIN(m.BER) AS VER,
       e.idEvento AS idEvento, e.idSessione AS idSessione, e.eliminated AS eliminated
FROM tblEventi e JOIN tblMisurazioni m ON m.idEvento = e.idEvento
WHERE m.BER > 0 AND e.eliminated = 0
GROUP BY e.idEvento, m.frequency;

-- Sub-receiver results. ID = counter of the Sub event (= parent's counter);
-- must expose MaxCP directly (ctlReport.cs:297 reads "MaxCP" from the raw table).
CREATE VIEW viewIHCsub AS
SELECT es.counter AS ID, es.CenterFrequency AS Frequency, s.cpmax AS MaxCP, s.cpmin AS MinCP, s.cpavg AS AvgCP,
       s.idEventoSub AS idEventoSub, s.idEvento AS idEvento, s.indexSub AS indexSub,
       s.cpavg2 AS cpavg2, s.cpavg8 AS cpavg8, s.cpavg16 AS cpavg16, s.cpavg32 AS cpavg32,
       s.cpavgcounter AS cpavgcounter, s.meastime AS meastime,
       es.idSessione AS idSessione, es.eliminated AS eliminated, es.idAntenna AS idAntenna,
       es.idCPBandwidth AS idCPBandwidth, es.CenterFrequency AS CenterFrequency, es.Span AS Span,
       es.Setup AS Setup, es.angle AS angle, es.PointLoc_X AS PointLoc_X, es.PointLoc_Y AS PointLoc_Y,
       es.PointDim AS PointDim, es.PointColor AS PointColor, es.LblPositionMap AS LblPositionMap,
       es.latitudineDEG AS latitudineDEG, es.latitudineMIN AS latitudineMIN, es.latitudine AS latitudine, es.latitudineDIR AS latitudineDIR,
       es.longitudineDEG AS longitudineDEG, es.longitudineMIN AS longitudineMIN, es.longitudine AS longitudine, es.longitudineDIR AS longitudineDIR
FROM tblMisurazioniSub s JOIN tblEventi es ON es.idEvento = s.idEventoSub;

-- =====================================================================
-- Seed rows for the octadb.db TEMPLATE (<pathOCTADB>\Default\octadb.db).
-- Every project file is a copy of it, so the system tables must be filled
-- here. Keep tblProgetti EMPTY (ctlEditPrj selects _prjlist[0] of the new
-- copy) and do NOT seed Sys/guidPrj (it is generated per project).
-- =====================================================================

-- DB version: IDOggetti MUST be 1 (GetSQLConfigurazioni forces IDOggetti=1);
-- value "major.minor"; > 1.25 aborts start-up when a Script folder exists.
INSERT INTO tblSysConfigurazioni (TipoOggetto, IDOggetti, Proprieta, Valore, Utente)
VALUES ('Sys', 1, 'VersioneDB', '1.25', '');

-- Menu buttons. Only the FIRST (lowest Sequenza) is enabled before a project
-- is loaded, so PRJ goes first. Codice values are hard-coded in the C#.
INSERT INTO tblSysApplicazioni (idSysApplicazione, Codice, Descrizione, Sequenza, RecStatus) VALUES
 (1, 'PRJ', 'Project Manager',        1, 7),
 (2, 'IHC', 'Indoor Coverage (IHC)',  2, 7),
 (3, 'FM',  'Field Monitor',          3, 7),
 (4, 'PM',  'Panorama Measure',       4, 7),
 (5, 'SV',  'Spectrum View',          5, 7);

-- Tab aliases understood by fMain.LoadUC (fMain.AppLoading.cs:716-750).
INSERT INTO tblSysControlli (idSysControllo, Controllo, Descrizione) VALUES
 (1,  'Project',  'Project'),
 (2,  'Main',     'Spectrum'),
 (3,  'Tetra',    'Tetra'),
 (4,  'Analyze',  'Analyze'),
 (5,  'Mappa',    'Map'),
 (6,  'Grid',     'Grid'),
 (7,  'Diagram',  'Diagram'),
 (8,  'Report',   'Report'),
 (9,  'Setup',    'Setup'),
 (10, 'Collaudo', 'Test');

-- App x tab. RecStatus bit flags (GlobalVar.fRecStatus): 1=ACTIVE 2=STD_PROD_VIS 4=STD_TEST_VIS
-- (7 = shown in normal and service mode, 5 = service/test mode only).
INSERT INTO tblSysAppXControlli (idSysApplicazione, idSysControllo, Sequenza, RecStatus) VALUES
 (1, 1, 1, 7),                                                      -- PRJ: Project
 (2, 2, 1, 7), (2, 3, 2, 7), (2, 5, 3, 7), (2, 6, 4, 7), (2, 8, 5, 7), (2, 9, 6, 7), (2, 10, 7, 5),  -- IHC
 (3, 2, 1, 7), (3, 4, 2, 7), (3, 5, 3, 7), (3, 6, 4, 7), (3, 8, 5, 7), (3, 9, 6, 7),               -- FM
 (4, 2, 1, 7), (4, 3, 2, 7), (4, 6, 3, 7), (4, 7, 4, 7), (4, 8, 5, 7), (4, 9, 6, 7),               -- PM
 (5, 2, 1, 7), (5, 3, 2, 7), (5, 4, 3, 7), (5, 6, 4, 7), (5, 9, 5, 7);                            -- SV

-- Languages: default GlobalVar.idLanguage = 3 (app setting "Language").
INSERT INTO tblTrad_Lingue (idTrad_Lingue, Lang, RecStatus) VALUES
 (1, 'Italiano', 7),
 (2, 'Español',  7),
 (3, 'English',  7);
-- tblTrad_Dizionario / tblTrad_StringheTradotte may stay EMPTY: Traduci()
-- then returns the English literal from the code.

-- Filter bandwidths: >= 7 rows (default BwFilterIdx = 6), labelled as
-- GlobalVar.FilterBwPresetStr[] (004_MainSolution/src/GlobalVar.cs).
INSERT INTO tblCPBandwidths (idCPBandwidth, dsc) VALUES
 (0, '1 kHz'), (1, '3 kHz'), (2, '6.25 kHz'), (3, '8.33 kHz'),
 (4, '12.5 kHz'), (5, '20 kHz'), (6, 'TETRA 25 kHz'), (7, '200 kHz');

-- Default antenna looked up by code in GetDefaultAntenna (fMain.MeasurementsDb.cs:825).
INSERT INTO tblAntenne (guidAntenna, codAntenna, dscAntenna, omni)
VALUES ('', 'Omni0dB', 'Omnidirectional 0 dB', 1);
