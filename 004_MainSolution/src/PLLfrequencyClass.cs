using System;
using System.Linq;
using System.Windows.Forms;

namespace MainSolution
{
    /// <summary>
    /// PLL class
    /// </summary>
    public class PLLfrequencyClass
    {
        int _opMode;  // operation mode - "manual integer" or "manual fractional" or Off
        long _freq;  // the frequency of the LMX2541
        long _reference;  // the frequency of the reference generator

        /// <summary>
        /// constructor for the default ASN module parameters
        /// </summary>
        /// <param name="op_mode">operation mode - "manual integer" or "manual fractional" or Off</param>
        public PLLfrequencyClass(int op_mode)
        {
            _reference = 50000000;
            // Same 1495000000 Hz as the down-converter defaults. Update() runs here, so the
            // registers are filled at construction.
            _freq = 1495000000;
            _opMode = op_mode;
            Update();
        }

        /// <summary>
        /// the main constructor
        /// </summary>
        /// <param name="reference">the frequency of the reference generator</param>
        /// <param name="freq">PLL frequency</param>
        /// <param name="op_mode">operation mode - "manual integer" or "manual fractional" or Off</param>
        public PLLfrequencyClass(long reference, long freq, int op_mode)
        {
            _reference = reference;
            _freq = freq;
            _opMode = op_mode;
            Update();
        }

        /// <summary>
        /// copy contents from pld to *this
        /// </summary>
        /// <param name="fc"></param>
        public void Copy(PLLfrequencyClass fc)
        {
            if (fc != null)
            {
                this.Reference = fc.Reference;
                // An "Off" source mode is not copied, because the OpMode setter accepts only
                // integer or fractional.
                this.OpMode = fc.OpMode;
                // OLFreq is copied last, so the final recalculation in the setter already uses the
                // copied reference and mode.
                this.OLFreq = fc.OLFreq;
                Update();
            }
        }


        /// <summary>
        /// compares the internal registers
        /// </summary>
        /// <param name="fc"></param>
        /// <returns>return true if the PLL registers are different</returns>
        public bool RegsChanged(PLLfrequencyClass fc)
        {
            if (VCOReg2_bias != fc.VCOReg2_bias) return true; // register #2
            if (VCOReg3_conf != fc.VCOReg3_conf) return true; // register #3
            if (VCOReg0_tune != fc.VCOReg0_tune) return true; // register #0
            if (Reg2 != fc.Reg2) return true;                 // register #2
            if (Reg3 != fc.Reg3) return true;                 // register #3
            if (Reg4 != fc.Reg4) return true;                 // register #4
            if (K != fc.K) return true;                       // VCO core select

            return false;
        }

        /// <summary>
        /// Reference generator frerequency in Hertz
        /// </summary>
        public long Reference
        {
            get
            {
                return _reference;
            }
            set
            {
                _reference = value;
                Update();
            }
        }

        /// <summary>
        /// minimum frequency step in Hz for the integer mode PLL
        /// </summary>
        public long StepFreqMin { get; private set; }

        /// <summary>
        /// frequency step in Hz for the integer mode PLL
        /// </summary>
        public long StepFreq { get; private set; }

        /// <summary>
        /// remainder of the frequency rounding. Correct in the integer mode of the PLL
        /// </summary>
        public double ErrorFreq { get; private set; }

        /// <summary>
        /// Required PLL frequenfy in Hz
        /// </summary>
        public long OLFreq
        {
            get
            {
                return _freq;
            }
            set
            {
                _freq = value;
                Update();
            }
        }

        /// <summary>
        /// PLL frequency in Hz (dominant part), that is set in the PLL in the integer mode
        /// </summary>
        public long CoarseOLFreq { get; private set; }

        /// <summary>
        /// Remainder of the rounded PLL frequency in Hz. For the integer mode of the PLL only
        /// </summary>
        public long DeltaOLFreq { get; private set; }

        /// <summary>
        /// The precise future required PLL frequency
        /// </summary>
        public double FineOLFreq { get; private set; }

