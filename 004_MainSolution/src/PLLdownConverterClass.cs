using System;
using System.Linq;
using System.Windows.Forms;

namespace MainSolution
{
    /// <summary>
    /// round-down converter with the LMX2541 PLL
    /// </summary>
    public class PLLdownConverterClass
    {
        /// <summary>
        /// Only GlobalVar.PLL_INTEGER and GlobalVar.PLL_FRACTIONAL compute registers. Any other
        /// value makes Update() reset the step and error fields to their neutral values.
        /// </summary>
        int _opMode; // operation mode - "manual integer" or "manual fractional" or Off
        long _reference; // the frequency of the reference generator

        /// <summary>
        /// Used only in pllMode.cf_var. The constructors that take a mode zero it outside that
        /// mode.
        /// </summary>
        long _cf;        // PLL Central frequency (CF)
        /// <summary>
        /// Used in place of _cf when the mode is not pllMode.cf_var.
        /// </summary>
        long _cf_reference;  // frequency of the integrated PLL reference generator
        long _if;        // IF output frequency
        pllMode _mode;   // operation mode: by the PLL reference or by the CF from the Adjust ASN file
        /// <summary>
        /// Kept at exactly +1 or -1 by every writer. With defaults, OLFreq = |392500000 +
        /// 1102500000| = 1495000000 Hz.
        /// </summary>
        int _sign;       // +-1: direction of the frequency conversion 

        /// <summary>
        /// constructor for the default ASN module parameters
        /// </summary>
        /// <param name="op_mode">operation mode - "manual integer" or "manual fractional" or Off</param>
        public PLLdownConverterClass(int op_mode)
        {
            // Defaults give a 1495000000 Hz oscillator. Update() is not called here, so the
            // register and step properties stay zero until a setter runs.
            _reference = 50000000;
            _cf = 392500000;
            _cf_reference = 0;
            _opMode = op_mode;
            _if = 1102500000;
            _sign = 1;
            _mode = pllMode.cf_var;
        }

        /// <summary>
        /// the main constructor
        /// </summary>
        /// <param name="reference">the frequency of the reference generator</param>
        /// <param name="cf">PLL Central frequency (CF)</param>
        /// <param name="ifout">IF output frequency</param>
        /// <param name="op_mode">operation mode - "manual integer" or "manual fractional" or Off</param>
        public PLLdownConverterClass(long reference, long cf, long cfreference, long ifout, int s, pllMode m, int op_mode)
        {
            _reference = reference;
            _cf = cf;
            _cf_reference = 0;
            _opMode = op_mode;
            // Outside cf_var mode the centre frequency comes from cfreference and _cf is cleared, so
            // the cf argument is ignored.
            if (m != pllMode.cf_var)
            {
                _cf_reference = cfreference;
                _cf = 0;
            }
            _if = ifout;
            // Any non-negative s is treated as +1.
            _sign = s >= 0 ? 1 : -1;
            _mode = m;
            // Recomputes all derived properties from the stored fields. This can show a message
            // box if the oscillator frequency is out of range.
            Update();
        }

        /// <summary>
        /// the main constructor
        /// </summary>
        /// <param name="reference">the frequency of the reference generator</param>
        /// <param name="cf">PLL Central frequency (CF)</param>
        /// <param name="ifout">IF output frequency</param>
        /// <param name="op_mode">operation mode - "manual integer" or "manual fractional" or Off</param>
        public PLLdownConverterClass(double reference, double cf, double cfreference, double ifout,
                                     int s, string m, string unit, int op_mode)
        {
            // FormatToHz converts from the given unit, and Floor(x + 0.5) rounds to the nearest
            // Hz. For example, 392.5 "MHz" becomes 392500000.
            _reference = (long)Math.Floor(GlobalVar.FormatToHz(reference, unit) + 0.5);
            _cf = (long)Math.Floor(GlobalVar.FormatToHz(cf, unit) + 0.5);
            _cf_reference = 0;
            _opMode = op_mode;
            // The mode string is parsed through PLLModeString. The resulting enum decides whether
            // cf or cfreference is kept.
            PLLModeString mode = new PLLModeString();
            mode.Set(m);
            if (mode.Mode != pllMode.cf_var)
            {
                _cf_reference = (long)Math.Floor(GlobalVar.FormatToHz(cfreference, unit) + 0.5);
                _cf = 0;
            }
            _if = (long)Math.Floor(GlobalVar.FormatToHz(ifout, unit) + 0.5);
            _sign = s >= 0 ? 1 : -1;
            _mode = mode.Mode;
            Update();
        }

