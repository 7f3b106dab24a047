/*
 * Holds one tuning-table record whose frequencies are stored as whole hertz and exposed as doubles
 * in the record's current Unit. Set rounds values on the way in and Get converts them on the way
 * out. Update keeps the second conversion stage consistent: it passes IF1 as the centre frequency
 * to an OLdownConverterClass and derives IF2 from OLF2, or OLF2 from IF2, depending on IsOL2input.
 * The IsOL1fixed and IsOL2input flags decide which other setters take effect.
 */
using System;
using System.Linq;

namespace MainSolution
{
	/// <summary>
	/// the class provides the default parameters of tuning table record class
	/// </summary>
	public class TuningTableRecordDefault
	{
		public const int isOl2inputDefault = 1;
		public const int isOl1fixedDefault = 0;
		public const long CfStepDefault = 1000000;
		public const long CfStartDefault = 1000000;
		public const long CfStopDefault = 1000000000;
		public const long CfDefault = 392500000;
		public const long If1Default = 1102500000;
		public const int Sign1Default = 1;

		/// <summary>
		/// The defaults agree with each other: 1148000000 − 1102500000 = 45500000, which is the IF2
		/// that Update derives from the default OLF2.
		/// </summary>
		public const long Olf2Default = 1148000000;
		public const long If2Default = 45500000;
		public const int Sign2Default = 1;

		public const pllMode mode1Default = pllMode.cf_var;
		public const int SwapIQDefault = 0;
		public const string UnitDefault = "MHz";
		public const string FormatDefault = "###0.000000";
	}

    public class TuningTableRecord
    {
		/// <summary>
		/// When this flag is 1, OLF2 is the entered value and IF2 is derived from it. The
		/// constructors store the argument as given, and Update treats any value other than 1 as
		/// IF2 being entered; only the property setter normalizes it to 0 or 1.
		/// </summary>
		int _isOL2input;
		int _isOL1fixed;
		PLLModeString _mode;
		int _swapIQ;
		string _unit;
		long _cfStart;
		long _cfStop;
		long _cfReference;
		long _if1;
		int _sign1;
		long _if2;
		int _sign2;
		long _olf2;

		/// <summary>
		/// the default constructor
		/// </summary>
		public TuningTableRecord()
		{
			_cfStart = TuningTableRecordDefault.CfStartDefault;
			_cfStop = TuningTableRecordDefault.CfStopDefault;
			_swapIQ = TuningTableRecordDefault.SwapIQDefault;
			_isOL2input = TuningTableRecordDefault.isOl2inputDefault;
			_isOL1fixed = TuningTableRecordDefault.isOl1fixedDefault;
			_mode = new PLLModeString(TuningTableRecordDefault.mode1Default);
            _cfReference = TuningTableRecordDefault.CfDefault;
            _if1 = TuningTableRecordDefault.If1Default;
			_sign1 = TuningTableRecordDefault.Sign1Default;    
			// Only the entered second-stage value is seeded here. The other one stays 0 until
			// Update derives it at the end of the constructor.
			if(_isOL2input == 1)
			{
				_olf2 = TuningTableRecordDefault.Olf2Default;
			}
			else
			{
				_if2 = TuningTableRecordDefault.If2Default;
			}
			_sign2 = TuningTableRecordDefault.Sign2Default;

			// Assigning through the property matters here. Because _unit starts null, the setter
			// runs, sets Format and calls Update.
			Unit = TuningTableRecordDefault.UnitDefault;
			Format = TuningTableRecordDefault.FormatDefault;
            
            Update();
		}

		/// <summary>
		/// the constructor
		/// </summary>
		public TuningTableRecord(int isOl2input, int isOl1fixed, pllMode m)
		{
			_cfStart = TuningTableRecordDefault.CfStartDefault;
			_cfStop = TuningTableRecordDefault.CfStopDefault;
			_swapIQ = TuningTableRecordDefault.SwapIQDefault;
			_isOL2input = isOl2input;
			_isOL1fixed = isOl1fixed;

			// A fixed OL1 forces cf_fixed mode, and the m argument is then ignored.
			if (isOl1fixed == 1)
			{
				_mode = new PLLModeString(pllMode.cf_fixed);
			}
			else
			{
				_mode = new PLLModeString(m);
			}
			_cfReference = TuningTableRecordDefault.CfDefault;
			_if1 = TuningTableRecordDefault.If1Default;
            
			_sign1 = TuningTableRecordDefault.Sign1Default;    
			if(_isOL2input == 1)
			{
				_olf2 = TuningTableRecordDefault.Olf2Default;
			}
			else
			{
				_if2 = TuningTableRecordDefault.If2Default;
			}
			_sign2 = TuningTableRecordDefault.Sign2Default;

			Unit = TuningTableRecordDefault.UnitDefault;
			Format = TuningTableRecordDefault.FormatDefault;

			Update();
		}


