/*
 * Holds plain data classes for report and map values, plus a Crystal Reports class and a cached
 * wrapper for the 360 degree image report. Each data class has a long idProgetti, and its
 * constructor copies every argument into the matching member with no checks, so null or empty
 * strings are kept as given. rptPanImage fixes the embedded report it loads and exposes its first
 * six sections by index. CachedrptPanImage implements ICachedReport, so a report cache can get a
 * new rptPanImage from CreateReport under fixed caching settings. No state is shared between these
 * types.
 */
using System;
using System.ComponentModel;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Drawing;
using System.Drawing.Design;

namespace DralaDex
{
    // IHCreport
    public class clsIHCRep
    {
        public long idProgetti { get; set; }
        public string Soglie { get; set; }

        /// <summary>
        /// Only assigns, so the object carries whatever values the caller passes, including null
        /// for Soglie.
        /// </summary>
        public clsIHCRep(
            long _idProgetti
            , string _soglie
            )
        {
            this.idProgetti = _idProgetti;
            this.Soglie = _soglie;
        }
    }

    // definisce la struttura del test LAC IHC

    public class clsIHCTstLAC
    {
        public long idProgetti { get; set; }
        public long idSessione { get; set; }
        public string pathImg { get; set; }
        public string dscMappa { get; set; }
        public string azienda { get; set; }
        public string dscProgetto { get; set; }
        public string luogo { get; set; }
        public string utente { get; set; }
        public string note { get; set; }
        public string dscSessione { get; set; }
        public bool mode { get; set; }
        public string color { get; set; }
        public string FilterType { get; set; }
        public string FilterValue { get; set; }
        public string Level { get; set; }
        public string Unit { get; set; }
        public string Receiver { get; set; }
        public bool visImg { get; set; }
        public bool hor { get; set; }


        /// <summary>
        /// The 19 parameters are positional, and many neighbouring ones are strings, so passing two
        /// of them in the wrong order still compiles and silently fills the wrong properties.
        /// </summary>
        public clsIHCTstLAC(
            long _idProgetti
            , long _idSessione
            , string _pathImg
            , string _dscMappa
            , string _azienda
            , string _dscProgetto
            , string _luogo
            , string _utente
            , string _note
            , string _dscSessione
            , bool _mode
            , string _color
            , string _filterType
            , string _filterValue
            , string _level
            , string _unit
            , string _Receiver
            , bool _visImg
            , bool _hor
            )
        {
            this.idProgetti = _idProgetti;
            this.idSessione = _idSessione;
            this.pathImg = _pathImg;
            this.dscMappa = _dscMappa;
            this.azienda = _azienda;
            this.dscProgetto = _dscProgetto;
            this.luogo = _luogo;
            this.utente = _utente;
            this.note = _note;
            this.dscSessione = _dscSessione;
            this.mode = _mode;
            this.color = _color;
            this.FilterType = _filterType;
            this.FilterValue = _filterValue;
            this.Level = _level;
            this.Unit = _unit;
            this.Receiver = _Receiver;
            this.visImg = _visImg;
            this.hor = _hor;
        }
    }

    // definisce la struttura delle mappe LAC IHC
    public class clsIHCLAC
    {
        public long idProgetti { get; set; }
        /// <summary>
        /// cnt is an int here but a string in clsIHCLACglb, so a value moved between the two
        /// classes needs a conversion.
        /// </summary>
        public int cnt { get; set; }
        public string lac { get; set; }
        public string cp { get; set; }
        public string color { get; set; }
        public string gps { get; set; }