        /// <summary>
        /// intermediate PLL register settings - see LMX2541 datasheet
        /// </summary>
        public ushort VCOReg2_bias { get; private set; }  // register #2
        public ushort VCOReg3_conf { get; private set; } // register #3
        public ushort VCOReg0_tune { get; private set; } // register #0
        public ushort Reg2 { get; private set; }        // register #2
        public uint Reg3 { get; private set; }           // register #3
        public uint Reg4 { get; private set; }           // register #4
        public byte K { get; private set; }              // VCO core select

        /// <summary>
        /// operation mode - "manual integer" or "manual fractional" or Off
        /// </summary>
        public int OpMode
        {
            get
            {
                return _opMode;
            }
            set
            {
                // Other values are ignored, but Update() still runs with the old mode.
                if (value == GlobalVar.PLL_FRACTIONAL || value == GlobalVar.PLL_INTEGER)
                {
                    _opMode = value;
                }
                Update();
            }
        }


        /// <summary>
        /// update the PLL register settings
        /// </summary>
        private void Update()
        {
            if (_opMode == GlobalVar.PLL_INTEGER)
            {
                StepFreqMin = CalcIntegerRegs(_freq);
                // On -1 the step and coarse/delta values keep their previous contents.
                if (StepFreqMin == -1) return;   // error return
                // StepFreq follows the minimum step of the current frequency.
                StepFreq = StepFreqMin;
                ErrorFreq = 0d;
                FineOLFreq = 0d;
                // Example: 1495000000 with a 500000 step gives Coarse = 1495000000 and Delta = 0.
                CoarseOLFreq = (_freq / StepFreq) * StepFreq;
                DeltaOLFreq = _freq % StepFreq;
            }
            else if (_opMode == GlobalVar.PLL_FRACTIONAL)
            {
                double ed = CalcFractionalRegs(_freq);
                // An error of 1 Hz or more, including the failure return, leaves the earlier
                // derived values.
                if (ed >= 1.0)
                {
                    return;
                }
                StepFreqMin = 0;
                StepFreq = 0;
                ErrorFreq = ed;
                FineOLFreq = _freq + ed;
                CoarseOLFreq = 0;
                DeltaOLFreq = 0;
            }
            else
            {
                StepFreqMin = 1;
                StepFreq = 1;
                ErrorFreq = 0d;
                FineOLFreq = 0d;
                CoarseOLFreq = 0;
                DeltaOLFreq = 0;
            }
        }