		/// <summary>
		/// copy contents from r to this
		/// </summary>
		/// <param name="r"></param>
		public void Copy(TuningTableRecord r)
		{
			if (r != null)
			{
				// The order of these assignments matters. IsOL1fixed replaces _mode, so it must
				// come before OL1mode. OL1mode must come before CFReference, whose setter checks
				// the mode. Unit must come before the frequencies, because they are read in r's
				// unit and converted with this record's Unit.
				IsOL1fixed = r.IsOL1fixed;
				IsOL2input = r.IsOL2input;
				Unit = r.Unit;
				Format = r.Format;
				SwapIQ = r.SwapIQ;
				OL1mode = r.OL1mode;
				CFStart = r.CFStart;
				CFStop = r.CFStop;
				CFReference = r.CFReference;
				IF1 = r.IF1;
				SignOL1 = r.SignOL1;
				// Only one of OLF2 and IF2 is accepted, depending on IsOL2input; the other is
				// recomputed by Update.
				OLF2 = r.OLF2;
				IF2 = r.IF2;
				SignOL2 = r.SignOL2;
                Update();
			}
		}

        /// <summary>
        /// returns true if the parameters are equal
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public bool IsEqual(TuningTableRecord r)
		{
			// Frequencies are compared through their getters, so they are compared as doubles in
			// the current unit. A null argument returns false.
			bool result = false;
			if (r != null)
			{
				if (IsOL1fixed != r.IsOL1fixed) return result;
				if (IsOL2input != r.IsOL2input) return result;
				if (Unit != r.Unit) return result;
				if (Format != r.Format)         return result;
				if (SwapIQ != r.SwapIQ)         return result;
				if (OL1mode != r.OL1mode)       return result;
				if (CFStart != r.CFStart)       return result;
				if (CFStop != r.CFStop)         return result;
				if (CFReference != r.CFReference) return result;
				if (IF1 != r.IF1)               return result;
				if (SignOL1 != r.SignOL1)       return result;
				if (OLF2 != r.OLF2)             return result;
				if (IF2 != r.IF2)               return result;
				if (SignOL2 != r.SignOL2)       return result;
                result = true;
			}
			return result;
		}

		/// <summary>
		/// CF start frequency
		/// </summary>
		public double CFStart
		{
			get
			{
				return Get(_cfStart);
			}

			set
			{
				_cfStart = Set(value);
			}

		}

        /// <summary>
		/// CF stop frequency
		/// </summary>
		public double CFStop
		{
			get
			{
				return Get(_cfStop);
			}

			set
			{
				_cfStop = Set(value);
			}

		}

        /// <summary>
        /// CF frequency reference
        /// </summary>
        public double CFReference
        {
			get
			{
				return Get(_cfReference);
			}

			set
            {
                // The reference is stored only when OL1 is fixed or the mode is not cf_var;
                // otherwise the assignment is silently dropped.
                if (_isOL1fixed != 0 || _mode.Mode != pllMode.cf_var)
                {
                    _cfReference = Set(value);
                }
			}
        }

        /// <summary>
        /// is IQ swapped?
        /// </summary>
        public int SwapIQ
		{
			get
			{
				return _swapIQ;
			}

			set
			{
				// Any nonzero value is stored as 1.
				_swapIQ = value == 0 ? 0 : 1;
            }
		}

        /// <summary>
        /// sign1
        /// </summary>
        public int SignOL1
		{
			get
			{
				return _sign1;
			}

			set
			{
				// No Update call is needed here, because Update never reads _sign1.
				_sign1 = value >= 0 ? 1 : -1;
            }
		}

        /// <summary>
        /// IF1
        /// </summary>
        public double IF1
		{
			get
			{
				return Get(_if1);
			}

			set
			{
				// IF1 is the centre frequency of the second stage, so changing it re-derives OLF2
				// or IF2.
				_if1 = Set(value);
				Update();
			}

		}
		
