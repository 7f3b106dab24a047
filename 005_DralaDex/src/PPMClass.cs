/*
 * Turns two-letter text commands ending in ';' into USB vendor control transfers that drive a PLL
 * board, and builds a text answer for each one. Sys_DecodeCommand stores the command in
 * sSpiCommand, works out a terminator index and dispatches to a Command method. That method parses
 * the text, talks to the board through the Sys_ helpers and finishes by calling CAT_ANSWER, which
 * leaves the answer in sSpiResponse for Sys_DecodeCommand to return. PLL registers go through
 * Sys_SpiXfer, the control lines through the cached byte u8Cy_HwLines, and EEPROM offsets through
 * a firmware-service bracket; all of these end in CmdCyControlXfer. Until a VS command is handled
 * every command is enabled; after one, commands stay enabled only if it succeeded, and OP must set
 * mode 1 or 2 before FM or FA will program a frequency.
 */
using System;

namespace DralaDex
{
    public class PPMClass
    {

        #region "USB - Cypress CyLib"
        /// <summary>
        /// Lowest firmware version CommandVS accepts. It compares the two bytes read by
        /// Sys_FwVersion separately, each against its own minimum.
        /// </summary>
        public const int MIN_FW_HIGH_VERSION = 1;
        public const int MIN_FW_LOW_VERSION = 5;


        /*********************************************************************
          Maschere dei bit pl_cv, pl_outven, pl_i2c_spi in HW_LINES.
        *********************************************************************/

        public const int LOCK_DETECT_MASK = 1 << 7;  //uscita da ADF4355 (LOCK DETECT) - stato del LOCK del PLL + uscita buffer HEF4049
        /// <summary>
        /// Bit positions in the single HW_LINES byte. Bit 7 (lock) is only tested, while
        /// Sys_OutVen, Sys_SpiPllMode and Sys_Calibration flip bits 5, 6 and 1 in the cached copy
        /// and then write the whole byte. For example, a read of 0xA0 gives lock 1, SPI_PLL_MODE 0,
        /// OUT_VEN 1 and calibration 0.
        /// </summary>
        public const int SPI_PLL_MODE_MASK = 1 << 6; //uscita buffer HEF4049 - ingresso a Q6 - se e' alto autorizza integer-N seeding + commutazione di Q6
        public const int OUT_VEN_MASK = 1 << 5;      //uscita buffer HEF4049 - comanda la commutazione di Q5 e la sorgente di rumore
        public const int CALIBRATION_MASK = 1 << 1;  //uscita buffer HEF4049 - comanda il canale di calibrazione

        /*********************************************************************
          Costanti di configurazione del Cypress EZ-USB Thunder
        *********************************************************************/
        public const int VEND_REQUEST_RECV = 0xc0;
        /// <summary>
        /// Request-type bytes: bit 7 set (0xc0) means device-to-host and bit 7 clear (0x40) means
        /// host-to-device, and CmdCyControlXfer tests that bit to choose between its receive and
        /// send calls. The CODE_ values are the vendor request numbers the firmware answers to.
        /// </summary>
        public const int VEND_REQUEST_SEND = 0x40;
        public const int CODE_REQUEST_GET_PLLREG = 0xf6;
        public const int CODE_REQUEST_SET_PLLREG = 0xf5;
        public const int CODE_REQUEST_GET_FWVER = 0xff;
        public const int CODE_REQUEST_HWLINES = 0xf9;
        public const int CODE_REQUEST_EEPROM = 0xa2;
        public const int CODE_REQUEST_FWSERVICE = 0xee;
        public const int OCTA_CMD_EXTIO_CY_CONTROL_XFER = 0x2e;

        /*********************************************************************
          EEPROM definitions
        *********************************************************************/
        public const ushort EEPROM_SEL = 0x0151;
        /// <summary>
        /// EEPROM_ADDRESS goes in the value field of the control transfer and EEPROM_SEL in its
        /// index field. The frequency offset is a 4-byte int at EEPROM_ADDRESS and the level offset
        /// a 4-byte float at EEPROM_ADDRESS + 4, and EEPROM_LEN covers both.
        /// </summary>
        public const ushort EEPROM_ADDRESS = 0x4044;
        public const ushort EEPROM_LEN = (ushort)8;


        /*********************************************************************
          Costanti per l' accesso ai registri dell' ADF4355
        *********************************************************************/
        public const uint SPI_ERROR_VALUE = 0xffffffff;
        /// <summary>
        /// SPI_ERROR_VALUE is -1 seen as uint. Sys_SpiXferWithAttempts returns it for any failed
        /// transfer, and because every bit is set, OR-ing the results of a run of writes gives it
        /// as soon as one write has failed. The ATTEMPTS constants bound the retries per transfer.
        /// </summary>
        public const int SPI_ATTEMPTS_02 = 2;
        public const int SPI_ATTEMPTS_03 = 3;
        public const uint REG_MASK = 0xffffff;
        /// <summary>
        /// A register address keeps only its low 6 bits, and bit 6 marks a read. For a read,
        /// Sys_SpiXfer puts address 0x04 in the high byte of wValue as 0x44; for a write it puts
        /// 0x04 there.
        /// </summary>
        public const uint ADDR_MASK = 0x3f;
        public const uint RW_BIT_MASK = (uint)(1 << 6);

        /// <summary>
        /// Passed as the rw argument. Any non-zero value takes the read path in both Sys_SpiXfer
        /// and Sys_SpiXferWithAttempts.
        /// </summary>
        public const int READ_OP = 1;
        public const int WRITE_OP = 0;

        /// <summary>
        /// Register addresses 0x00 to 0x13. There is no constant for 0x0D or 0x0E, and both GR and
        /// GW refuse those two addresses.
        /// </summary>
        public const int REG_ADDR_00 = 0x00;
        public const int REG_ADDR_01 = 0x01;
        public const int REG_ADDR_02 = 0x02;
        public const int REG_ADDR_03 = 0x03;
        public const int REG_ADDR_04 = 0x04;
        public const int REG_ADDR_05 = 0x05;
        public const int REG_ADDR_06 = 0x06;
        public const int REG_ADDR_07 = 0x07;
        public const int REG_ADDR_08 = 0x08;
        public const int REG_ADDR_09 = 0x09;
        public const int REG_ADDR_0A = 0x0a;
        public const int REG_ADDR_0B = 0x0b;
        public const int REG_ADDR_0C = 0x0c;
        public const int REG_ADDR_0F = 0x0f;
        public const int REG_ADDR_10 = 0x10;
        public const int REG_ADDR_11 = 0x11;
        public const int REG_ADDR_12 = 0x12;
        public const int REG_ADDR_13 = 0x13;

        /// <summary>
        /// Values written by Sys_SpiXferOfOperatingModeSettings and by the FM and FA sequences. The
        /// INT_ variants are used with operating mode 1 and the FRAC_ variants with mode 2.
        /// Register 5 takes three writes in a row (P1, P2, P3).
        /// </summary>
        public const int NO_REG_VAL = 0x00000000;
        public const int DEFAULT_REG01 = 0x00000002;
        public const int DEFAULT_REG02 = 0x00000001;
        public const int DEFAULT_REG03 = 0x0000003c;
        public const int DEFAULT_FRAC_REG04 = 0x0019999a;
        public const int DEFAULT_REG05_P1 = 0x00001628;
        public const int DEFAULT_REG05_P2 = 0x000060a0;
        public const int DEFAULT_REG05_P3 = 0x00000000;
        public const int DEFAULT_FRAC_REG06 = 0x00030f4a;
        public const int DEFAULT_INT_REG06 = 0x000307ca;
        public const int DEFAULT_REG07 = 0x0000014d;
        public const int DEFAULT_REG08 = 0x00C1beff;
        public const int DEFAULT_FRAC_REG09 = 0x00547fff;
        public const int DEFAULT_INT_REG09 = 0x00153fff;
        public const int DEFAULT_REG0A = 0x00002046;
        public const int DEFAULT_FRAC_REG0B = 0x0007c021;
        public const int DEFAULT_INT_REG0B = 0x0007c061;
        public const int DEFAULT_REG0C = 0x00000000;
        public const int DEFAULT_INT_REG0F = 0x00000081;
        public const int DEFAULT_FRAC_REG0F = 0x00000001;

        /*********************************************************************
          Commnad
        *********************************************************************/
        public const char CAT_TERMINATOR = ';';

        /// <summary>
        /// Command names are matched against the first two characters of each command.
        /// Sys_DecodeCommand dispatches CB, FM, FA, GR, GW, OP, RG, ST, VS, OF, OL and EE; any
        /// other name gets the UN#; answer.
        /// </summary>
        public const string CAT_CMD__CB = "CB";
        public const string CAT_CMD__FA = "FA";
        public const string CAT_CMD__FE = "FE";
        public const string CAT_CMD__FM = "FM";
        public const string CAT_CMD__GR = "GR";
        public const string CAT_CMD__GW = "GW";
        public const string CAT_CMD__OP = "OP";
        public const string CAT_CMD__PM = "PM";
        public const string CAT_CMD__RG = "RG";
        public const string CAT_CMD__RS = "RS";
        public const string CAT_CMD__ST = "ST";
        public const string CAT_CMD__VS = "VS";
        public const string CAT_CMD__OF = "OF";
        public const string CAT_CMD__OL = "OL";
        public const string CAT_CMD__EE = "EE";

        /// <summary>
        /// Terminator index expected for the set form of each command, as Sys_DecodeCommand
        /// computes it: the position of the first ';' plus 2. For FA, 'FA' plus 11 digits puts ';'
        /// at 13, giving 15. A value of 0 can never match, because the computed index is always at
        /// least 2.
        /// </summary>
        public const int CAT_SET_TERM_IDX__CB = 5;
        public const int CAT_SET_TERM_IDX__FA = 15;
        public const int CAT_SET_TERM_IDX__FE = 6;
        public const int CAT_SET_TERM_IDX__FM = 16;
        public const int CAT_SET_TERM_IDX__GR = 0;
        public const int CAT_SET_TERM_IDX__GW = 14;
        public const int CAT_SET_TERM_IDX__OP = 6;
        public const int CAT_SET_TERM_IDX__PM = 7;
        public const int CAT_SET_TERM_IDX__RG = 5;
        public const int CAT_SET_TERM_IDX__RS = 7;
        public const int CAT_SET_TERM_IDX__ST = 0;
        public const int CAT_SET_TERM_IDX__VS = 0;
        public const int CAT_SET_TERM_IDX__OF = 5;
        public const int CAT_SET_TERM_IDX__OL = 5;
        public const int CAT_SET_TERM_IDX__EE1 = 16;
        public const int CAT_SET_TERM_IDX__EE2 = 11;

        /// <summary>
        /// Same index for the read form, usually the bare name and ';' (';' at 2, index 4). GR
        /// carries a two-digit address ('GR04;' gives 6), and VS needs 'VSM;' (5).
        /// </summary>
        public const int CAT_READ_TERM_IDX__CB = 4;
        public const int CAT_READ_TERM_IDX__FA = 4;
        public const int CAT_READ_TERM_IDX__FE = 0;
        public const int CAT_READ_TERM_IDX__FM = 4;
        public const int CAT_READ_TERM_IDX__GR = 6;
        public const int CAT_READ_TERM_IDX__GW = 0;
        public const int CAT_READ_TERM_IDX__OP = 4;
        public const int CAT_READ_TERM_IDX__PM = 0;
        public const int CAT_READ_TERM_IDX__RG = 4;
        public const int CAT_READ_TERM_IDX__RS = 0;
        public const int CAT_READ_TERM_IDX__ST = 4;
        public const int CAT_READ_TERM_IDX__VS = 5;
        public const int CAT_READ_TERM_IDX__OF = 4;
        public const int CAT_READ_TERM_IDX__OL = 4;

        /// <summary>
        /// Each pair gives an answer code, which is the case label CAT_ANSWER switches on, and a
        /// byte count; CAT_ANSWER returns the count minus 2. For GR the answer is 'GR' + 2 address
        /// digits + 8 value digits + ';', which is 13 characters, and 15 - 2 = 13. All codes share
        /// one switch, so they must stay distinct.
        /// </summary>
        public const int CAT_BYTE_TO_SEND__CB_ANSWER_CODE = 4;
        public const int CAT_BYTE_TO_SEND__CB_ANSWER = CAT_BYTE_TO_SEND__CB_ANSWER_CODE + 2;

