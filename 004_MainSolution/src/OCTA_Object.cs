/*
 * Declares enums for the front-end hardware: I2C command indexes, oscillator and front-end
 * parameter slots, and the step codes for calibration, PLL, hardware and TCP exchanges. It also
 * declares the results of calibration compatibility checks.
 */
namespace MainSolution
{
    public enum i2cCommandIndex
    {
        preamplOff = 0,
        preamplOn,
        xosc1Enable,
        xosc2Enable,
        antenna1sel,
        antenna2sel,
        antenna1Enable,
        antenna2Enable,
        led2On,
        led1On
    }

    public enum oscIndex
    {
        /// <summary>
        /// Numbering starts at 1 here, so a zero value of this type matches no named member.
        /// </summary>
        xosc1 = 1,
        xosc2,
        pll
    }
    public enum FrontEndIndex
    {
        /// <summary>
        /// Members run from 0 to 19 in declaration order, so inserting or removing one shifts the
        /// value of every member after it.
        /// </summary>
        BBandFreqOffset = 0,
        BBandFreqTuning,
        BBandGlobalOffset,
        If1Xosc1FreqOffset,
        If1Xosc1LevOffset,
        If1Xosc2FreqOffset,
        If1Xosc2LevOffset,
        PreampOffLevOffset,
        PreampOnLevOffset,
        PrefilLevOffset,
        SelectAntenna1,
        EnableAntenna1,
        EnableAntenna2,
        Led2On,
        Led1On,
        If1PllFreqOffset,
        If1PllLevOffset,
        Reserved1,
        AttenuatorOffLevOffset,
        AttenuatorOnLevOffset
    }

    public enum calibStatus
    {
        /// <summary>
        /// The explicit -1 and 10 leave a gap: set_op through send_ppm_op are 1 to 4, and nothing
        /// is numbered 5 to 9.
        /// </summary>
        disable = -1,
        enable = 0,
        set_op,
        write_op,
        read_op,
        send_ppm_op,
        end_op = 10
    }
    public enum pllStatus
    {
        disable = -1,
        enable = 0,
        enable_pll_sweep,
        enable_continuos_pll_sweep,
        disable_pll_sweep,
        end_op = 10
    }
    public enum hwStatus
    {
        disable = -1,
        enable = 0,
        send_cmd,
        recv_cmd,
        /// <summary>
        /// No explicit value is given here, so end_op is 3, unlike the end_op = 10 of calibStatus
        /// and pllStatus.
        /// </summary>
        end_op
    }
    public enum pllMode
    {
        cf_fixed = 0,
        cf_var = 1
    }
    public enum MeasTcpStatus
    {
        Idle = 0,
        Connection,
        ManageCommand,
        PushAnswer,
        Disconnection
    }
    public enum MeasTcpResult
    {
        Ok = 0,
        CodeException,
        NoSignal,
        ClientNotConnected,
        StreamCannotRead,
        WrongBytesNumber
    }
    /// <summary>
    /// These are the same members as MeasTcpResult, but the two enums are distinct types and need
    /// an explicit cast to convert.
    /// </summary>
    public enum CamTcpResult
    {
        Ok = 0,
        CodeException,
        NoSignal,
        ClientNotConnected,
        StreamCannotRead,
        WrongBytesNumber
    }
    public enum CamTcpStatus
    {
        Idle = 0,
        Connection,
        GetToken,
        TakePicture,
        PushAnswer,
        Disconnection
    }
    public enum CalCompatibleResult
    {
        Incompatible = 0,
        Interpolate,
        Matching
    }
    public enum CalibrationStatus
    {
        Uncal = 0,
        Cal,
        CalInterp,
        CalPreset,
        CalPresetInterp,
        NoCalibEnabled
    }
}
