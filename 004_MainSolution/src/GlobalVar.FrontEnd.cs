using System;

namespace MainSolution
{
    /// <summary>
    /// Front-end switches of FrontendWork (entries in the order of the default front-end table,
    /// see FrontEndIndex), and the PLL reference kept in the device EEPROM.
    /// </summary>
    public static partial class GlobalVar
    {
        // positions in FrontendWork.enFrontEnd
        private const int FE_XOSC1 = 3;
        private const int FE_XOSC2 = 5;
        private const int FE_PREAMP_OFF = 7;
        private const int FE_PREAMP_ON = 8;
        private const int FE_SELECT_ANTENNA1 = 10;
        private const int FE_ENABLE_ANTENNA1 = 11;
        private const int FE_ENABLE_ANTENNA2 = 12;
        private const int FE_PLL = 15;
        private const int FE_ATT_OFF = 18;
        private const int FE_ATT_ON = 19;

        // PLL1 reference: 4 bytes (Hz, little endian) in the first row of the EEPROM that holds
        // the tuning table, ahead of the table itself
        private const byte PLLREF_EE_CS = TuningFreqXmlfile.EEPROM_CS;
        private const byte PLLREF_EE_BYTEXADDR = TuningFreqXmlfile.EEPROM_BYTEXADDR;
        private const ushort PLLREF_EE_ADDR = 0;
        private const ushort PLLREF_EE_LEN = 4;

        private static void SetFrontEnd(int idx, bool on)
        {
            if (FrontendWork != null && idx < FrontendWork.enFrontEnd.Length)
                FrontendWork.enFrontEnd[idx].UiVal = on ? 1 : 0;
        }

        private static bool IsFrontEndOn(int idx)
        {
            return FrontendWork != null && idx < FrontendWork.enFrontEnd.Length && FrontendWork.enFrontEnd[idx].UiVal == 1;
        }