        public const int CAT_BYTE_TO_SEND__FA_ANSWER_CODE = 5;
        public const int CAT_BYTE_TO_SEND__FA_INT_ANSWER = 28;
        public const int CAT_BYTE_TO_SEND__FA_FRAC_ANSWER = (CAT_BYTE_TO_SEND__FA_INT_ANSWER + 4);

        public const int CAT_BYTE_TO_SEND__FE_ANSWER_CODE = 6;
        public const int CAT_BYTE_TO_SEND__FE_ANSWER = CAT_BYTE_TO_SEND__FE_ANSWER_CODE + 1;

        public const int CAT_BYTE_TO_SEND__FM_ANSWER_CODE = 7;
        public const int CAT_BYTE_TO_SEND__FM_INT_ANSWER = 81;
        public const int CAT_BYTE_TO_SEND__FM_FRAC_ANSWER = (CAT_BYTE_TO_SEND__FM_INT_ANSWER + 8);

        public const int CAT_BYTE_TO_SEND__GR_ANSWER_CODE = 8;
        public const int CAT_BYTE_TO_SEND__GR_ANSWER = 15;

        public const int CAT_BYTE_TO_SEND__GW_ANSWER_CODE = 9;
        public const int CAT_BYTE_TO_SEND__GW_ANSWER = 15;

        public const int CAT_BYTE_TO_SEND__OP_ANSWER_CODE = 10;
        public const int CAT_BYTE_TO_SEND__OP_ANSWER = 7;

        public const int CAT_BYTE_TO_SEND__PM_ANSWER_CODE = 11;
        public const int CAT_BYTE_TO_SEND__PM_ANSWER = 6;

        public const int CAT_BYTE_TO_SEND__RG_ANSWER_CODE = 12;
        public const int CAT_BYTE_TO_SEND__RG_ANSWER = 6;

        public const int CAT_BYTE_TO_SEND__RS_ANSWER_CODE = 13;
        public const int CAT_BYTE_TO_SEND__RS_ANSWER = 6;

        public const int CAT_BYTE_TO_SEND__ST_ANSWER_CODE = 14;
        public const int CAT_BYTE_TO_SEND__ST_ANSWER = 12;

        public const int CAT_BYTE_TO_SEND__VS_ANSWER_CODE = 15;
        public const int CAT_BYTE_TO_SEND__VS_ANSWER = 21;

        public const int CAT_BYTE_TO_SEND__OF_ANSWER_CODE = 16;
        public const int CAT_BYTE_TO_SEND__OF_ANSWER = 16;

        public const int CAT_BYTE_TO_SEND__OL_ANSWER_CODE = 17;
        public const int CAT_BYTE_TO_SEND__OL_ANSWER = 11;

        /// <summary>
        /// The warning and error answers are 4 characters, 'WG?;' or 'ER!;', so their counts of 6
        /// give 4 once 2 is subtracted. C# lets this constant use the one declared on the next
        /// line. Codes 1 to 3 and the negative ones sit in the same switch as the per-command codes
        /// 4 to 17.
        /// </summary>
        public const int CAT_BYTE_TO_SEND__WARNING_ANSWER = CAT_BYTE_TO_SEND__WARNING_ANSWER_CODE + 5;
        public const int CAT_BYTE_TO_SEND__WARNING_ANSWER_CODE = 1;
        public const string CAT_WARNING = "WG?";

        public const int CAT_BYTE_TO_SEND__ERROR_ANSWER = 6;
        public const int CAT_BYTE_TO_SEND__ERROR_ANSWER_CODE = 2;
        public const string CAT_ERROR = "ER!";

        public const int CAT_BYTE_TO_SEND__EEP_ERROR_ANSWER = 6;
        public const int CAT_BYTE_TO_SEND__EEP_ERROR_ANSWER_CODE = 3;
        public const string CAT_EEP_ERROR = "ER&";

        public const int CAT_BYTE_TO_SEND__UNKNOWN_CMD_ANSWER = 6;
        public const int CAT_BYTE_TO_SEND__UNKNOWN_CMD_ANSWER_CODE = -1;
        public const string CAT_UNKNOWN_CMD = "UN#";

        public const int CAT_BYTE_TO_SEND__DISABLED_CMD_ANSWER = 6;
        public const int CAT_BYTE_TO_SEND__DISABLED_CMD_ANSWER_CODE = -2;
        public const string CAT_DISABLED_CMD = "DS-";


        /********************************************************************
         SPI Lock defines.
        */
        public const uint LOCK_CYCLES_NUMBER = 90;      //anziche' calcolare 200us, meglio dare un timeout pari ad un valore empirico fuori giro
        /// <summary>
        /// LOCK_CYCLES_NUMBER bounds the polling loops in CommandFM and CommandFA, each pass
        /// sleeping 1 ms, so a PLL that never shows lock delays the answer by at least about 90 ms.
        /// Reaching LOCK_DETECTION_NUMBER lock readings ends the wait early.
        /// </summary>
        public const uint LOCK_DETECTION_NUMBER = 3;    //numero di campioni consecutivi per sostenere il lock
        #endregion


        #region "Proprieta'"
        /// <summary>
        /// Log of USB steps: the Sys_ helpers append one line per transfer. Sys_DecodeCommand
        /// clears it before dispatching, so after a call it holds only that command's trace; it is
        /// not cleared on the no-terminator and disabled paths.
        /// </summary>
        public string Status { get; set; } = "";
        /// <summary>
        /// Copies of the four control-line bits, written by Sys_HwStatus on each good read of the
        /// lines. -1 means no read has succeeded yet.
        /// </summary>
        public int Locked { get; set; } = -1;
        public int Power { get; set; } = -1;
        public int HwInit { get; set; } = -1;
        public int CalibLine { get; set; } = -1;
        /// <summary>
        /// Set by CommandVS before any check, whatever the outcome. From then on Enabled depends on
        /// Initialized and useHW.
        /// </summary>
        private bool isSentVScommand = false;

        public bool Initialized { get; private set; } = false; //inizializzazione del tracking generator (VS1.001.000)
        /// <summary>
        /// Cleared by every failing step of CommandVS. Only the Enabled setter sets it again, and
        /// that setter does nothing until Initialized is true.
        /// </summary>
        private bool useHW = true;

        /// <summary>
        /// True before any VS command is handled; after one, true only if VS succeeded and useHW is
        /// still set. A VS that fails on its first try therefore leaves Enabled false for good in
        /// this instance: Initialized stays false, so the setter cannot restore useHW, and
        /// Sys_DecodeCommand answers every later command, VS included, with DS-;.
        /// </summary>
        public bool Enabled
        {
            get { if(isSentVScommand == false) return !isSentVScommand; else return (Initialized && useHW); }
            set { if(Initialized) { useHW = value; } }
        }

        /// <summary>
        /// These are the values OF, OL and EE report. Each is reset to 0 whenever an EEPROM read or
        /// write for it fails.
        /// </summary>
        private long s64Sys_FreqOffset = 0;   //Valori memorizzati in EEPROM
        private double dSys_LevOffset = 0;    //Valori memorizzati in EEPROM
        /// <summary>
        /// Frequency rebuilt from the programmed registers by FM or FA; the FA answer shows it in
        /// mode 1. CommandFM compares against it to skip reprogramming when nothing has changed.
        /// </summary>
        private ulong u64Sys_Frequency = 0;    //Frequenza portante
        /// <summary>
        /// Set only by CommandOP, to 1 or 2, after the default registers are written. Its initial 0
        /// makes FM and FA answer with a warning until OP succeeds.
        /// </summary>
        private int u8Sys_OperatingMode;
        /// <summary>
        /// Decoded line bits, each 0 or 1, refreshed by Sys_HwStatus and starting at 0. CommandCB
        /// also writes CALIBRATION after a successful switch.
        /// </summary>
        private int LOCK_DETECT;
        private int OUT_VEN;
        private int SPI_PLL_MODE;
        private int CALIBRATION;
        /// <summary>
        /// Version bytes from the last successful Sys_FwVersion, shown by the VS answer.
        /// </summary>
        private int FW_HIGH_VERSION;
        private int FW_LOW_VERSION;
        /// <summary>
        /// Address and value echoed by the GR, GW and VS answers. VS stores the register 0 read in
        /// u32Spi_value.
        /// </summary>
        private byte u8Spi_address;
        private uint u32Spi_value;
        /// <summary>
        /// Down-converter model used by FM. CommandFM sets CFreq and Sign, then reads OLFreq,
        /// StepFreqMin, Reg2, Reg3, Reg4, K, Reference and the VCO words from it.
        /// </summary>
        MainSolution.PLLdownConverterClass dcfLO =
            new MainSolution.PLLdownConverterClass(50000000, 392500000, 392500000, 1102500000, 1, MainSolution.pllMode.cf_var, MainSolution.GlobalVar.pll1OpModeDefault);
                                                        //Struttura dati del downconverter doppio
                                                        //from 0.05GHz to 1.1GHz with 1Hz resolution for DownConv mode
        MainSolution.PLLdownConverterClass dcfLOold =
            new MainSolution.PLLdownConverterClass(50000000, 392500000, 392500000, 1102500000, 1, MainSolution.pllMode.cf_var, MainSolution.GlobalVar.pll1OpModeDefault);
        /// <summary>
        /// Single-PLL model used by FA. CommandFA sets OLFreq and reads the register words back,
        /// CommandOP copies the operating mode into OpMode, and its K also steers the FM readback
        /// formula.
        /// </summary>
        MainSolution.PLLfrequencyClass fLO =
            new MainSolution.PLLfrequencyClass(50000000, 1495000000, MainSolution.GlobalVar.pll1OpModeDefault);
                                                        //Struttura dati del PLL singolo
        public MainSolution.PLLdownConverterClass DownConverterFLO
        {
            get { return dcfLO; }
            // Before the model is replaced, its current contents are copied into dcfLOold, the
            // baseline CommandFM passes to RegsChanged. While Enabled is false the assignment is
            // ignored, and DirectFLO works the same way.
            set { if(Enabled) { dcfLOold.Copy(dcfLO); dcfLO = value; } }
        }
        public MainSolution.PLLfrequencyClass DirectFLO
        {
            get { return fLO; }
            set { if(Enabled) { fLO = value; } }
        }


        /// <summary>
        /// Cached HW_LINES byte. Sys_HwStatus overwrites it on a good read, and the line switchers
        /// build each write from it, so bits they do not touch are sent back as cached. Because it
        /// starts at 0xff, OUT_VEN counts as set before any read, so CommandOP's first
        /// Sys_OutVen(0) performs a write.
        /// </summary>
        int u8Cy_HwLines = 0xff;       //Valori letti riga HWLINES del pdl cypress
        #endregion


        /// <summary>
        /// Repeats the field initialisers: a new instance starts with hardware use on, not
        /// initialised, and no VS handled yet.
        /// </summary>
        public PPMClass()
        {
            useHW = true;
            Initialized = false;
        }



        #region "Metodi di protocollo comunicazione"

        /********************************************************************
         Tabella decodifica comandi da PC
        *********************************************************************/
        #region "Commands"

        public int Sys_DecodeCommand(string command, ref string response)
        {
            // Stored first because every Command method reads the text from sSpiCommand, not from
            // a parameter, so they only see the right command when reached through here. A command
            // shorter than two characters makes Substring throw before any answer is built.
            sSpiCommand = command;

            string s1 = "";
            int i1 = 0;
            int retVal = 0;


            s1 = command.Substring(0, 2);
            // IndexOf finds the first ';'. The Command methods take the text between the name and
            // the last character, so they expect ';' to be the final character.
            i1 = command.IndexOf(CAT_TERMINATOR);

            // A command with no ';' gets ER!; even while disabled, because this test comes before
            // the Enabled test.
            if(i1 < 0)
            {
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__ERROR_ANSWER_CODE);
                response = sSpiResponse;
                return retVal;
            }

            // Turns the ';' position into the index compared with the CAT_*_TERM_IDX constants:
            // 'ST;' has ';' at 2, giving 4, and 'GR04;' has it at 4, giving 6.
            i1 += 2;

