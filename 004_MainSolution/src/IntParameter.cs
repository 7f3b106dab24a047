/*
 * Keeps an integer setting with one range for its value and another for its step. The UiVal and
 * HwVal setters clamp to MinVal..MaxVal, and the IncrStep setter clamps to MinStep..MaxStep. Incr
 * moves UiVal by a number of steps. GetSettingsString and LoadFromString save and restore UiVal
 * and the step as "value;step;", and HwVal is not part of that text.
 */
using System;
using static MainSolution.GlobalVar;

namespace MainSolution
{
    public class IntParameter
    {
        private int uiVal;
        private int hwVal;
        private int incrStep;
        public int MaxVal;
        public int MinVal;
        public int MaxStep;
        public int MinStep;

        public int UiVal
        {
            get
            {
                return uiVal;
            }
            set
            {
                // Out-of-range values are clamped, not rejected: with a range of 0..100, setting
                // 150 stores 100 and setting -5 stores 0.
                if (value > MaxVal)
                    uiVal = MaxVal;
                else if (value < MinVal)
                    uiVal = MinVal;
                else
                    uiVal = value;
            }
        }

        public int HwVal
        {
            get
            {
                return hwVal;
            }
            set
            {
                if (value > MaxVal)
                    hwVal = MaxVal;
                else if (value < MinVal)
                    hwVal = MinVal;
                else
                    hwVal = value;
            }
        }

        public int IncrStep
        {
            get
            {
                return incrStep;
            }
            set
            {
                if (value > MaxStep)
                    incrStep = MaxStep;
                else if (value < MinStep)
                    incrStep = MinStep;
                else
                    incrStep = value;
            }
        }

        public IntParameter()
        {

        }

        /// <summary>
        /// Assigns the fields directly, so these starting values are not clamped. Only later
        /// assignments through the properties are checked.
        /// </summary>
        public IntParameter(int UiVal, int HwVal, int IncrStep, int MaxVal, int MinVal, int MaxStep, int MinStep)
        {
            this.MaxVal = MaxVal;
            this.MinVal = MinVal;
            this.MaxStep = MaxStep;
            this.MinStep = MinStep;
            uiVal = UiVal;
            hwVal = HwVal;
            incrStep = IncrStep;
        }

        private void VerifyIntegerValue()
        {
            if (uiVal < MinVal)
                uiVal = MinVal;
            if (uiVal > MaxVal)
                uiVal = MaxVal;
        }

        public void Incr(IncrDirection IncrDir, double IncrCount)
        {
            // The count is rounded by Convert.ToInt32, which rounds halves to even, then
            // multiplied by the step. The product is clamped to the step range and applied through
            // UiVal, which clamps again. Example: step 5 and count 2.6 give 3 × 5 = 15, and with
            // MaxStep 10 the move is 10.
            int incr = Convert.ToInt32(IncrCount) * incrStep;
            if (incr < MinStep)
                incr = MinStep;
            if (incr > MaxStep)
                incr = MaxStep;
            if (IncrDir == IncrDirection.Up)
                UiVal += incr;
            else
                UiVal -= incr;
        }

        /// <summary>
        /// Reads text such as "12;3;" as value 12 and step 3. The value is clamped to the range and
        /// the step is taken as is. A parse failure or a missing field is caught, and fields
        /// already set keep their new values.
        /// </summary>
        public void LoadFromString(string ParamStr)
        {
            try
            {
                string[] tmp = ParamStr.Split(';');
                uiVal = Convert.ToInt32(tmp[0]);
                incrStep = Convert.ToInt32(tmp[1]);
                VerifyIntegerValue();
            }
            catch
            { }
        }

        /// <summary>
        /// Takes only the step from the second field and ignores the first.
        /// </summary>
        public void LoadIncrStepFromString(string ParamStr)
        {
            try
            {
                string[] tmp = ParamStr.Split(';');
                incrStep = Convert.ToInt32(tmp[1]);
            }
            catch
            { }
        }

        public string GetSettingsString()
        {
            // The trailing semicolon leaves an empty third field, which the loaders never read.
            return string.Format("{0};{1};", uiVal.ToString(), incrStep.ToString());
        }
    }
}
