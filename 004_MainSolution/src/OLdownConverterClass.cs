using System;

namespace MainSolution
{
    /// <summary>
    /// round-down converter with two OLs
    /// </summary>
    ///
    public class OLdownConverterClass
    {
        /// <summary>
        /// Fixed at construction. It decides which of IF, sign or OLF the setters accept.
        /// </summary>
        bool _setOlf;   // if it's true than the user is setting the Olf, ...
        long _cf; // Central frequency (CF)
        long _if; // IF 
        long _olf;// OL output frequency
        int _sign;// the direction of the frequency conversion 

        /// <summary>
        /// constructs the OLdownConverterClass class based on the give CF, OLF (or IF), sign (+/-), and bool (setOlf)
        /// that indicates if its the user that sets the OLF
        /// </summary>
        /// <param name="cf"></param>
        /// <param name="freq"></param>
        /// <param name="s"></param>
        public OLdownConverterClass(long cf, long freq, int s, bool setOlf)
        {
            _cf = cf;
            _setOlf = setOlf;
            // Only the chosen field is set. The other one is derived by Update() at the end of the
            // constructor.
            if (_setOlf)
            {
                _olf = freq;             // the user is setting the Olf
            }
            else
            {
                _if = freq;              // the user is setting the IF
            }
            _sign = (s >= 0) ? 1 : -1;
            Update();
        }
        
        /// <summary>
        /// constructs the OLdownConverterClass class based on the give CF, OLF (or IF), sign (+/-),
        /// string unit (Hz, kHz, MHz), and bool (setOlf) that indicates if its the user that sets the OLF
        /// </summary>
        /// <param name="cf"></param>
        /// <param name="freq"></param>
        /// <param name="s"></param>
        public OLdownConverterClass(double cf, double freq, int s, string unit, bool setOlf)
        {
            // Rounds the value converted by FormatToHz to the nearest Hz.
            _cf = (long)Math.Floor(GlobalVar.FormatToHz(cf, unit) + 0.5);
            _setOlf = setOlf;
            if (_setOlf)
            {
                _olf = (long)Math.Floor(GlobalVar.FormatToHz(freq, unit) + 0.5);         // the user is setting the Olf
            }
            else
            {
                _if = (long)Math.Floor(GlobalVar.FormatToHz(freq, unit) + 0.5);          // the user is setting the IF
            }
            _sign = (s >= 0) ? 1 : -1;
            Update();
        }

        /// <summary>
        /// the Central Frequency
        /// </summary>
        public long CFreq
        {
            get
            {
                return _cf;
            }
            set
            {
                _cf = value;
                Update();
            }
        }

        /// <summary>
        /// the IF
        /// </summary>
        public long IFreq
        {
            get
            {
                return _if;
            }
            set
            {
                // In OLF-input mode IF is derived, so writes are dropped.
                if (!_setOlf)       // the user is not setting the Olf
                {
                    _if = value;
                    Update();
                }
            }
        }

        /// <summary>
        /// the sign that determines which type of operation to do between the CF and the OLF (or the IF)
        /// </summary>
        public int Sign
        {
            get
            {
                return _sign;
            }
            set
            {
                // In OLF-input mode the sign is derived from OLF - CF. Update() still runs and
                // recomputes it.
                if (!_setOlf)       // the user is not setting the Olf
                {
                    _sign = (value >= 0) ? 1 : -1;
                }
                Update();
            }
        }

        /// <summary>
        /// the OLF
        /// </summary>
        public long OLFreq
        {
            get
            {
                // _olf can be negative when sign × IF outweighs CF, and the getter hides that.
                return Math.Abs(_olf);
            }
            set
            {
                if (_setOlf)        // the user is setting the Olf
                {
                    // Stored as an absolute value, so a negative input gives the same result as
                    // its magnitude.
                    _olf = Math.Abs(value);
                    Update();
                }
            }
        }

        /// <summary>
        /// updates the OLF, or the IF and signin the OLdownConverterClass class
        /// </summary>
        private void Update()
        {
            if (_setOlf)       // the user is setting the Olf
            {
                // IF may come out negative, and the sign records that. Example: CF 1102500000 and
                // OLF 1148000000 give IF 45500000 with sign +1.
                _if = _olf - _cf;  // updates the IF
                _sign = 1;
                if (_if < 0)
                {
                    _sign = -1;
                }
            }
            else
            {
                // No Abs is taken here, so _olf may be negative.
                _olf = _cf + _sign * _if;  // updates the OLF
            }
        }
    }
}