        /// <summary>
        /// Plain assignment: lac, cp, color and gps are stored as raw strings and never parsed or
        /// checked.
        /// </summary>
        public clsIHCLAC(
            long _idProgetti
            , int _cnt
            , string _lac
            , string _cp
            , string _color
            , string _gps )
        {
            this.idProgetti = _idProgetti;
            this.cnt = _cnt;
            this.lac = _lac;
            this.cp = _cp;
            this.color = _color;
            this.gps = _gps;
        }

    }
    // definisce la struttura delle mappe LAC IHC globale
    public class clsIHCLACglb
    {
        public long idProgetti { get; set; }
        /// <summary>
        /// Apart from idProgetti, every member of this class is a string, even the ones that look
        /// numeric, so any arithmetic or sorting on them needs an explicit parse first.
        /// </summary>
        public string cnt { get; set; }
        public string freq { get; set; }
        public string freqUL  { get; set; }
        public string freqDL { get; set; }
        public string cp { get; set; }
        public string cpmin { get; set; }
        public string cpmax { get; set; }
        public string lac { get; set; }
        public string mainCH { get; set; }
        public string evm { get; set; }
        public string mnc { get; set; }
        public string mcc { get; set; }
        public string fn { get; set; }
        public string mn { get; set; }
        public string gps { get; set; }

        /// <summary>
        /// The 16 arguments are matched by position, and all of them after the first are strings,
        /// so a swapped pair, for example freqUL and freqDL, compiles without error and stores the
        /// values under the wrong names.
        /// </summary>
        public clsIHCLACglb(
            long _idProgetti
            , string _cnt
            , string _freq
            , string _freqUL
            , string _freqDL
            , string _cp
            , string _cpmin
            , string _cpmax
            , string _lac
            , string _mainCH
            , string _evm
            , string _mnc
            , string _mcc
            , string _fn
            , string _mn
            , string _gps)
        {
            this.idProgetti = _idProgetti;
            this.cnt = _cnt;
            this.freq = _freq;
            this.freqUL = _freqUL;
            this.freqDL = _freqDL;
            this.cp = _cp;
            this.cpmin = _cpmin;
            this.cpmax = _cpmax;
            this.lac = _lac;
            this.mainCH = _mainCH;
            this.evm = _evm;
            this.mnc = _mnc;
            this.mcc = _mcc;
            this.fn = _fn;
            this.mn = _mn;
            this.gps = _gps;

        }
    }
    // definisce la struttura per il report delle immagini a 360 gradi
    public class clsPANO
    {
        public long idProgetti { get; set; }
        public long idSessione { get; set; }
        public string grado { get; set; }
        public string cpver { get; set; }
        public string omnicp { get; set; }
        public string omniver { get; set; }
        public string freq { get; set; }
        /// <summary>
        /// mnc, lac, ch and win are ints here, while freq and the degree and cp values stay
        /// strings.
        /// </summary>
        public int mnc { get; set; }
        public int lac { get; set; }
        public int ch { get; set; }
        public int win { get; set; }
        public string winVal { get; set; }
        public string winStr { get; set; }

        /// <summary>
        /// The assignments run in a different order from the parameters (omnicp and omniver come
        /// after ch), which is harmless because each line only sets its own property.
        /// </summary>
        public clsPANO(
            long _idProgetti
            , long _idSessione
            , string _grado
            , string _cpver
            , string _omnicp
            , string _omniver
            , string _freq
            , int _mnc
            , int _lac
            , int _ch
            , int _win
            , string _winVal
            , string _winStr )
        {
            this.idProgetti = _idProgetti;
            this.idSessione = _idSessione;
            this.grado = _grado;
            this.cpver = _cpver;
            this.freq = _freq;
            this.mnc = _mnc;
            this.lac = _lac;
            this.ch = _ch;
            this.omnicp = _omnicp;
            this.omniver = _omniver;
            this.win = _win;
            this.winVal = _winVal;
            this.winStr = _winStr;
        }
    }

    public class clsPOLreport
    {
        public long idProgetti { get; set; }
        public long idSessione { get; set; }
        /// <summary>
        /// nRow is stored as given and is not checked against the contents of colorList or lacList.
        /// </summary>
        public int nRow { get; set; }
        public string colorList { get; set; }
        public string lacList { get; set; }