        /// <summary>
        /// copy contents from pld to *this
        /// </summary>
        /// <param name="dc"></param>
        public void Copy(PLLdownConverterClass dc)
        {
            // A null source leaves this object unchanged.
            if (dc != null)
            {
                // Mode is copied first because the CFreq setter only stores a value when the mode
                // is pllMode.cf_var. Every setter below calls Update(), so this runs up to eight
                // recalculations.
                this.Mode = dc.Mode;
                this.Reference = dc.Reference;
                // The OpMode setter ignores values other than integer or fractional, so an "Off"
                // source mode is not copied.
                this.OpMode = dc.OpMode;
                this.CFreq = dc.CFreq;
                this.CFreqReference = dc.CFreqReference;
                this.IFreq = dc.IFreq;
                this.Sign = dc.Sign;
                Update();
            }
        }

        /// <summary>
        /// compares the internal registers
        /// </summary>
        /// <param name="dc"></param>
        /// <returns>return true if the PLL registers are different</returns>
        /// 
        public bool RegsChanged(PLLdownConverterClass dc)
        {
            if (VCOReg2_bias != dc.VCOReg2_bias) return true; // register #2
            if (VCOReg3_conf != dc.VCOReg3_conf) return true; // register #3
            if (VCOReg0_tune != dc.VCOReg0_tune) return true; // register #0
            if (Reg2 != dc.Reg2) return true;                 // register #2
            if (Reg3 != dc.Reg3) return true;                 // register #3
            if (Reg4 != dc.Reg4) return true;                 // register #4
            if (K != dc.K) return true;                       // VCO core select

            return false;
        }

        /// <summary>
        /// the mode of choosing of the PLL CF
        /// </summary>
        public pllMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
                Update();
            }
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
        /// CF PLL frequency in Hertz
        /// </summary>
        public long CFreq
        {
            get
            {
                return _cf;
            }
            set
            {
                // Writes outside pllMode.cf_var are silently dropped.
                if (_mode == pllMode.cf_var)
                {
                    _cf = value;
                    Update();
                }
            }
        }

        /// <summary>
        /// PLL rererence frerequency in Hertz
        /// </summary>
        public long CFreqReference
        {
            get
            {
                return _cf_reference;
            }
            set
            {
                _cf_reference = value;
                Update();
            }
        }

        /// <summary>
        /// IF generator frerequency in Hertz
        /// </summary>
        public long IFreq
        {
            get
            {
                return _if;
            }
            set
            {
                _if = value;
                Update();
            }
        }