            // Before any VS, Enabled is true, so the first VS always gets through. After a failed
            // one, everything here answers DS-;.
            if(Enabled == false)
            {
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__DISABLED_CMD_ANSWER_CODE);
                response = sSpiResponse;
                return retVal;
            }

            Status = "";

            switch(s1)
            {
                case CAT_CMD__CB: retVal = CommandCB(i1); break;
                case CAT_CMD__FM: retVal = CommandFM(i1); break;
                case CAT_CMD__FA: retVal = CommandFA(i1); break;
                case CAT_CMD__GR: retVal = CommandGR(i1); break;
                case CAT_CMD__GW: retVal = CommandGW(i1); break;
                case CAT_CMD__OP: retVal = CommandOP(i1); break;
                case CAT_CMD__RG: retVal = CommandRG(i1); break;
                case CAT_CMD__ST: retVal = CommandST(i1); break;
                case CAT_CMD__VS: retVal = CommandVS(i1); break;
                case CAT_CMD__OF: retVal = CommandOF(i1); break;
                case CAT_CMD__OL: retVal = CommandOL(i1); break;
                case CAT_CMD__EE: retVal = CommandEE(i1); break;
                default: retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__UNKNOWN_CMD_ANSWER_CODE); break;
            }
            // Whichever path ran, the last CAT_ANSWER call left the answer in sSpiResponse, and
            // retVal is that call's count.
            response = sSpiResponse;
            return retVal;
        }

        /// <summary>
        /// 'FM;' reports the stored down-converter state. The set form is 'FM' + 12 characters +
        /// ';': a sign digit ('1' gives Sign 1, '0' gives -1) and then an 11-digit carrier
        /// frequency, so 'FM000433920000;' asks for 433,920,000 with Sign -1. It needs mode 1 or 2,
        /// reprograms the PLL only when the readback frequency or the register set differs from
        /// before, and then polls for lock.
        /// </summary>
        public int CommandFM(int terminatorIdx)
        {
            int retVal = 0;
            string s1 = "";

            if(terminatorIdx == CAT_READ_TERM_IDX__FM)
            {
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__FM_ANSWER_CODE);
            }

            else if(terminatorIdx == CAT_SET_TERM_IDX__FM)   //Set Frequency
            {
                // Removes the two-letter name and the final character: 'FM000433920000;' leaves
                // the 12 characters '000433920000'.
                s1 = sSpiCommand.Substring(2, sSpiCommand.Length - 3);
                if(s1.Length != 12)
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__FM);
                    return retVal;
                }


                ulong u64_frequency = 0;
                uint regVal;
                byte[] i8TmpString1 = System.Text.Encoding.ASCII.GetBytes(s1.Substring(0, 1));
                // Only '1' or '0' may lead the argument. The other 11 characters are left to
                // Convert.ToUInt64, which throws FormatException on a non-digit.
                if((i8TmpString1[0] != '1') && (i8TmpString1[0] != '0'))
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__FM);
                    return retVal;
                }
                if((u8Sys_OperatingMode != 1) && (u8Sys_OperatingMode != 2))
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__FM);
                    return retVal;
                }
                u64_frequency = System.Convert.ToUInt64(s1.Substring(1, 11), 10);          //Frequenza portante del comando
                // CFreq and Sign are set on the model before the range check, so they keep the new
                // values even when the command ends in a warning.
                dcfLO.CFreq = (long)u64_frequency;
                if(i8TmpString1[0] == '1') dcfLO.Sign = 1; else dcfLO.Sign = -1;

                u64_frequency = (ulong)dcfLO.OLFreq;                            //Frequenza OL calcolata
                // The derived LO must lie from 25 MHz to 6 GHz, and StepFreqMin must not be
                // negative. Otherwise the answer is a warning and nothing is written.
                if( (dcfLO.StepFreqMin >= 0) && (u64_frequency >= 25000000) && (u64_frequency <= 6000000000) )
                {
                    regVal = 0;
                    // Rebuilds the frequency the registers actually give: Reference × (Reg3 + Reg4
                    // / 2^24), rounded to the nearest integer, then divided. For example,
                    // Reference 50,000,000, Reg3 80 and Reg4 8,388,608 (0.5) give 4,025,000,000;
                    // with Reg2 × K = 4 that becomes 1,006,250,000.
                    double r1 = (dcfLO.Reg4 / (double)(1 << 24));      // DEN = 1<<24 costante
                    double r2 = (double)(dcfLO.Reg3) + r1;
                    // When fLO.K equals CODE_REQUEST_GET_FWVER (0xff), the rounded value is
                    // doubled and divided by Reg2 alone; otherwise it is divided by Reg2 × K. K is
                    // read from fLO here, while the other terms come from dcfLO.
                    if(fLO.K == CODE_REQUEST_GET_FWVER)
                    {
                        u64_frequency = (ulong)(Math.Floor(dcfLO.Reference * r2 + 0.5));
                        u64_frequency *= 2;
                        u64_frequency /= (uint)dcfLO.Reg2;
                    }
                    else
                    {
                        u64_frequency = (ulong)(Math.Floor(dcfLO.Reference * r2 + 0.5));
                        regVal = (uint)(dcfLO.Reg2 * dcfLO.K);
                        u64_frequency /= regVal;
                    }
                    regVal = 0;
                    // RegsChanged compares against dcfLOold, which only the DownConverterFLO
                    // setter updates. If neither the frequency nor the registers differ, the
                    // writes and the lock wait are skipped and only the answer is built.
                    bool pllRegsChanged = dcfLO.RegsChanged(dcfLOold);
                    if((u64Sys_Frequency != u64_frequency) || (pllRegsChanged == true))
                    {
                        // Each write returns 0 on success and SPI_ERROR_VALUE once its attempts
                        // fail, so OR-ing them leaves regVal at SPI_ERROR_VALUE if any single
                        // write failed. Register 0x0C comes first, then the VCO bias and tune
                        // words through register 5, then the mode-specific run.
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, dcfLO.VCOReg2_bias, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, dcfLO.VCOReg0_tune, SPI_ATTEMPTS_02);
                        // Both runs open and close with register 9 and write register 6 twice.
                        // Mode 1 uses the INT_ defaults and writes register 4 before 3; mode 2
                        // uses the FRAC_ defaults and writes 3 before 4.
                        if(u8Sys_OperatingMode == 1)
                        {
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_09, DEFAULT_INT_REG09, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_06, DEFAULT_INT_REG06, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_06, DEFAULT_INT_REG06, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_02, dcfLO.Reg2, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, dcfLO.VCOReg3_conf, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, NO_REG_VAL, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, NO_REG_VAL, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_04, dcfLO.Reg4, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_03, dcfLO.Reg3, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_09, DEFAULT_INT_REG09, SPI_ATTEMPTS_02);
                        }
                        else if(u8Sys_OperatingMode == 2)
                        {
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_09, DEFAULT_FRAC_REG09, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_06, DEFAULT_FRAC_REG06, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_06, DEFAULT_FRAC_REG06, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_02, dcfLO.Reg2, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, dcfLO.VCOReg3_conf, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, NO_REG_VAL, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_03, dcfLO.Reg3, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, NO_REG_VAL, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_04, dcfLO.Reg4, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
                            regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_09, DEFAULT_FRAC_REG09, SPI_ATTEMPTS_02);
                        }
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
                        // On failure the answer is 'FM!;', and u64Sys_Frequency keeps the value
                        // from the last successful programming.
                        if(regVal == SPI_ERROR_VALUE)
                        {
                            retVal = CAT_ANSWER_ERROR(CAT_CMD__FM);
                            return retVal;
                        }
                        // Stored as soon as the writes succeed, before lock is known.
                        u64Sys_Frequency = u64_frequency;
                        ushort i;
                        ushort lockDetectCnt = 0;
                        // Polls the lines up to LOCK_CYCLES_NUMBER times. The count rises on each
                        // good read that shows lock, is reset only when the read itself fails, and
                        // stays as it is after a good read without lock; reaching
                        // LOCK_DETECTION_NUMBER ends the wait. The answer is sent either way, with
                        // LOCKED taken from the last reading.
                        for(i = 0; i < LOCK_CYCLES_NUMBER; i++)
                        {
                            if(Sys_HwStatus() != 0)        //Attende il solo lock detect per ADF4355
                            {
                                if(LOCK_DETECT > 0) lockDetectCnt++;
                                if(lockDetectCnt >= LOCK_DETECTION_NUMBER) break;       //Esce al completamento del lock
                            }
                            else
                            {
                                lockDetectCnt = 0;                             //Riparte il conteggio dei campioni validi
                            }
                            System.Threading.Thread.Sleep(1);
                        }
                    }
                    // Also reached when nothing needed reprogramming; LOCK_DETECT then holds
                    // whatever the last status read left.
                    retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__FM_ANSWER_CODE);
                }
                else
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__FM);
                }
            }
            else
            {
                retVal = CAT_ANSWER_WARNING(CAT_CMD__FM);
            }
            return retVal;
        }


        /// <summary>
        /// 'FA;' reports the RF PLL frequency. The set form is 'FA' + 11-digit LO frequency + ';',
        /// for example 'FA01000000000;' for 1,000,000,000. Unlike FM, it writes the registers on
        /// every accepted set and rebuilds u64Sys_Frequency from them once the writes succeed.
        /// </summary>
        public int CommandFA(int terminatorIdx)
        {
            int retVal = 0;
            string s1 = "";

            if(terminatorIdx == CAT_READ_TERM_IDX__FA)
            {
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__FA_ANSWER_CODE);
            }

            else if(terminatorIdx == CAT_SET_TERM_IDX__FA)
            {
                s1 = sSpiCommand.Substring(2, sSpiCommand.Length - 3);
                // 11 characters means an 11-digit frequency with no sign digit; a non-digit makes
                // Convert.ToUInt64 throw.
                if(s1.Length != 11)
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__FA);
                    return retVal;
                }

                if((u8Sys_OperatingMode != 1) && (u8Sys_OperatingMode != 2))
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__FA);
                    return retVal;
                }

                ulong u64_frequency = System.Convert.ToUInt64(s1, 10);          //Frequenza OL del comando
                // The value goes straight into fLO.OLFreq, and StepFreq and the register words
                // below are read from fLO afterwards.
                fLO.OLFreq = (long)u64_frequency;
                if((fLO.StepFreq >= 0) && (u64_frequency >= 25000000) && (u64_frequency <= 6000000000))
                {
                    uint regVal = 0;
                    // Same write order and error folding as in CommandFM, using fLO's words.
                    regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
                    regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, fLO.VCOReg2_bias, SPI_ATTEMPTS_02);
                    regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, fLO.VCOReg0_tune, SPI_ATTEMPTS_02);
                    if(u8Sys_OperatingMode == 1)
                    {
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_09, DEFAULT_INT_REG09, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_06, DEFAULT_INT_REG06, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_06, DEFAULT_INT_REG06, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_02, fLO.Reg2, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, fLO.VCOReg3_conf, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, NO_REG_VAL, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, NO_REG_VAL, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_04, fLO.Reg4, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_03, fLO.Reg3, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_09, DEFAULT_INT_REG09, SPI_ATTEMPTS_02);
                    }
                    else if(u8Sys_OperatingMode == 2)
                    {
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_09, DEFAULT_FRAC_REG09, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_06, DEFAULT_FRAC_REG06, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_06, DEFAULT_FRAC_REG06, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_02, fLO.Reg2, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, fLO.VCOReg3_conf, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, NO_REG_VAL, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_03, fLO.Reg3, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, NO_REG_VAL, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_04, fLO.Reg4, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
                        regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_09, DEFAULT_FRAC_REG09, SPI_ATTEMPTS_02);
                    }
                    regVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
                    // On failure the answer is 'FA!;', u64Sys_Frequency keeps its previous value,
                    // and any writes before the failing one have already been sent.
                    if(regVal == SPI_ERROR_VALUE)
                    {
                        retVal = CAT_ANSWER_ERROR(CAT_CMD__FA);
                        return retVal;
                    }
                    // Same readback formula as in CommandFM, taken from fLO. In mode 1 the FA
                    // answer shows this value; in mode 2 it shows fLO.FineOLFreq instead.
                    double r1 = (fLO.Reg4 / (double)(1 << 24));      // DEN = 1<<24 costante
                    double r2 = (double)(fLO.Reg3) + r1;
                    if(fLO.K == CODE_REQUEST_GET_FWVER)
                    {
                        u64Sys_Frequency = (ulong)(Math.Floor(fLO.Reference * r2 + 0.5));
                        u64Sys_Frequency *= 2;
                        u64Sys_Frequency /= (uint)fLO.Reg2;
                    }
                    else
                    {
                        u64Sys_Frequency = (ulong)(Math.Floor(fLO.Reference * r2 + 0.5));
                        regVal = (uint)(fLO.Reg2 * fLO.K);
                        u64Sys_Frequency /= regVal;
                    }
                    ushort i;
                    ushort lockDetect = 0;
                    // Same lock poll as in CommandFM.
                    for(i = 0; i < LOCK_CYCLES_NUMBER; i++)
                    {
                        if(Sys_HwStatus() != 0)        //Attende il solo lock detect per ADF4355
                        {
                            if(LOCK_DETECT > 0) lockDetect++;
                            if(lockDetect >= LOCK_DETECTION_NUMBER) break;       //Esce al completamento del lock
                        }
                        else
                        {
                            lockDetect = 0;                             //Riparte il conteggio dei campioni validi
                        }
                        System.Threading.Thread.Sleep(1);
                    }
                    retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__FA_ANSWER_CODE);
                }
                else
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__FA);
                }
            }
            else
            {
                retVal = CAT_ANSWER_WARNING(CAT_CMD__FA);
            }
            return retVal;
        }


        /// <summary>
        /// Reads one PLL register with 'GR' + two hex digits + ';', such as 'GR04;'. Addresses
        /// 0x0D, 0x0E and anything above 0x13, as well as a failed read, get 'GR!;'. A good read is
        /// answered with the address and the value in 8 hex digits.
        /// </summary>
        public int CommandGR(int terminatorIdx)
        {
            int retVal = 0;
            string s1 = "";

            if(terminatorIdx == CAT_READ_TERM_IDX__GR)   //Spi Read
            {
                s1 = sSpiCommand.Substring(2, sSpiCommand.Length - 3);
                // With index 6 this length differs from 2 only when ';' is not the last character,
                // as in 'GR04;X'.
                if(s1.Length != 2)
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__GR);
                    return retVal;
                }
                // Convert.ToByte with base 16 throws FormatException on non-hex characters.
                byte spiRegAddr = System.Convert.ToByte(s1.Substring(0, 2), 16);
                if( (spiRegAddr == 0x0d) || (spiRegAddr == 0x0e) || (spiRegAddr > REG_ADDR_13) )
                {
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__GR);
                    return retVal;
                }
                // The address is stored before the read, so a failed read still changes
                // u8Spi_address, while u32Spi_value changes only on success.
                u8Spi_address = spiRegAddr;
                uint val = Sys_SpiXferWithAttempts(READ_OP, spiRegAddr, 0, SPI_ATTEMPTS_02);
                if(val == SPI_ERROR_VALUE)
                {
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__GR);
                    return retVal;
                }
                u32Spi_value = val;
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__GR_ANSWER_CODE);
            }
            else
            {
                retVal = CAT_ANSWER_WARNING(CAT_CMD__GR);
            }
            return retVal;
        }


        /// <summary>
        /// Writes one register with 'GW' + 2 hex address digits + 8 hex value digits + ';';
        /// 'GW040019999A;' writes 0x0019999A to register 4. Only addresses accepted by
        /// Sys_IsRegAddrOk (0x00 to 0x0C and 0x0F) are allowed, and a refused address gets a
        /// warning here rather than an error. The answer echoes the address and value.
        /// </summary>
        public int CommandGW(int terminatorIdx)
        {
            int retVal = 0;
            string s1 = "";

            if(terminatorIdx == CAT_SET_TERM_IDX__GW)   //Spi Write
            {
                s1 = sSpiCommand.Substring(2, sSpiCommand.Length - 3);
                if(s1.Length != 10)
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__GW);
                    return retVal;
                }
                byte spiRegAddr = System.Convert.ToByte(s1.Substring(0, 2), 16);
                if(Sys_IsRegAddrOk(spiRegAddr) == 0)
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__GW);
                    return retVal;
                }
                u8Spi_address = spiRegAddr;
                // Sys_SpiXfer sends only the low 24 bits of this value, while u32Spi_value keeps
                // all 32 for the answer.
                uint spiRegVal = System.Convert.ToUInt32(s1.Substring(2, 8), 16);
                uint val = Sys_SpiXferWithAttempts(WRITE_OP, spiRegAddr, spiRegVal, SPI_ATTEMPTS_02);
                if(val == SPI_ERROR_VALUE)
                {
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__GW);
                    return retVal;
                }
                u32Spi_value = spiRegVal;
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__GW_ANSWER_CODE);
            }
            else
            {
                retVal = CAT_ANSWER_WARNING(CAT_CMD__GW);
            }
            return retVal;
        }


        /// <summary>
        /// 'OP;' reports the mode as two digits. The set form is 'OP' + two digits + ';', each 0 to
        /// 3, and only the first picks the mode. It switches OUT_VEN off and back on, raises
        /// SPI_PLL_MODE, then writes the default registers for mode 1 or 2. Modes 0 and 3 pass the
        /// digit check but end with a warning after the switching, leaving the stored mode
        /// unchanged.
        /// </summary>
        public int CommandOP(int terminatorIdx)
        {
            int retVal = 0;

            if(terminatorIdx == CAT_READ_TERM_IDX__OP)   //Operating mode
            {
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__OP_ANSWER_CODE);
            }

            else if(terminatorIdx == CAT_SET_TERM_IDX__OP)   //Set Operating mode
            {
                byte[] i8TmpString = System.Text.Encoding.ASCII.GetBytes(sSpiCommand);
                // Index 6 puts ';' at 4, so characters 2 and 3 exist.
                if( (i8TmpString[2] < '0') || (i8TmpString[2] > '3') )
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__OP);
                    return retVal;
                }

                if( (i8TmpString[3] < '0') || (i8TmpString[3] > '3') )
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__OP);
                    return retVal;
                }

                // '0' to '3' are 0x30 to 0x33, so masking with 3 gives 0 to 3; '2' gives 2.
                byte opMode = (byte)(i8TmpString[2] & 3);

                // Sys_OutVen returns 0 both on a failed write and when the cached OUT_VEN bit
                // already matches, so this step needs the cached bit set. The initial 0xff in
                // u8Cy_HwLines, or a status read showing the line on, meets that.
                retVal = (int)Sys_OutVen(0);
                if(retVal == 0)
                {
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__OP);
                    return retVal;
                }

                // 150 ms off, then 250 ms after switching on, before SPI_PLL_MODE is written.
                // Sys_OutVen(0) also cleared SPI_PLL_MODE in the cache, so Sys_SpiPllMode(1) finds
                // it clear and writes it.
                System.Threading.Thread.Sleep(150);
                retVal = (int)Sys_OutVen(1);
                if(retVal == 0)
                {
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__OP);
                    return retVal;
                }

                System.Threading.Thread.Sleep(250);
                retVal = (int)Sys_SpiPllMode(1);
                if(retVal == 0)
                {
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__OP);
                    return retVal;
                }

                uint regVal;
                // Only modes 1 and 2 have default register sets.
                if( (opMode == 1) || (opMode == 2) )  //Static registers
                {
                    regVal = Sys_SpiXferOfOperatingModeSettings(opMode);
                    if(regVal == SPI_ERROR_VALUE)
                    {
                        retVal = CAT_ANSWER_ERROR(CAT_CMD__OP);
                        return retVal;
                    }
                    // The mode is stored, and copied to fLO and the global setting, only after all
                    // the default writes succeed.
                    u8Sys_OperatingMode = (byte)opMode;
                    fLO.OpMode = u8Sys_OperatingMode;
                    System.Threading.Thread.Sleep(150);
                    MainSolution.GlobalVar.pll1OpMode.UiVal = (int)u8Sys_OperatingMode;
                }
                else
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__OP);
                    return retVal;
                }
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__OP_ANSWER_CODE);
            }
            else
            {
                retVal = CAT_ANSWER_WARNING(CAT_CMD__OP);
            }
            return retVal;
        }


        /// <summary>
        /// Switches OUT_VEN: 'RG;' (index 4) reports it, and 'RG0;' or 'RG1;' (index 5) sets it.
        /// The decision uses OUT_VEN from the last status read, and nothing is sent when the
        /// request matches it, so the answer then just reports the current value.
        /// </summary>
        public int CommandRG(int terminatorIdx)
        {
            int retVal = 0;

            if(terminatorIdx == 4)
            {
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__RG_ANSWER_CODE);
            }

            else if(terminatorIdx == 5)
            {
                byte[] i8TmpString = System.Text.Encoding.ASCII.GetBytes(sSpiCommand);
                if( (i8TmpString[2] != '0') && (i8TmpString[2] != '1') )
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__RG);
                    return retVal;
                }

                // regChanged0 means switching on (line off, '1' asked); regChanged1 means
                // switching off.
                bool regChanged0 = ((OUT_VEN == 0) && (i8TmpString[2] == '1')) ? true : false;
                bool regChanged1 = ((OUT_VEN == 1) && (i8TmpString[2] == '0')) ? true : false;
                if(regChanged0 || regChanged1)
                {
                    // '0' and '1' are 0x30 and 0x31, so & 1 gives the flag. Sys_OutVen decides
                    // from the cached byte rather than OUT_VEN, and if that bit already matches it
                    // returns 0, which also ends in 'RG!;'.
                    retVal = (int)Sys_OutVen((i8TmpString[2] & 1));
                    if(retVal == 0)
                    {
                        retVal = CAT_ANSWER_ERROR(CAT_CMD__RG);
                        return retVal;
                    }
                }
                // Switching off waits 150 ms; switching on waits 250 ms and then raises
                // SPI_PLL_MODE, as CommandOP does.
                if(regChanged1) System.Threading.Thread.Sleep(150);
                if(regChanged0)
                {
                    System.Threading.Thread.Sleep(250);
                    retVal = (int)Sys_SpiPllMode(1);
                    if(retVal == 0)
                    {
                        retVal = CAT_ANSWER_ERROR(CAT_CMD__RG);
                        return retVal;
                    }
                }

                // After a change, a fresh status read 10 ms later refreshes OUT_VEN, so the answer
                // shows the line as read back, not as requested.
                if(regChanged0 || regChanged1)
                {
                    System.Threading.Thread.Sleep(10);
                    retVal = (int)Sys_HwStatus();
                    if(retVal == 0)
                    {
                        retVal = CAT_ANSWER_ERROR(CAT_CMD__RG);
                        return retVal;
                    }
                }
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__RG_ANSWER_CODE);
            }
            else
            {
                retVal = CAT_ANSWER_WARNING(CAT_CMD__RG);
            }
            return retVal;
        }


        /// <summary>
        /// 'ST;' reads the lines and answers with the mode and the four bits, for example
        /// 'ST02|1110;' for mode 2 with lock, OUT_VEN and SPI_PLL_MODE set and calibration off. A
        /// failed read gives 'ST!;'.
        /// </summary>
        public int CommandST(int terminatorIdx)
        {
            int retVal = 0;

            if(terminatorIdx == CAT_READ_TERM_IDX__ST)
            {
                retVal = (int)Sys_HwStatus();
                if(retVal == 0)
                {
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__ST);
                    return retVal;
                }
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__ST_ANSWER_CODE);
            }
            else
            {
                retVal = CAT_ANSWER_WARNING(CAT_CMD__ST);
            }
            return retVal;
        }


        /// <summary>
        /// On 'VSM;' this reads the firmware version, checks it against the minimums, reads the
        /// lines, and reads PLL register 0, which must not be zero. Initialized is set only when
        /// every step passes; each failure clears useHW and appends a reason to Status. For version
        /// 1.5 a good answer starts 'VSM001.005ID', followed by register 0 in 8 hex digits and ';'.
        /// </summary>
        public int CommandVS(int terminatorIdx)
        {
            int retVal = 0;

            // Set even for a malformed VS, so a VS with the wrong form also turns Enabled off
            // unless an earlier VS already set Initialized.
            isSentVScommand = true;
            if(terminatorIdx == CAT_READ_TERM_IDX__VS)
            {
                byte[] i8TmpString = System.Text.Encoding.ASCII.GetBytes(sSpiCommand);
                // Index 5 only says ';' is at position 3; this checks that the third character is
                // 'M'.
                if(i8TmpString[2] != 'M')
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__VS);
                    return retVal;
                }

                // Fills FW_HIGH_VERSION and FW_LOW_VERSION, which the check below and the answer
                // use.
                retVal = (int)Sys_FwVersion();
                if(retVal == 0)
                {
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__VS);
                    useHW = false;
                    Status += "Disable hw communication" + Environment.NewLine;
                    return retVal;
                }
                System.Threading.Thread.Sleep(100);
                // The parts are compared separately: the high byte must be at least
                // MIN_FW_HIGH_VERSION and the low byte at least MIN_FW_LOW_VERSION.
                if((FW_HIGH_VERSION < MIN_FW_HIGH_VERSION) || (FW_LOW_VERSION < MIN_FW_LOW_VERSION))
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__VS);
                    useHW = false;
                    Status += "Fw Version invalid (< " + MIN_FW_HIGH_VERSION.ToString() + "." + MIN_FW_LOW_VERSION.ToString() + "). Disable hw communication" + Environment.NewLine;
                    return retVal;
                }

                // Also refreshes the line fields before the register read.
                retVal = (int)Sys_HwStatus();
                if(retVal == 0)
                {
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__VS);
                    useHW = false;
                    Status += "Get PLL status failed. Disable hw communication" + Environment.NewLine;
                    return retVal;
                }

                uint val = Sys_SpiXferWithAttempts(READ_OP, REG_ADDR_00, 0, SPI_ATTEMPTS_02);
                if(val == SPI_ERROR_VALUE)
                {
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__VS);
                    useHW = false;
                    Status += "Disable hw communication" + Environment.NewLine;
                    return retVal;
                }
                u32Spi_value = val;
                if(val == 0)
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__VS);
                    useHW = false;
                    Status += "ID PLL invalid. Disable hw communication" + Environment.NewLine;
                    return retVal;
                }
                // Nothing in this class clears Initialized, so a later VS failure only clears
                // useHW, which the Enabled setter can restore.
                Initialized = true;
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__VS_ANSWER_CODE);
            }
            else
            {
                retVal = CAT_ANSWER_WARNING(CAT_CMD__VS);
                return retVal;
            }
            return retVal;
        }


        /// <summary>
        /// 'CB;' reports the calibration line, and 'CB0;' or 'CB1;' switches it through
        /// Sys_Calibration. Asking for the state the cached byte already has makes Sys_Calibration
        /// return 0, which gives 'CB!;'.
        /// </summary>
        public int CommandCB(int terminatorIdx)
        {
            int retVal = 0;

            if(terminatorIdx == CAT_READ_TERM_IDX__CB)
            {
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__CB_ANSWER_CODE);
            }

            else if(terminatorIdx == CAT_SET_TERM_IDX__CB)
            {
                byte[] i8TmpString = System.Text.Encoding.ASCII.GetBytes(sSpiCommand);
                if( (i8TmpString[2] != '0') && (i8TmpString[2] != '1') )
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__CB);
                    return retVal;
                }
                // '0' is 0x30 and '1' is 0x31, so & 1 yields the flag.
                uint calibFlag = (uint)(i8TmpString[2] & 1);
                retVal = (int)Sys_Calibration((int)calibFlag);
                if(retVal == 0)
                {
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__CB);
                    return retVal;
                }
                // Updated here so the answer shows the new state without a status read.
                CALIBRATION = (int)calibFlag;
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__CB_ANSWER_CODE);
            }
            else
            {
                retVal = CAT_ANSWER_WARNING(CAT_CMD__CB);
                return retVal;
            }

            return retVal;
        }


        /// <summary>
        /// 'OF;' and 'OF1;' read the frequency offset from EEPROM into s64Sys_FreqOffset; 'OF0;'
        /// sets it to 0 without touching the EEPROM. A failed read also leaves 0 and answers
        /// 'OF!;'. The answer is a sign and 10 digits, so -1234 gives 'OF-0000001234;'.
        /// </summary>
        public int CommandOF(int terminatorIdx)
        {
            int retVal = 0;
            long foffset = 0;

            if(terminatorIdx == CAT_READ_TERM_IDX__OF)
            {
                retVal = (int)Sys_GetEEpromOffset(ref foffset);
                if(retVal == 0)
                {
                    s64Sys_FreqOffset = 0;
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__OF);
                    return retVal;
                }
                else
                {
                    s64Sys_FreqOffset = foffset;
                }
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__OF_ANSWER_CODE);
            }
            else if(terminatorIdx == CAT_SET_TERM_IDX__OF)
            {
                byte[] i8TmpString = System.Text.Encoding.ASCII.GetBytes(sSpiCommand);
                if( (i8TmpString[2] != '0') && (i8TmpString[2] != '1') )
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__OF);
                    return retVal;
                }
                // '1' reloads from EEPROM; '0' leaves foffset at 0, which the else branch below
                // then stores.
                if(i8TmpString[2] == '1')
                {
                    retVal = (int)Sys_GetEEpromOffset(ref foffset);
                }
                else if(i8TmpString[2] == '0')
                {
                    s64Sys_FreqOffset = 0;
                    retVal = 1;
                }
                if(retVal == 0)
                {
                    s64Sys_FreqOffset = 0;
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__OF);
                    return retVal;
                }
                else
                {
                    s64Sys_FreqOffset = foffset;
                }
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__OF_ANSWER_CODE);
            }
            else
            {
                retVal = CAT_ANSWER_WARNING(CAT_CMD__OF);
            }
            return retVal;
        }


        /// <summary>
        /// Same pattern as CommandOF for the level offset, the float stored 4 bytes after the
        /// frequency offset. 'OL0;' sets it to zero, and 'OL;' and 'OL1;' reload it.
        /// </summary>
        public int CommandOL(int terminatorIdx)
        {
            int retVal = 0;
            float offset = 0;

            if(terminatorIdx == CAT_READ_TERM_IDX__OL)
            {
                retVal = (int)Sys_GetEEpromOffset(ref offset);
                if(retVal == 0)
                {
                    dSys_LevOffset = 0;
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__OL);
                    return retVal;
                }
                else
                {
                    dSys_LevOffset = offset;
                }
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__OL_ANSWER_CODE);
            }
            else if(terminatorIdx == CAT_SET_TERM_IDX__OL)
            {
                byte[] i8TmpString = System.Text.Encoding.ASCII.GetBytes(sSpiCommand);
                if( (i8TmpString[2] != '0') && (i8TmpString[2] != '1') )
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__OL);
                    return retVal;
                }
                if(i8TmpString[2] == '1')
                {
                    retVal = (int)Sys_GetEEpromOffset(ref offset);
                }
                else if(i8TmpString[2] == '0')
                {
                    dSys_LevOffset = 0;
                    retVal = 1;
                }
                if(retVal == 0)
                {
                    dSys_LevOffset = 0;
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__OL);
                    return retVal;
                }
                else
                {
                    dSys_LevOffset = offset;
                }
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__OL_ANSWER_CODE);
            }
            else
            {
                retVal = CAT_ANSWER_WARNING(CAT_CMD__OL);
            }
            return retVal;
        }


        /// <summary>
        /// Writes an offset to EEPROM. 'EE1' + sign + 10 digits + ';' (index 16) stores the
        /// frequency offset, so 'EE1-0000001234;' stores -1234 and answers in the OF form. 'EE2' +
        /// sign + 5 characters + ';' (index 11) stores the level offset, so 'EE2+003.5;' stores 3.5
        /// and answers in the OL form. There is no read form, and any other index gets a warning.
        /// </summary>
        public int CommandEE(int terminatorIdx)
        {
            int retVal = 0;
            long foffset = 0;
            float offset = 0;
            string s1 = "";

            if(terminatorIdx == CAT_SET_TERM_IDX__EE1)
            {
                s1 = sSpiCommand.Substring(2, sSpiCommand.Length - 3);
                if(s1.Length != 12)
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__EE);
                    return retVal;
                }
                // Checks the subcommand digit and the sign; the digits themselves are left to
                // Convert.ToInt64, which throws FormatException on anything else.
                byte[] i8TmpString1 = System.Text.Encoding.ASCII.GetBytes(s1.Substring(0, 2));
                if(i8TmpString1[0] != '1')
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__EE);
                    return retVal;
                }
                if( (i8TmpString1[1] != '-') && (i8TmpString1[1] != '+') )
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__EE);
                    return retVal;
                }

                // Substring(1, 11) keeps the sign with the digits, so '1-0000001234' parses to
                // -1234. Sys_SetEEpromOffset stores it as a 32-bit int, and Convert.ToInt32 throws
                // OverflowException for 10-digit values beyond the Int32 range.
                foffset = System.Convert.ToInt64(s1.Substring(1, 11), 10);
                retVal = (int)Sys_SetEEpromOffset(foffset);
                if(retVal == 0)
                {
                    s64Sys_FreqOffset = 0;
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__EE);
                    return retVal;
                }
                else
                {
                    s64Sys_FreqOffset = foffset;
                }
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__OF_ANSWER_CODE);
            }
            else if(terminatorIdx == CAT_SET_TERM_IDX__EE2)
            {
                s1 = sSpiCommand.Substring(2, sSpiCommand.Length - 3);
                if(s1.Length != 7)
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__EE);
                    return retVal;
                }
                byte[] i8TmpString2 = System.Text.Encoding.ASCII.GetBytes(s1.Substring(0, 2));
                if(i8TmpString2[0] != '2')
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__EE);
                    return retVal;
                }
                if( (i8TmpString2[1] != '-') && (i8TmpString2[1] != '+') )
                {
                    retVal = CAT_ANSWER_WARNING(CAT_CMD__EE);
                    return retVal;
                }

                // Drops the leading '2' and keeps the sign and number, such as '+003.5'.
                s1 = s1.Substring(1, 6);
                string decFormation = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                System.Globalization.CultureInfo uScult = new System.Globalization.CultureInfo("en-US");
                string decSeparator = uScult.NumberFormat.NumberDecimalSeparator;
                if(decSeparator != decFormation)
                {
                    int decIndex = s1.IndexOf(decSeparator);
                    if(decIndex >= 0)
                    {
                        string s2 = s1.Substring(0, decIndex) + decFormation + s1.Substring(decIndex + 1);
                        s1 = s2;
                    }
                }

                double r1 = System.Convert.ToDouble(s1);
                // Round-trips the value through its current-culture string and keeps what TryParse
                // gives back. The result is then narrowed to float, the size stored in EEPROM, so
                // 3.5 is kept exactly but a decimal such as 0.1 only to float precision.
                double.TryParse(r1.ToString(), out r1);     //limita per i digits significativi
                offset = (float)r1;
                retVal = (int)Sys_SetEEpromOffset(offset);
                if(retVal == 0)
                {
                    dSys_LevOffset = 0;
                    retVal = CAT_ANSWER_ERROR(CAT_CMD__EE);
                    return retVal;
                }
                else
                {
                    dSys_LevOffset = offset;
                }
                retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__OL_ANSWER_CODE);
            }
            else
            {
                retVal = CAT_ANSWER_WARNING(CAT_CMD__EE);
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// Answer text of the last CAT_ANSWER call. Each call replaces it, and the WARNING and
        /// ERROR helpers then rewrite its start.
        /// </summary>
        private string sSpiResponse = "";

        /// <summary>
        /// Builds 'WG?;' and writes the command name over its first characters: for 'FM' the result
        /// is 'FM' + '?;' = 'FM?;'. The name must be no longer than that base answer, which holds
        /// for two-letter names. Returns 4.
        /// </summary>
        public int CAT_ANSWER_WARNING(string command)
        {
            int retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__WARNING_ANSWER_CODE);
            string s1 = command + sSpiResponse.Substring(command.Length, sSpiResponse.Length - command.Length);
            sSpiResponse = s1;
            return retVal;
        }

        /// <summary>
        /// Same for errors: 'ER!;' becomes 'FM!;' for FM, so the caller can tell which command
        /// failed.
        /// </summary>
        public int CAT_ANSWER_ERROR(string command)
        {
            int retVal = CAT_ANSWER(CAT_BYTE_TO_SEND__ERROR_ANSWER_CODE);
            string s1 = command + sSpiResponse.Substring(command.Length, sSpiResponse.Length - command.Length);
            sSpiResponse = s1;
            return retVal;
        }

        /// <summary>
        /// Builds the answer text for one answer code from the current fields, stores it in
        /// sSpiResponse, and returns the code's count minus 2. The per-command answers report state
        /// (frequencies, lines, offsets) as it is at the moment of the call, so callers update
        /// fields first. Any code without a case, including
        /// CAT_BYTE_TO_SEND__UNKNOWN_CMD_ANSWER_CODE, gets the default 'UN#;'.
        /// </summary>
        public int CAT_ANSWER(int answer_code)
        {
            string s1 = "";
            int answer_length = 0;

            switch(answer_code)
            {
                case CAT_BYTE_TO_SEND__WARNING_ANSWER_CODE:
                    //warning answer
                    s1 = CAT_WARNING + CAT_TERMINATOR;
                    answer_length = CAT_BYTE_TO_SEND__WARNING_ANSWER;
                    break;
                case CAT_BYTE_TO_SEND__ERROR_ANSWER_CODE:
                    //error answer
                    s1 = CAT_ERROR + CAT_TERMINATOR;
                    answer_length = CAT_BYTE_TO_SEND__ERROR_ANSWER;
                    break;
                case CAT_BYTE_TO_SEND__EEP_ERROR_ANSWER_CODE:
                    //error answer
                    s1 = CAT_EEP_ERROR + CAT_TERMINATOR;
                    answer_length = CAT_BYTE_TO_SEND__EEP_ERROR_ANSWER;
                    break;
                case CAT_BYTE_TO_SEND__DISABLED_CMD_ANSWER_CODE:
                    //disabled answer
                    s1 = CAT_DISABLED_CMD + CAT_TERMINATOR;
                    answer_length = CAT_BYTE_TO_SEND__DISABLED_CMD_ANSWER;
                    break;

                case CAT_BYTE_TO_SEND__CB_ANSWER_CODE:
                    //calibration answer
                    s1 = CAT_CMD__CB + CALIBRATION.ToString("D1") + CAT_TERMINATOR;
                    answer_length = CAT_BYTE_TO_SEND__CB_ANSWER;
                    break;

                case CAT_BYTE_TO_SEND__FM_ANSWER_CODE:
                    //set the frequency at Tracking Generator(d11)
                    if(u8Sys_OperatingMode == 1)
                    {
                        // Mode 1 answer: the name, then lines for the carrier, coarse LO,
                        // remainder and nominal LO, each 11 digits, then the lock state. Lines are
                        // separated by Environment.NewLine, so the text length depends on the
                        // platform.
                        s1 = CAT_CMD__FM + Environment.NewLine;
                        s1 += "CF" + dcfLO.CFreq.ToString("D11") + Environment.NewLine;
                        s1 += "LO1" + dcfLO.CoarseOLFreq.ToString("D11") + Environment.NewLine;
                        s1 += "REM" + dcfLO.DeltaOLFreq.ToString("D11") + Environment.NewLine;
                        s1 += "NOM" + dcfLO.OLFreq.ToString("D11") + Environment.NewLine;
                        // LOCK_DETECT comes from the last status read; after a set FM that is the
                        // last read of the lock poll.
                        if(LOCK_DETECT == 1)
                        {
                            s1 += "LOCKED: YES" + CAT_TERMINATOR;
                        }
                        else
                        {
                            s1 += "LOCKED:  NO" + CAT_TERMINATOR;
                        }
                        answer_length = CAT_BYTE_TO_SEND__FM_INT_ANSWER;
                    }
                    else
                    {
                        // Other modes replace the coarse and remainder values with the fine LO and
                        // the error, each shown with three decimals.
                        s1 = CAT_CMD__FM + Environment.NewLine;
                        s1 += "CF" + dcfLO.CFreq.ToString("D11") + Environment.NewLine;
                        // Splits a double into whole part and thousandths, rounding half away from
                        // zero. 1234.5678 gives 1234 and (long)(1234567.8 + 0.5) - 1234000 = 568,
                        // printed '00000001234.568'. For -12.3456 the whole part is -12, the
                        // thousandths are |-12346 + 12000| = 346, and D11 prints
                        // '-00000000012.346'.
                        long i0 = (long)dcfLO.FineOLFreq;
                        long i1 = 0;
                        if(i0 < 0)
                        {
                            i1 = (long)(dcfLO.FineOLFreq * 1000.0 - 0.5);
                            i1 -= i0 * 1000;
                            i1 = Math.Abs(i1);
                        }
                        else
                        {
                            i1 = (long)(dcfLO.FineOLFreq * 1000.0 + 0.5);
                            i1 -= i0 * 1000;
                        }
                        s1 += "LO1" + i0.ToString("D11") + "." + i1.ToString("D3") + Environment.NewLine;
                        i0 = (long)dcfLO.ErrorFreq;
                        i1 = 0;
                        if(i0 < 0)
                        {
                            i1 = (long)(dcfLO.ErrorFreq * 1000.0 - 0.5);
                            i1 -= i0 * 1000;
                            i1 = Math.Abs(i1);
                        }
                        else
                        {
                            i1 = (long)(dcfLO.ErrorFreq * 1000.0 + 0.5);
                            i1 -= i0 * 1000;
                        }
                        s1 += "ERR" + i0.ToString("D11") + "." + i1.ToString("D3") + Environment.NewLine;
                        s1 += "NOM" + dcfLO.OLFreq.ToString("D11") + Environment.NewLine;
                        if(LOCK_DETECT == 1)
                        {
                            s1 += "LOCKED: YES" + CAT_TERMINATOR;
                        }
                        else
                        {
                            s1 += "LOCKED:  NO" + CAT_TERMINATOR;
                        }
                        answer_length = CAT_BYTE_TO_SEND__FM_FRAC_ANSWER;
                    }
                    break;

                case CAT_BYTE_TO_SEND__FA_ANSWER_CODE:
                    //set the frequency at RF PLL(d11)
                    if(u8Sys_OperatingMode == 1)
                    {
                        // In mode 1 the answer shows u64Sys_Frequency, the value rebuilt from the
                        // registers, such as 'FA01000000000 LOCKED: YES;' (26 characters, 28 - 2).
                        s1 = CAT_CMD__FA + u64Sys_Frequency.ToString("D11");
                        if(LOCK_DETECT == 1)
                        {
                            s1 += " LOCKED: YES" + CAT_TERMINATOR;
                        }
                        else
                        {
                            s1 += " LOCKED:  NO" + CAT_TERMINATOR;
                        }
                        answer_length = CAT_BYTE_TO_SEND__FA_INT_ANSWER;
                    }
                    else
                    {
                        // Other modes show fLO.FineOLFreq with three decimals, split the same way
                        // as in the FM answer.
                        long i0 = (long)fLO.FineOLFreq;
                        long i1 = 0;
                        if(i0 < 0)
                        {
                            i1 = (long)(fLO.FineOLFreq * 1000.0 - 0.5);
                            i1 -= i0 * 1000;
                            i1 = Math.Abs(i1);
                        }
                        else
                        {
                            i1 = (long)(fLO.FineOLFreq * 1000.0 + 0.5);
                            i1 -= i0 * 1000;
                        }
                        s1 = CAT_CMD__FA + i0.ToString("D11") + "." + i1.ToString("D3");
                        if(LOCK_DETECT == 1)
                        {
                            s1 += " LOCKED: YES" + CAT_TERMINATOR;
                        }
                        else
                        {
                            s1 += " LOCKED:  NO" + CAT_TERMINATOR;
                        }
                        answer_length = CAT_BYTE_TO_SEND__FA_FRAC_ANSWER;
                    }
                    break;

                // GR and GW share one format, the address as 2 hex digits and the value as 8, such
                // as 'GR040019999A;'.
                case CAT_BYTE_TO_SEND__GR_ANSWER_CODE:
                    //spi read
                    s1 = CAT_CMD__GR + u8Spi_address.ToString("X2") + u32Spi_value.ToString("X8") + CAT_TERMINATOR;
                    answer_length = CAT_BYTE_TO_SEND__GR_ANSWER;
                    break;

                case CAT_BYTE_TO_SEND__GW_ANSWER_CODE:
                    //spi write
                    s1 = CAT_CMD__GW + u8Spi_address.ToString("X2") + u32Spi_value.ToString("X8") + CAT_TERMINATOR;
                    answer_length = CAT_BYTE_TO_SEND__GW_ANSWER;
                    break;

                // Mode as two digits, such as 'OP02;'.
                case CAT_BYTE_TO_SEND__OP_ANSWER_CODE:
                    //Operating mode
                    s1 = CAT_CMD__OP + u8Sys_OperatingMode.ToString("D2");
                    s1 += CAT_TERMINATOR;
                    answer_length = CAT_BYTE_TO_SEND__OP_ANSWER;
                    break;

                case CAT_BYTE_TO_SEND__RG_ANSWER_CODE:
                    //regulator
                    s1 = CAT_CMD__RG + OUT_VEN.ToString("D1") + CAT_TERMINATOR;
                    answer_length = CAT_BYTE_TO_SEND__RG_ANSWER;
                    break;

                // Packs the mode and bits: 'ST' + two mode digits + '|' + LOCK_DETECT, OUT_VEN,
                // SPI_PLL_MODE and CALIBRATION, such as 'ST01|1100;'.
                case CAT_BYTE_TO_SEND__ST_ANSWER_CODE:
                    //status
                    s1 = CAT_CMD__ST + u8Sys_OperatingMode.ToString("D2");
                    s1 += "|";
                    s1 += LOCK_DETECT.ToString("D1");
                    s1 += OUT_VEN.ToString("D1");
                    s1 += SPI_PLL_MODE.ToString("D1");
                    s1 += CALIBRATION.ToString("D1");
                    s1 += CAT_TERMINATOR;
                    answer_length = CAT_BYTE_TO_SEND__ST_ANSWER;
                    break;

                // Version as high.low with three digits each, then the register 0 value read by
                // VS.
                case CAT_BYTE_TO_SEND__VS_ANSWER_CODE:
                    //set version
                    s1 = "VSM" + FW_HIGH_VERSION.ToString("D3") + "." + FW_LOW_VERSION.ToString("D3");
                    s1 += "ID" + u32Spi_value.ToString("X8");
                    s1 += CAT_TERMINATOR;
                    answer_length = CAT_BYTE_TO_SEND__VS_ANSWER;
                    break;

                // Sign, then the magnitude in 10 digits; 0 prints as 'OF+0000000000;'.
                case CAT_BYTE_TO_SEND__OF_ANSWER_CODE:
                    //frequency offset
                    long foffset = s64Sys_FreqOffset;
                    if(s64Sys_FreqOffset < 0)
                    {
                        foffset = Math.Abs(s64Sys_FreqOffset);
                        s1 = CAT_CMD__OF + "-" + foffset.ToString("D10") + CAT_TERMINATOR;
                    }
                    else s1 = CAT_CMD__OF + "+" + foffset.ToString("D10") + CAT_TERMINATOR;
                    answer_length = CAT_BYTE_TO_SEND__OF_ANSWER;
                    break;

                // One decimal, rounding half away from zero. 3.75 gives 3 and (int)(37.5 + 0.5) -
                // 30 = 8, printed 'OL+003.8;'; -2.25 gives -2 and |(int)(-22.5 - 0.5) + 20| = 3,
                // printed 'OL-002.3;'.
                case CAT_BYTE_TO_SEND__OL_ANSWER_CODE:
                    //level offset
                    int ivalue = (int)dSys_LevOffset;
                    int idecimal = 0;
                    if(dSys_LevOffset < 0)
                    {
                        idecimal = (int)(dSys_LevOffset * 10.0 - 0.5);
                        idecimal -= ivalue * 10;
                        idecimal = Math.Abs(idecimal);
                        s1 = CAT_CMD__OL + "-" + Math.Abs(ivalue).ToString("D3") + "." + idecimal.ToString("D1") + CAT_TERMINATOR;
                    }
                    else
                    {
                        idecimal = (int)(dSys_LevOffset * 10.0 + 0.5);
                        idecimal -= ivalue * 10;
                        s1 = CAT_CMD__OL + "+" + ivalue.ToString("D3") + "." + idecimal.ToString("D1") + CAT_TERMINATOR;
                    }
                    answer_length = CAT_BYTE_TO_SEND__OL_ANSWER;
                    break;

                default:
                    //unknown command
                    s1 = CAT_UNKNOWN_CMD + CAT_TERMINATOR;
                    answer_length = CAT_BYTE_TO_SEND__UNKNOWN_CMD_ANSWER;
                    break;
            }

            sSpiResponse = s1;
            // Subtracting 2 turns the table count into the returned length: for ST, 12 - 2 = 10
            // matches the 10 characters of 'ST01|1100;'.
            answer_length -= 2;
            return answer_length;
        }
        #endregion


        #region "Metodi specifici comunicazione SPI"
        /*
          Accesso ai registri PLL
        */
        private uint Sys_SpiXferWithAttempts(byte rw, byte rAddr, uint rVal, byte attempts)
        {
            // Retries Sys_SpiXfer up to attempts times and stops at the first non-negative result.
            // A read returns the register value, or SPI_ERROR_VALUE when every attempt failed. A
            // write returns 0 on success and SPI_ERROR_VALUE on failure, so callers can OR many
            // writes and test once. An attempts of 0 makes no transfer and returns
            // SPI_ERROR_VALUE.
            int val = -1;
            uint spiVal = 0;

            for(int i = 0; i < attempts; i++)
            {
                val = Sys_SpiXfer(rw, rAddr, rVal);
                // A negative result is a failure; 0 or more ends the retries.
                if(val >= 0) break;
            }

            if(rw != 0)
            {
                spiVal = (uint)val;
            }
            else
            {
                if(val < 0) spiVal = (uint)val;
                else spiVal = 0;
            }
            return spiVal;
        }

        /// <summary>
        /// Raw text of the command being handled. Sys_DecodeCommand sets it, and every Command
        /// method reads it.
        /// </summary>
        private string sSpiCommand = "";

        /// <summary>
        /// One PLL register access as a vendor control transfer, returning the value or -1. A read
        /// sends request 0xf6 with the address and read bit in the high byte of wValue and gets 4
        /// bytes, most significant first, so bytes 00 19 99 9A give 0x0019999A. A write packs the
        /// value into the request itself and expects a 1-byte reply.
        /// </summary>
        private int Sys_SpiXfer(byte readWrite, byte regAddr, uint regVal)
        {
            bool isDone = false;
            int retVal = -1;

            byte[] buffer = new byte[1];
            ushort spiIndex = 0;
            ushort spiValue = 0;

            if(readWrite > 0)
            {
                //Read Registry
                spiValue = (byte)(regAddr & ADDR_MASK);
                //Set up the read-bit
                spiValue |= (ushort)RW_BIT_MASK;
                // Moves the address and read bit into the high byte: address 0x04 becomes 0x4400.
                spiValue <<= 8;             //Most significant nibble
                buffer = new byte[4];
                Array.Clear(buffer, 0, buffer.Length);

                isDone = CmdCyControlXfer(VEND_REQUEST_RECV, CODE_REQUEST_GET_PLLREG, spiIndex, spiValue, ref buffer);
                if( (isDone) && (buffer.Length == 4) )
                {
                    retVal = (int)(buffer[0] << 24);
                    retVal |= (int)(buffer[1] << 16);
                    retVal |= (int)(buffer[2] << 8);
                    retVal |= (int)buffer[3];

                    Status += "Rd " + regAddr.ToString("X2") + "-" + regVal.ToString("X6") + Environment.NewLine;
                }
                else
                {
                    Status += "Error read SPI reg " + regAddr.ToString("X2") + Environment.NewLine;
                }
            }
            else
            {
                //Write Registry
                spiValue = (byte)(regAddr & ADDR_MASK);
                // For a write, wValue holds the address in its high byte and value bits 16-23 in
                // its low byte, and wIndex holds bits 0-15. Writing 0x0019999A to register 4 sends
                // wValue 0x0419 and wIndex 0x999A; bits 24-31 are not sent.
                spiValue <<= 8;            //Most significant nibble
                spiValue |= (ushort)((regVal >> 16) & byte.MaxValue);
                spiIndex = (ushort)(regVal & 0xffff);
                buffer = new byte[1];
                Array.Clear(buffer, 0, buffer.Length);

                // The write also uses the device-to-host request type, since the firmware answers
                // with one byte. Success needs that byte to equal CODE_REQUEST_SET_PLLREG.
                isDone = CmdCyControlXfer(VEND_REQUEST_RECV, CODE_REQUEST_SET_PLLREG, spiIndex, spiValue, ref buffer);
                if( (isDone) && (buffer[0] == CODE_REQUEST_SET_PLLREG) )
                {
                    retVal = (int)regVal;

                    Status += "Wr " + regAddr.ToString("X2") + "-" + regVal.ToString("X6") + Environment.NewLine;
                }
                else
                {
                    Status += "Error write SPI reg " + regAddr.ToString("X2") + "-" + regVal.ToString("X6") + Environment.NewLine;
                }
            }
            return retVal;
        }
        #endregion


        #region "Metodi specifici HW interface"
        /// <summary>
        /// Returns 1 for 0x00 to 0x0C and for 0x0F, the addresses CommandGW may write; GR's own
        /// check allows addresses up to 0x13.
        /// </summary>
        private uint Sys_IsRegAddrOk(byte regAddr)
        {
            if((regAddr == 0x0d) || (regAddr == 0x0e) || (regAddr > REG_ADDR_0F)) return 0; else return 1;
        }

        /// <summary>
        /// Reads two bytes with request 0xff into FW_HIGH_VERSION and FW_LOW_VERSION and returns 1
        /// on success; on failure both keep their previous values.
        /// </summary>
        private uint Sys_FwVersion()
        {
            uint u32retVal = 0;
            byte[] buffer = new byte[2];
            Array.Clear(buffer, 0, buffer.Length);
            if(CmdCyControlXfer(VEND_REQUEST_RECV, CODE_REQUEST_GET_FWVER, 0, 0, ref buffer) && (buffer.Length == 2) )
            {
                FW_HIGH_VERSION = buffer[0];
                FW_LOW_VERSION = buffer[1];
                u32retVal = 1;
            }
            if(u32retVal == 1)
            {
                Status += "Read fw Version OK" + Environment.NewLine;
            }
            else
            {
                Status += "Error read fw Version " + Environment.NewLine;
            }
            return u32retVal;
        }

        /// <summary>
        /// Reads the HW_LINES byte. The buffer is preset to 0xff and set back to it after a failed
        /// transfer, so 0xff is the failure value Sys_HwStatus tests for.
        /// </summary>
        private byte Sys_HwLines()
        {
            byte[] buffer = new byte[1];

            buffer[0] = CODE_REQUEST_GET_FWVER;

            if( !CmdCyControlXfer(VEND_REQUEST_RECV, CODE_REQUEST_HWLINES, 0, 0, ref buffer) || (buffer.Length != 1) )
            {
                buffer[0] = CODE_REQUEST_GET_FWVER;
            }

            if(buffer[0] == 0xff)
            {
                Status += "Error read HwLines " + Environment.NewLine;
            }
            else
            {
                Status += "Read HwLines OK" + Environment.NewLine;
            }
            return buffer[0];
        }

        /// <summary>
        /// Writes the whole HW_LINES byte with a host-to-device request and returns 1 on success.
        /// Callers pass the cached byte with one bit changed, so the other lines are written back
        /// as cached.
        /// </summary>
        private uint Sys_HwLines(byte hwLines)
        {
            uint u32retVal = 0;
            byte[] buffer = new byte[1];
            buffer = new byte[1];
            buffer[0] = hwLines;

            if(CmdCyControlXfer(VEND_REQUEST_SEND, CODE_REQUEST_HWLINES, 0, 0, ref buffer) && (buffer.Length == 1) )
            {
                u32retVal = 1;
            }

            if(u32retVal == 1)
            {
                Status += "Write HwLines OK" + Environment.NewLine;
            }
            else
            {
                Status += "Error write HwLines " + Environment.NewLine;
            }
            return u32retVal;
        }

        /// <summary>
        /// Refreshes u8Cy_HwLines, the four bit fields and their public copies from one read; 0xE2
        /// sets all four to 1. It returns 0 and changes nothing when the read gives 0xff.
        /// </summary>
        private uint Sys_HwStatus()
        {
            uint u32retVal = 0;
            byte u8dummy = Sys_HwLines();

            if(u8dummy != 0xff)       // 0xff e' comune per le letture hwlines e rd/wr spi in caso di errore della communicazione usb
            {
                u8Cy_HwLines = u8dummy & 0xff;
                LOCK_DETECT = ((u8Cy_HwLines & LOCK_DETECT_MASK) == 0) ? 0 : 1;
                OUT_VEN = ((u8Cy_HwLines & OUT_VEN_MASK) == 0) ? 0 : 1;
                SPI_PLL_MODE = ((u8Cy_HwLines & SPI_PLL_MODE_MASK) == 0) ? 0 : 1;
                CALIBRATION = ((u8Cy_HwLines & CALIBRATION_MASK) == 0) ? 0 : 1;
                Locked = LOCK_DETECT;
                Power = OUT_VEN;
                HwInit = SPI_PLL_MODE;
                CalibLine = CALIBRATION;
                u32retVal = 1;
            }
            return u32retVal;
        }

        /// <summary>
        /// Switches OUT_VEN with a read-modify-write of the cached byte, writing only when the
        /// cached bit differs from the request. Returns 1 when a write succeeded, and 0 when it
        /// failed or nothing needed writing. After switching off it also clears SPI_PLL_MODE in the
        /// cache without sending it, so the next Sys_SpiPllMode(1) writes that bit again.
        /// </summary>
        private uint Sys_OutVen(int flag)
        {
            uint u32retVal = 0;
            int u8val = u8Cy_HwLines;
            if( ((u8Cy_HwLines & OUT_VEN_MASK) != 0) && (flag == 0) )
            {
                u8val &= ~OUT_VEN_MASK;
                u32retVal = Sys_HwLines((byte)u8val);
                if(u32retVal != 0)
                {
                    // The cache changes only after a successful write, so a failed write leaves it
                    // as it was.
                    u8Cy_HwLines &= ~OUT_VEN_MASK;
                    u8Cy_HwLines &= ~SPI_PLL_MODE_MASK;
                }
            }
            else if( ((u8Cy_HwLines & OUT_VEN_MASK) == 0) && (flag != 0) )
            {
                u8val |= OUT_VEN_MASK;
                u32retVal = Sys_HwLines((byte)u8val);
                if(u32retVal != 0)
                {
                    u8Cy_HwLines |= OUT_VEN_MASK;
                }
            }
            return u32retVal;
        }

        /// <summary>
        /// Same pattern for SPI_PLL_MODE. CommandOP and CommandRG call it with 1 after switching
        /// OUT_VEN on.
        /// </summary>
        private uint Sys_SpiPllMode(int flag)
        {
            uint u32retVal = 0;
            int u8val = u8Cy_HwLines;
            if( ((u8Cy_HwLines & SPI_PLL_MODE_MASK) != 0) && (flag == 0) )
            {
                u8val &= ~SPI_PLL_MODE_MASK;
                u32retVal = Sys_HwLines((byte)u8val);
                if(u32retVal != 0)
                {
                    u8Cy_HwLines &= ~SPI_PLL_MODE_MASK;
                }
            }
            else if( ((u8Cy_HwLines & SPI_PLL_MODE_MASK) == 0) && (flag != 0) )
            {
                u8val |= SPI_PLL_MODE_MASK;
                u32retVal = Sys_HwLines((byte)u8val);
                if(u32retVal != 0)
                {
                    u8Cy_HwLines |= SPI_PLL_MODE_MASK;
                }
            }
            return u32retVal;
        }

        /// <summary>
        /// Same pattern for the calibration line, called by CommandCB.
        /// </summary>
        private uint Sys_Calibration(int flag)
        {
            uint u32retVal = 0;
            int u8val = u8Cy_HwLines;
            if( ((u8Cy_HwLines & CALIBRATION_MASK) != 0) && (flag == 0) )
            {
                u8val &= ~CALIBRATION_MASK;
                u32retVal = Sys_HwLines((byte)u8val);
                if(u32retVal != 0)
                {
                    u8Cy_HwLines &= ~CALIBRATION_MASK;
                }
            }
            else if( ((u8Cy_HwLines & CALIBRATION_MASK) == 0) && (flag != 0) )
            {
                u8val |= CALIBRATION_MASK;
                u32retVal = Sys_HwLines((byte)u8val);
                if(u32retVal != 0)
                {
                    u8Cy_HwLines |= CALIBRATION_MASK;
                }
            }
            return u32retVal;
        }

        /// <summary>
        /// Writes the default register set for mode 1 or 2 and ORs the results as the FM and FA
        /// runs do, so SPI_ERROR_VALUE means at least one write failed. Mode 1 starts with an extra
        /// write of register 7 and writes register 3 near the end; mode 2 writes 3 early and 4 near
        /// the end. Both write register 5 in its three parts and end with 0x0C. Any other mode
        /// writes only the shared registers.
        /// </summary>
        private uint Sys_SpiXferOfOperatingModeSettings(byte opMode)    //Default Register Values
        {
            uint u32retVal = 0;

            if(opMode == 1) u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_07, DEFAULT_REG07, SPI_ATTEMPTS_02);
            u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
            u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_01, DEFAULT_REG01, SPI_ATTEMPTS_02);
            u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_02, DEFAULT_REG02, SPI_ATTEMPTS_02);
            if(opMode == 2) u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_03, DEFAULT_REG03, SPI_ATTEMPTS_02);
            u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, DEFAULT_REG05_P1, SPI_ATTEMPTS_02);
            u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, DEFAULT_REG05_P2, SPI_ATTEMPTS_02);
            u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_05, DEFAULT_REG05_P3, SPI_ATTEMPTS_02);
            if(opMode == 1) u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_06, DEFAULT_INT_REG06, SPI_ATTEMPTS_02);
            if(opMode == 2) u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_06, DEFAULT_FRAC_REG06, SPI_ATTEMPTS_02);
            u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_07, DEFAULT_REG07, SPI_ATTEMPTS_02);
            u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_08, DEFAULT_REG08, SPI_ATTEMPTS_02);
            if(opMode == 1) u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_09, DEFAULT_INT_REG09, SPI_ATTEMPTS_02);
            if(opMode == 2) u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_09, DEFAULT_FRAC_REG09, SPI_ATTEMPTS_02);
            u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0A, DEFAULT_REG0A, SPI_ATTEMPTS_02);
            if(opMode == 1) u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0B, DEFAULT_INT_REG0B, SPI_ATTEMPTS_02);
            if(opMode == 2) u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0B, DEFAULT_FRAC_REG0B, SPI_ATTEMPTS_02);
            if(opMode == 1) u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0F, DEFAULT_INT_REG0F, SPI_ATTEMPTS_02);
            if(opMode == 2) u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0F, DEFAULT_FRAC_REG0F, SPI_ATTEMPTS_02);
            if(opMode == 1) u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_03, DEFAULT_REG03, SPI_ATTEMPTS_02);
            if(opMode == 2) u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_04, DEFAULT_FRAC_REG04, SPI_ATTEMPTS_02);
            u32retVal |= Sys_SpiXferWithAttempts(WRITE_OP, REG_ADDR_0C, NO_REG_VAL, SPI_ATTEMPTS_02);
            return u32retVal;
        }
        #endregion


        #region "EEPROM interface"
        /// <summary>
        /// Reads 8 bytes from EEPROM_ADDRESS: the frequency offset as a 32-bit int from bytes 0-3
        /// and the level offset as a float from bytes 4-7, in the machine byte order BitConverter
        /// uses. Returns 1 on success; on failure both outputs are left unchanged.
        /// </summary>
        private uint Sys_GetEEpromOffset(ref long foffset, ref float offset)
        {
            uint u32retVal = 0;
            byte[] buffer = new byte[EEPROM_LEN];

            if(CmdCyControlXfer(VEND_REQUEST_RECV, CODE_REQUEST_EEPROM, EEPROM_ADDRESS, EEPROM_SEL, ref buffer) && (buffer.Length == EEPROM_LEN) )
            {
                u32retVal = 1;
                int itmp = BitConverter.ToInt32(buffer, 0);
                foffset = Convert.ToInt64(itmp);
                float ftmp = BitConverter.ToSingle(buffer, 4);
                offset = ftmp;
            }
            if(u32retVal == 1)
            {
                Status += "Read EE offsets OK" + Environment.NewLine;
            }
            else
            {
                Status += "Error Read EE offsets " + Environment.NewLine;
            }
            return u32retVal;                                   //1 buon fine
        }
        /// <summary>
        /// Reads only the 4-byte int at EEPROM_ADDRESS and widens it to long.
        /// </summary>
        private uint Sys_GetEEpromOffset(ref long foffset)
        {
            uint u32retVal = 0;
            byte[] buffer = new byte[4];

            if(CmdCyControlXfer(VEND_REQUEST_RECV, CODE_REQUEST_EEPROM, EEPROM_ADDRESS, EEPROM_SEL, ref buffer) && (buffer.Length == 4) )
            {
                u32retVal = 1;
                int itmp = BitConverter.ToInt32(buffer, 0);
                foffset = Convert.ToInt64(itmp);
            }
            if(u32retVal == 1)
            {
                Status += "Read EE offsets OK" + Environment.NewLine;
            }
            else
            {
                Status += "Error Read EE offsets " + Environment.NewLine;
            }
            return u32retVal;                                   //1 buon fine
        }
        /// <summary>
        /// Reads only the 4-byte float at EEPROM_ADDRESS + 4.
        /// </summary>
        private uint Sys_GetEEpromOffset(ref float offset)
        {
            uint u32retVal = 0;
            byte[] buffer = new byte[4];

            if(CmdCyControlXfer(VEND_REQUEST_RECV, CODE_REQUEST_EEPROM, (ushort)(EEPROM_ADDRESS + 4), EEPROM_SEL, ref buffer) && (buffer.Length == 4) )
            {
                u32retVal = 1;
                float ftmp = BitConverter.ToSingle(buffer, 0);
                offset = ftmp;
            }
            if(u32retVal == 1)
            {
                Status += "Read EE offsets OK" + Environment.NewLine;
            }
            else
            {
                Status += "Error Read EE offsets " + Environment.NewLine;
            }
            return u32retVal;                                   //1 buon fine
        }

        /// <summary>
        /// Writes the frequency offset as 4 bytes at EEPROM_ADDRESS inside a firmware-service
        /// bracket. If Sys_SetFWService fails, nothing is written and 0 is returned. Otherwise
        /// Sys_UnsetFWService is called after the write whatever its outcome, and its result does
        /// not change the return value. Convert.ToInt32 throws OverflowException outside the Int32
        /// range.
        /// </summary>
        private uint Sys_SetEEpromOffset(long foffset)
        {
            uint u32retVal = 0;
            int itmp = Convert.ToInt32(foffset);
            byte[] buffer = BitConverter.GetBytes(itmp);

            uint fwServ = Sys_SetFWService();
            bool adterb = false;
            if(fwServ == 1)
            {
                adterb = CmdCyControlXfer(VEND_REQUEST_SEND, CODE_REQUEST_EEPROM, EEPROM_ADDRESS, EEPROM_SEL, ref buffer);
                if(adterb && (buffer.Length == 4))
                {
                    u32retVal = 1;
                }
                if(u32retVal == 1)
                {
                    Status += "Write EE offsets OK" + Environment.NewLine;
                }
                else
                {
                    Status += "Error Write EE offsets " + Environment.NewLine;
                }
                fwServ = Sys_UnsetFWService();
            }
            return u32retVal;
        }
        /// <summary>
        /// Same bracket for the float level offset, written at EEPROM_ADDRESS + 4.
        /// </summary>
        private uint Sys_SetEEpromOffset(float offset)
        {
            uint u32retVal = 0;
            float itmp = offset;
            byte[] buffer = BitConverter.GetBytes(itmp);

            uint fwServ = Sys_SetFWService();
            bool adterb = false;
            if(fwServ == 1)
            {
                adterb = CmdCyControlXfer(VEND_REQUEST_SEND, CODE_REQUEST_EEPROM, (ushort)(EEPROM_ADDRESS + 4), EEPROM_SEL, ref buffer);
                if(adterb && (buffer.Length == 4))
                {
                    u32retVal = 1;
                }
                if(u32retVal == 1)
                {
                    Status += "Write EE offsets OK" + Environment.NewLine;
                }
                else
                {
                    Status += "Error Write EE offsets " + Environment.NewLine;
                }
                fwServ = Sys_UnsetFWService();
            }
            return u32retVal;
        }
        #endregion


        #region "Firmware service"
        /// <summary>
        /// Turns the firmware service on with request 0xee and value 1; success needs the one-byte
        /// reply to echo 0xee.
        /// </summary>
        private uint Sys_SetFWService()
        {
            uint u32retVal = 0;
            byte[] buffer = new byte[1];

            buffer[0] = 0;
            if(CmdCyControlXfer(VEND_REQUEST_RECV, CODE_REQUEST_FWSERVICE, 1, 0, ref buffer) &&
              (buffer.Length == 1) && (buffer[0] == CODE_REQUEST_FWSERVICE) )
            {
                u32retVal = 1;
            }
            if(u32retVal == 1)
            {
                Status += "Set fw Service OK" + Environment.NewLine;
            }
            else
            {
                Status += "Error Set Fw Service " + Environment.NewLine;
            }
            return u32retVal;
        }

        /// <summary>
        /// Same request with value 0 turns the service off.
        /// </summary>
        private uint Sys_UnsetFWService()
        {
            uint u32retVal = 0;
            byte[] buffer = new byte[1];

            buffer[0] = 0;
            if(CmdCyControlXfer(VEND_REQUEST_RECV, CODE_REQUEST_FWSERVICE, 0, 0, ref buffer) &&
              (buffer.Length == 1) && (buffer[0] == CODE_REQUEST_FWSERVICE) )
            {
                u32retVal = 1;
            }
            if(u32retVal == 1)
            {
                Status += "Unset fw Service OK" + Environment.NewLine;
            }
            else
            {
                Status += "Error Unset Fw Service " + Environment.NewLine;
            }
            return u32retVal;
        }
        #endregion


        #region "Cypress CyInterface"
        /// <summary>
        /// The single path to the USB interface held in MainSolution.GlobalVar.HwCommandIntrf; it
        /// returns false when that is null. Bit 7 of drequest picks the direction, tested with
        /// LOCK_DETECT_MASK, which has the same value 0x80. When the bit is clear, payload is sent
        /// and success means an error code of 0. When it is set, payload.Length bytes are requested
        /// and copied into the start of payload, and a null reply is a failure.
        /// </summary>
        private bool CmdCyControlXfer(byte drequest, byte crequest, ushort value, ushort index, ref byte[] payload)
        {
            int errCode = 0;

            //Intercetta il puntatore del sistema radio
            if(MainSolution.GlobalVar.HwCommandIntrf == null) return false;

            if( (drequest & LOCK_DETECT_MASK) == 0 )   //VEND_REQUEST_SEND = 0x40
            {
                errCode = MainSolution.GlobalVar.HwCommandIntrf._cySendCmd(drequest, crequest, value, index, payload);
            }

            else    //VEND_REQUEST_RECV = 0xc0
            {
                byte[] dummy = new byte[payload.Length];
                dummy = MainSolution.GlobalVar.HwCommandIntrf._cyRecvCmd(drequest, crequest, value, index, payload.Length);

                if(dummy != null)
                {
                    // Copies dummy.Length bytes: a shorter reply leaves the rest of payload as the
                    // caller set it, and a longer one makes Array.Copy throw ArgumentException.
                    Array.Copy(dummy, payload, dummy.Length);
                }
                else
                {
                    errCode = -1;
                }
            }

            if(errCode == 0)
                return true;
            else
                return false;
        }
        #endregion
    }
}