        public clsPOLreport(
            long _idProgetti
            , long _idSessione
            , int _nRow
            , string _colorList
            , string _lacList )
        {
            this.idProgetti = _idProgetti;
            this.idSessione = _idSessione;
            this.nRow = _nRow;
            this.colorList = _colorList;
            this.lacList = _lacList;
        }
    }

    public class clsANTreport
    {
        public long idProgetti { get; set; }
        public string Antenne { get; set; }
        /// <summary>
        /// nAnt is a short, so a caller holding an int must cast it before passing it to the
        /// constructor.
        /// </summary>
        public short nAnt { get; set; }

        public clsANTreport(
            long _idProgetti
            , string _Antenne
            , short _nAnt )
        {
            this.idProgetti = _idProgetti;
            this.Antenne = _Antenne;
            this.nAnt = _nAnt;
        }
    }

    /// <summary>
    /// Only idProgetti is a property. pathImage, note and degree are public fields, so
    /// property-based binding through TypeDescriptor does not see them.
    /// </summary>
    public class clsImageViewer
    {
        public long idProgetti { get; set; }
        public string pathImage;
        public string note;
        public int degree;

        /// <summary>
        /// The _info argument is stored in the note field.
        /// </summary>
        public clsImageViewer(
            long _idProg
            , string _pathImg
            , string _info
            , int _degree
            )
        {
            this.idProgetti = _idProg;
            this.pathImage = _pathImg;
            this.note = _info;
            this.degree = _degree;
        }
    }

    /// <summary>
    /// Report of the 360 degree images.
    /// </summary>
    public class rptPanImage : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Empty constructor; loading and setting up the report is left to the ReportClass base.
        /// </summary>
        public rptPanImage()
        {
        }

        /// <summary>
        /// The setter ignores its value, so the resource name cannot be changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "rptPanImage.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Always reports true, and assigning a value has no effect.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// The report definition is loaded from the embedded resource with this full name, so it
        /// has to match the manifest name of the .rpt file in the assembly. The setter discards any
        /// value.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "OCTA.CrystalReport.rptPanImage.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Section1 to Section5 and DetailSection2 map to Sections indexes 0 to 5, with
        /// DetailSection2 at index 3. A report with fewer sections makes the matching getter throw.
        /// The attributes keep these properties out of the property grid and out of
        /// designer-generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// Sits at index 3, between Section3 and Section4, so the property names do not follow the
        /// index order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
    }

    #region Cached Report Class

    /// <summary>
    /// Represents a strongly typed in-memory cached version of the rptPanImage report.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedrptPanImage : Component, ICachedReport
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CachedrptPanImage() : base() { }

        /// <summary>
        /// Indicates if the report object is safe for caching.
        /// </summary>
        /// <returns>True if the report is safe for caching, false otherwise</returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // The report always says it can be cached, and assigning a value does nothing.
            get { return true; }
            set { return; }
        }
        /// <summary>
        /// Indicates if the report should be shared application wide or user specific.
        /// </summary>
        /// <returns>True if the report is shared application wide, false if it is user specific</returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Returns false, so logon information is kept per user rather than shared. The setter
            // is a no-op.
            get { return false; }
            set { return; }
        }
        /// <summary>
        /// Gets the time after which the cached report expires.
        /// </summary>
        /// <returns>Default cache timeout</returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // The timeout always comes from the library's default constant and cannot be
            // overridden through the setter.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { return; }
        }
        /// <summary>
        /// Creates a new instance of the report.
        /// </summary>
        /// <returns>Report object</returns>
        public virtual ReportDocument CreateReport()
        {
            // Each call builds a new rptPanImage rather than reusing one.
            rptPanImage rpt = new rptPanImage();
            // Gives the new report the same component site as this wrapper.
            rpt.Site = this.Site;
            return rpt;
        }
        /// <summary>
        /// Gets the cache key used to uniquely identify the cached report.
        /// </summary>
        /// <param name="request">does nothing</param>
        /// <returns>null</returns>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The key is null whatever request is passed, so it never varies between requests.
            String key = null;
            return (key);
        }

    }

    #endregion
}