        /// <summary>
        /// sign2
        /// </summary>
        public int SignOL2
		{
			get
			{
				return _sign2;
			}

			set
			{
				_sign2 = value >=0 ? 1 : -1;
				Update();
			}
		}

        /// <summary>
        /// IF2 frequency
        /// </summary>
        public double IF2
		{
			get
			{
				return Get(_if2);
			}

			set
			{
                if (_isOL2input == 0)
                {
				    _if2 = Set(value);
					Update(); }
			}
		}

        /// <summary>
        /// olf2 frequency
        /// </summary>
        public double OLF2
		{
			get
			{
				return Get(_olf2);
			}

			set
			{
				if (_isOL2input == 1)
				{
					_olf2 = Set(value); 
					Update();
				}
			}
		}

        /// <summary>
        /// unit
        /// </summary>
        public string Unit
		{
			get
			{
				return _unit;
			}

			set
			{
				// Changing the unit leaves the stored hertz values untouched, so the getters
				// report the same frequencies in the new unit. MHz gets 6 decimals, kHz gets 3,
				// and any other unit gets an integer format.
				if (_unit != value)
				{
					_unit = value;
					if(_unit == "MHz")
					{
						Format = "###0.000000";
					}
					else if(_unit == "kHz")
					{
						Format = "###0.000";
					}
					else
					{
						Format = "###0";
					}
					Update();
				}
			}
		}

        /// <summary>
        /// format
        /// </summary>
        public string Format { get; private set; }
       
        /// <summary>
        /// mode of getting Reference to PLL source
        /// </summary>
        public string OL1mode
		{
			get
			{
				return _mode.Get();
			}

			set
			{
				if (_isOL1fixed == 0)
				{
					_mode.Set(value);
				}
			}
		}

        /// <summary>
        /// the second OL source: ouside 2 GHz or IF ouside 2 GHz
        /// </summary>
        public int IsOL2input
		{
			get
			{
				return _isOL2input;
			}

			set
			{
				_isOL2input = (value == 0) ? 0 : 1;
				Update();
			}
		}

		public int IsOL1fixed
		{
			get
			{
				return _isOL1fixed;
			}
			
			set
			{
				// Setting this flag replaces _mode with a new cf_fixed or cf_var object, so any
				// earlier OL1mode choice is lost.
				_isOL1fixed = (value == 0) ? 0 : 1;
				if (_isOL1fixed == 1)
				{
					_mode = new PLLModeString(pllMode.cf_fixed);
				}
				else
				{
					_mode = new PLLModeString(pllMode.cf_var);
				}
			}

		}

		/// <summary>
		/// set the double value to long in Hertz
		/// </summary>
		/// <param name="v"></param>
		/// <returns></returns>
		private long Set(double v)
		{
            // The value is converted to hertz using the current Unit and then rounded half up with
            // floor(x + 0.5), e.g. 392499999.6 becomes 392500000.
            return Convert.ToInt64(Math.Floor(GlobalVar.FormatToHz(v, Unit) + 0.5));

		}

		/// <summary>
		/// returns the double value in current unit
		/// </summary>
		/// <returns></returns>
		private double Get(long v)
		{
			return GlobalVar.FormatFromHz(Convert.ToDouble(v), Unit);
		}

		/// <summary>
		/// updates the OLF2 or IF2 
		/// </summary>
		private void Update()
		{
			OLdownConverterClass odc = null;
			if (_isOL2input == 1)
			{
				// With setOlf true, the converter computes IF = OLF2 − IF1, e.g. 1148000000 −
				// 1102500000 = 45500000. The result may be negative, and the sign the converter
				// derives is not copied back to _sign2.
				odc = new OLdownConverterClass(_if1, _olf2, _sign2, true);
				if (odc != null)
				{
					_if2 = odc.IFreq;
				}
			}
			else
			{
				// With IF2 entered, OLF2 = IF1 + sign2·IF2. For example, 1102500000 + 45500000 =
				// 1148000000, or 1057000000 with a sign of −1. The converter's OLFreq returns an
				// absolute value.
				odc = new OLdownConverterClass(_if1, _if2, _sign2, false);
				if (odc != null)
				{
					_olf2 = odc.OLFreq;
				}
			}
		}
	}
}