        /// <summary>
        /// True when a front-end switch of the UI differs from the one sent to the hardware.
        /// </summary>
        public static bool CheckHwFrontEnd()
        {
            if (FrontendWork == null)
                return false;
            foreach (IntParameter p in FrontendWork.enFrontEnd)
            {
                if (p.UiVal != p.HwVal)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// OCTA input: 0 preamplifier on, 1 0 dB (preamplifier and attenuator off), 2 attenuator
        /// on.
        /// </summary>
        public static void DecodePreamplifer(int frontEndIdx)
        {
            if (frontEndIdx < 0 || frontEndIdx > 2)
                frontEndIdx = 0;
            FrontendIdx = frontEndIdx;
            SetFrontEnd(FE_PREAMP_ON, frontEndIdx == 0);
            SetFrontEnd(FE_PREAMP_OFF, frontEndIdx != 0);
            SetFrontEnd(FE_ATT_ON, frontEndIdx == 2);
            SetFrontEnd(FE_ATT_OFF, frontEndIdx != 2);
        }

        public static int EncodePreamplifer()
        {
            if (FrontendWork == null)
                return FrontendIdx;
            if (IsFrontEndOn(FE_PREAMP_ON))
                return 0;
            if (IsFrontEndOn(FE_ATT_ON))
                return 2;
            return 1;
        }

        /// <summary>
        /// Oscillator of the oscIndex code, its frequency and level offsets: 1 XOSC1, 2 XOSC2, 3
        /// PLL (+XOSC1).
        /// </summary>
        public static void DecodeXoscilltor(int oscCode)
        {
            if (oscCode < 1 || oscCode > 3)
                oscCode = 1;
            SetFrontEnd(FE_XOSC1, oscCode == 1);
            SetFrontEnd((int)FrontEndIndex.If1Xosc1LevOffset, oscCode == 1);
            SetFrontEnd(FE_XOSC2, oscCode == 2);
            SetFrontEnd((int)FrontEndIndex.If1Xosc2LevOffset, oscCode == 2);
            SetFrontEnd(FE_PLL, oscCode == 3);
            SetFrontEnd((int)FrontEndIndex.If1PllLevOffset, oscCode == 3);
        }

        public static int EncodeXoscilltor()
        {
            if (IsFrontEndOn(FE_PLL))
                return 3;
            if (IsFrontEndOn(FE_XOSC2))
                return 2;
            return 1;
        }

        /// <summary>
        /// GPS antenna: 1 antenna 1 (selected and enabled), 2 antenna 2.
        /// </summary>
        public static void DecodeGpsAntenna(int code)
        {
            if (code < 1 || code > 2)
                code = 1;
            SetFrontEnd(FE_SELECT_ANTENNA1, code == 1);
            SetFrontEnd(FE_ENABLE_ANTENNA1, code == 1);
            SetFrontEnd(FE_ENABLE_ANTENNA2, code == 2);
        }

        public static int EncodeGpsAntenna()
        {
            return IsFrontEndOn(FE_ENABLE_ANTENNA2) && !IsFrontEndOn(FE_SELECT_ANTENNA1) ? 2 : 1;
        }

        /// <summary>
        /// RSA306B reference level from the combo index: 0 is 30 dB, each step 10 dB lower.
        /// </summary>
        public static void DecodeHwRefLevForTek(int index)
        {
            if (index < 0)
                index = 0;
            FrontendRefLevelForTek_dB.UiVal = 30 - 10 * index;
        }

        public static int EncodeHwRefLevForTek()
        {
            return (30 - FrontendRefLevelForTek_dB.UiVal) / 10;
        }

        /// <summary>
        /// Factory state of the front end once the table is loaded: input of FrontendIdx,
        /// prefilter off, XOSC1, GPS antenna 1.
        /// </summary>
        public static void DefaultFrontEndPreset()
        {
            if (FrontendWork == null)
                return;
            foreach (IntParameter p in FrontendWork.enFrontEnd)
                p.UiVal = 0;
            DecodePreamplifer(FrontendIdx);
            DecodeXoscilltor(1);
            DecodeGpsAntenna(1);
        }

        public static void SetEnFreqCorrection(bool enable)
        {
            AutoCorrectionFreq = enable;
        }

        /// <summary>
        /// Reads the PLL1 reference (Hz) from the EEPROM. 0 ok, -1 read failed, -2 never
        /// written (all bits set), -3 no hardware interface, -4 exception.
        /// </summary>
        public static int ReadPLLRefFromEEprom(ref uint pllRefHz)
        {
            if (HwCommandIntrf == null || HwCommandIntrf._eeReadCmd == null)
                return -3;
            try
            {
                byte[] data = HwCommandIntrf._eeReadCmd(TuningFreqXmlfile.EEPROM_ROW_LENGTH, PLLREF_EE_CS, PLLREF_EE_BYTEXADDR, PLLREF_EE_ADDR, PLLREF_EE_LEN);
                if (data == null || data.Length < PLLREF_EE_LEN)
                    return -1;
                uint v = BitConverter.ToUInt32(data, 0);
                if (v == 0xFFFFFFFF)
                    return -2;
                pllRefHz = v;
                return 0;
            }
            catch (Exception)
            {
                return -4;
            }
        }

        /// <summary>
        /// Writes the PLL1 reference (Hz) to the EEPROM; codes as ReadPLLRefFromEEprom.
        /// </summary>
        public static int WritePLLRefFromEEprom(uint pllRefHz)
        {
            if (HwCommandIntrf == null || HwCommandIntrf._eeWriteCmd == null)
                return -3;
            try
            {
                int ret = HwCommandIntrf._eeWriteCmd(TuningFreqXmlfile.EEPROM_ROW_LENGTH, PLLREF_EE_CS, PLLREF_EE_BYTEXADDR, PLLREF_EE_ADDR, BitConverter.GetBytes(pllRefHz));
                if (ret < 0)
                    return -1;
                if (HwCommandIntrf._cyEnCmd != null)
                    HwCommandIntrf._cyEnCmd(true);
                return 0;
            }
            catch (Exception)
            {
                return -4;
            }
        }
    }
}