        /// <summary>
        /// calculates the #2 and the #3 registers of the LMX2541 in the "manual integer" mode
        /// </summary>
        /// <param name="olf">the required frerequency of the pll in Hz</param>
        /// <returns>the closest settable pll frerequency or -1 in error case</returns>
        private long CalcIntegerRegs(long olf)
        {
            long retVal = -1; // the error return value
            long volf = olf;

            if (_opMode != GlobalVar.PLL_INTEGER)
            {
                MessageBox.Show("CalcIntegerRegs(): PLL operation mode must be MANUAL INTEGER",
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return retVal;
            }
            if (volf < GlobalVar.MINIMUM_OSCILLATOR_FREQ || volf > GlobalVar.MAXIMUM_OSCILLATOR_FREQ)
            {
                MessageBox.Show("CalcIntegerRegs(): freq out of range " + GlobalVar.MINIMUM_OSCILLATOR_FREQ.ToString()
                                + " Hz - " + GlobalVar.MAXIMUM_OSCILLATOR_FREQ.ToString() + " Hz",
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return retVal;
            }

            byte k;              // VCO divider
            byte ph;            // digital loop divider 
            ushort vcoregBias;   // VCO bias bits
            ushort vcoregConf;   // VCO configuration

            // let us supose that the reference generator 
            // is equal to 50 MHz
            if (volf < 1500000000)
            {
                // Dividers double as the threshold halves. Example: 1495000000 Hz gives k = 2.
                if (volf >= 750000000)
                {
                    k = 2;
                }
                else if (volf >= 375000000)
                {
                    k = 4;
                }
                else if (volf >= 187500000)
                {
                    k = 8;
                }
                else if (volf >= 93750000)
                {
                    k = 16;
                }
                else if (volf >= 46875000)
                {
                    k = 32;
                }
                else
                {
                    k = 62;  // acording to working example given in LMX2541 datasheet page 15
                }
                // M<10:0> should be equal to 50
                ph = 50;
                if (k == 62)
                {
                    // Multiplying before dividing limits truncation to a single division.
                    volf = volf * ph;
                    volf = volf * k;
                    volf = volf / _reference;
                    // This step follows _reference and the divider of 62.
                    retVal = _reference / ph / k;
                }
                else
                {
                    volf = volf * k;
                    volf = volf * ph;
                    volf = volf / _reference;
                    // Example: 50000000 / 50 / 2 = 500000 Hz.
                    retVal = _reference / ph / k;
                }
                vcoregBias = (ushort)(((k << GlobalVar.SHIFT_VCOREG23_K) | GlobalVar.VCOREG2_BIAS_LOW) & GlobalVar.VAL_MASK);
                vcoregConf = GlobalVar.VCOREG3_CONF_LOW;
            }
            else if (volf > 3000000000)
            {
                k = 255;
                ph = 100;
                // Halved before scaling. The step doubles to 50000000 / 100 × 2 = 1000000 Hz.
                volf = volf / 2;
                volf = volf * ph;
                volf = volf / _reference;
                retVal = (_reference / ph) * 2;
                vcoregBias = GlobalVar.VCOREG2_BIAS_HIGH;
                vcoregConf = GlobalVar.VCOREG3_CONF_HIGH;
            }
            else
            {
                k = 1;
                ph = 50;
                volf = volf * ph;
                volf = volf / _reference;
                retVal = _reference / ph / k;
                vcoregBias = GlobalVar.VCOREG2_BIAS_HIGH;
                vcoregConf = GlobalVar.VCOREG3_CONF_LOW;
            }

            // Only 24 bits are kept, and anything above that wraps.
            volf &= 0xffffff;   //24 bits only

            K = k;              // VCO divider
            Reg2 = ph;         // digital loop divider 
            Reg3 = (uint)volf;  // fractional digital lock detect clock divider
            Reg4 = 0;           // hold lead fine adjust (always 0)

            VCOReg2_bias = vcoregBias;
            VCOReg3_conf = vcoregConf;
            VCOReg0_tune = GlobalVar.VAL_8704;

            return retVal;
        }

        /// <summary>
        /// calculates the #2, the #3 and #4 registers of the LMX2541 in the "manual fractional" mode
        /// </summary>
        /// <param name="olf">the required frerequency of the pll in Hz</param>
        /// <returns>the closest settable pll frerequency</returns>
        private double CalcFractionalRegs(long olf)
        {
            double retVal = olf; // the error return value
            double volf = olf;
            long numInt = 0;
            double numFrac = 0.0d;

            double denominator = (double)(GlobalVar.PLL_FRAC_DENOMINATOR);   // denominator - the maximum number for 
            // the N<23:0> & D<12:0> bitfield union

            if (_opMode != GlobalVar.PLL_FRACTIONAL)
            {
                MessageBox.Show("CalcIntegerRegs(): PLL operation mode must be MANUAL FRACTIONAL",
                                 "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return GlobalVar.OLF_ANYWAY;
            }
            if (volf < GlobalVar.MINIMUM_OSCILLATOR_FREQ || volf > GlobalVar.MAXIMUM_OSCILLATOR_FREQ)
            {
                MessageBox.Show("CalcIntegerRegs(): freq out of range " + GlobalVar.MINIMUM_OSCILLATOR_FREQ.ToString()
                                + " Hz - " + GlobalVar.MAXIMUM_OSCILLATOR_FREQ.ToString() + " Hz",
                                 "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return GlobalVar.OLF_ANYWAY;
            }

            byte k;              // VCO divider
            byte ph;            // digital loop divider 
            ushort vcoregBias;   // VCO bias bits
            ushort vcoregConf;   // VCO configuration

            // let us supose that the reference generator 
            // is equal to 50 MHz
            if (volf < 1500000000)
            {
                // the PH<10:0> should be high enough - experiment result
                // see http://www.ti.com/lit/ds/symlink/lmx2542.pdf:
                // Let PH be the lowest valid even value based on the combination (PH â€“ 1x 4/7 â‰¥ D 4) or (PH + 4 â‰¤ D + 1/7x 4).
                // Round PH to the next higher even value if the modulo (4/7) operation calculates a non-integer result
                // Set lower PH<10:0> in even increments from 2
                long PH = (1500000000 / (long)volf);
                // Example: 1495000000 leaves a remainder with quotient 1, so PH becomes 2.
                if (1500000000 % (long)volf == 0)
                {
                    if (PH % 2 != 0) PH += 1;
                }
                else
                {
                    if (PH % 2 == 0) PH += 1;
                    PH += 1;
                }
                // Only the low 8 bits fit the byte.
                ph = (byte)(PH & 0xFF);

                if (volf < 46875000)
                {
                    ph = 62;
                }
                k = 1;
                volf = volf * k;
                volf = volf * ph;
                volf = volf / _reference;
                // Example: 1495000000 × 2 / 50000000 = 59.8, which gives numInt = 59 and a
                // fraction of 0.8 quantised to 1/denominator.
                numInt = (long)Math.Floor(volf);
                numFrac = volf - numInt;
                numFrac = Math.Round(denominator * numFrac);
                numFrac /= denominator;

                // Example: 50000000 × 59.8 / 2 = 1495000000.
                retVal = _reference / k;
                retVal *= (numInt + numFrac);
                retVal /= ph;

                vcoregBias = (ushort)(((ph << GlobalVar.SHIFT_VCOREG23_K) | GlobalVar.VCOREG2_BIAS_LOW) & GlobalVar.VAL_MASK);
                vcoregConf = GlobalVar.VCOREG3_CONF_LOW;
            }
            else if (volf > 3000000000)
            {
                ph = 255;
                k = 1;
                // the parameters were chosen according to Table 3 of the LMX2541 datasheet
                volf = volf / 2;
                volf = volf * k;
                volf = volf / _reference;
                numInt = (long)Math.Floor(volf);
                numFrac = volf - numInt;
                numFrac = Math.Round(denominator * numFrac);
                numFrac /= denominator;
                retVal = _reference / k;
                retVal *= (numInt + numFrac);
                retVal *= 2;
                vcoregBias = GlobalVar.VCOREG2_BIAS_HIGH;
                vcoregConf = GlobalVar.VCOREG3_CONF_HIGH;
            }
            else
            {
                ph = 1;
                k = 1;
                // the parameters were chosen according to Table 3 of the LMX2541 datasheet
                volf = volf * k;
                volf = volf / _reference;
                numInt = (long)Math.Floor(volf);
                numFrac = volf - numInt;
                numFrac = Math.Round(denominator * numFrac);
                numFrac /= denominator;
                retVal = _reference / k;
                retVal *= (numInt + numFrac);
                vcoregBias = GlobalVar.VCOREG2_BIAS_HIGH;
                vcoregConf = GlobalVar.VCOREG3_CONF_LOW;
            }
            // universal parameters
            double errVal = retVal - olf;

            K = ph;
            Reg2 = k;
            Reg3 = (uint)numInt;  // fractional digital lock detect clock divider
            Reg4 = (uint)Math.Floor(numFrac * denominator + 0.5); // hold lead fine adjust

            VCOReg2_bias = vcoregBias;
            VCOReg3_conf = vcoregConf;
            VCOReg0_tune = GlobalVar.VAL_64000;

            return errVal;
        }
    }
}