        /// <summary>
        /// direction of conversion
        /// </summary>
        public int Sign
        {
            get
            {
                return _sign;
            }
            set
            {
                // Normalised to +1 or -1, so 0 becomes +1.
                _sign = value >= 0 ? 1 : -1;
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
        public long OLFreq { get; private set; }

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
            if (_mode == pllMode.cf_var)
            {
                // Math.Abs keeps the oscillator frequency positive when _sign = -1 and _if exceeds
                // the centre frequency.
                OLFreq = Math.Abs(_cf + _sign * _if);
            }
            else
            {
                OLFreq = Math.Abs(_cf_reference + _sign * _if);
            }
            if (_opMode == GlobalVar.PLL_INTEGER)
            {
                StepFreqMin = CalcIntegerRegs(OLFreq);
                // On -1 (wrong mode or out of range), StepFreq, CoarseOLFreq and DeltaOLFreq keep
                // their previous values, although OLFreq was already updated.
                if (StepFreqMin == -1) return;   // error return
                // StepFreq follows the minimum step of the current frequency.
                StepFreq = StepFreqMin;
                ErrorFreq = 0d;
                FineOLFreq = 0d;
                // Integer division floors to a multiple of the step. Example: 1495000000 with a
                // 500000 step gives Coarse = 1495000000 and Delta = 0.
                CoarseOLFreq = (OLFreq / StepFreq) * StepFreq;
                DeltaOLFreq = OLFreq % StepFreq;
            }
            else if (_opMode == GlobalVar.PLL_FRACTIONAL)
            {
                double ed = CalcFractionalRegs(OLFreq);
                // An error of 1 Hz or more, including the value returned on failure, leaves the
                // previous derived values in place.
                if (ed >= 1.0)
                {
                    return;
                }
                StepFreqMin = 0;
                StepFreq = 0;
                ErrorFreq = ed;
                // This is the frequency actually produced: the requested value plus the rounding
                // error of the fractional numerator.
                FineOLFreq = OLFreq + ed;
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
        /// 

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
            // Both limits are inclusive.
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
                // Each branch halves the frequency threshold and doubles the divider. Example:
                // 1495000000 Hz falls in [750 MHz, 1.5 GHz) and gets k = 2.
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
                    // In long arithmetic the multiplications come before the division, so the
                    // quotient is truncated only once. Example: 40000000 × 50 × 62 / 50000000 =
                    // 2480.
                    volf = volf * ph;
                    volf = volf * k;
                    volf = volf / _reference;
                    // This step follows _reference and the divider of 62.
                    retVal = _reference / ph / k;
                }
                else
                {
                    // Example: 1495000000 × 2 × 50 / 50000000 = 2990. The step is 50000000 / 50 /
                    // 2 = 500000 Hz, and 2990 × 500000 gives back 1495000000.
                    volf = volf * k;
                    volf = volf * ph;
                    volf = volf / _reference;
                    retVal = _reference / ph / k;
                }
                // Shifting k into the bias word and masking with VAL_MASK keeps only the bits that
                // the mask allows.
                vcoregBias = (ushort)(((k << GlobalVar.SHIFT_VCOREG23_K) | GlobalVar.VCOREG2_BIAS_LOW) & GlobalVar.VAL_MASK);
                vcoregConf = GlobalVar.VCOREG3_CONF_LOW;
            }
            else if (volf > 3000000000)
            {
                k = 255;
                ph = 100;
                // Above 3 GHz the frequency is halved before scaling. With a 50 MHz reference the
                // step is 50000000 / 100 × 2 = 1000000 Hz.
                volf = volf / 2;
                volf = volf * ph;
                volf = volf / _reference;
                retVal = (_reference / ph) * 2;
                vcoregBias = GlobalVar.VCOREG2_BIAS_HIGH;
                vcoregConf = GlobalVar.VCOREG3_CONF_HIGH;
            }
            else
            {
                // From 1.5 GHz to 3 GHz there is no division. The step is 50000000 / 50 = 1000000
                // Hz.
                k = 1;
                ph = 50;
                volf = volf * ph;
                volf = volf / _reference;
                retVal = _reference / ph / k;
                vcoregBias = GlobalVar.VCOREG2_BIAS_HIGH;
                vcoregConf = GlobalVar.VCOREG3_CONF_LOW;
            }

            // Keeps only the low 24 bits. Larger quotients wrap instead of raising an error.
            volf &= 0xffffff;   //24 bits only

            K = k;              // VCO divider
            Reg2 = ph;         // digital loop divider 
            Reg3 = (uint)volf;  // fractional digital lock detect clock divider
            Reg4 = 0;           // hold lead fine adjust (always 0)

            VCOReg2_bias = vcoregBias;
            VCOReg3_conf = vcoregConf;
            // Integer mode always writes VAL_8704 to the tune register. Fractional mode writes
            // VAL_64000.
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

            // The fraction is quantised to steps of 1/denominator, and Reg4 holds that numerator.
            double denominator = (double)(GlobalVar.PLL_FRAC_DENOMINATOR);   // denominator - the maximum number for 
            // the N<23:0> & D<12:0> bitfield union

            if (_opMode != GlobalVar.PLL_FRACTIONAL)
            {
                MessageBox.Show("CalcFractionalRegs(): PLL operation mode must be MANUAL FRACTIONAL",
                                 "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return GlobalVar.OLF_ANYWAY;
            }
            if (volf < GlobalVar.MINIMUM_OSCILLATOR_FREQ || volf > GlobalVar.MAXIMUM_OSCILLATOR_FREQ)
            {
                MessageBox.Show("CalcFractionalRegs(): freq out of range " + GlobalVar.MINIMUM_OSCILLATOR_FREQ.ToString() 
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
                // This picks an even PH when olf divides 1.5 GHz exactly, and otherwise the next
                // even value above the quotient. Example: 1495000000 gives quotient 1 with a
                // remainder, so PH = 2.
                if (1500000000 % (long)volf == 0)
                {
                    if (PH % 2 != 0) PH += 1;
                }
                else
                {
                    if (PH % 2 == 0) PH += 1;
                    PH += 1;
                }
                // Only the low 8 bits fit the byte. A larger PH wraps.
                ph = (byte)(PH & 0xFF);

                // Below 46875000 Hz the computed PH is replaced by 62.
                if (volf < 46875000)
                {
                    ph = 62;
                }
                k = 1;
                volf = volf * k;
                volf = volf * ph;
                volf = volf / _reference;
                // Example with ph = 2: 1495000000 × 2 / 50000000 = 59.8, so numInt = 59 and the
                // fraction 0.8 is rounded to the nearest 1/denominator.
                numInt = (long)Math.Floor(volf);
                numFrac = volf - numInt;
                numFrac = Math.Round(denominator * numFrac);
                numFrac /= denominator;

                // This rebuilds the achievable frequency from the quantised ratio. Example:
                // 50000000 × 59.8 / 2 = 1495000000.
                retVal = _reference / k;
                retVal *= (numInt + numFrac);
                retVal /= ph;

                // In this branch ph, not k, is shifted into the bias word.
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
            // The same rounding of numFrac × denominator, which is already a whole number up to
            // floating-point error.
            Reg4 = (uint)Math.Floor(numFrac * denominator + 0.5); // hold lead fine adjust

            VCOReg2_bias = vcoregBias;
            VCOReg3_conf = vcoregConf;
            VCOReg0_tune = GlobalVar.VAL_64000;

            return errVal;
        }
    }
}
