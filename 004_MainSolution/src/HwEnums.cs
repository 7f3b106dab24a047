namespace MainSolution
{
    /// <summary>
    /// Index of FrontendWork.enFrontEnd for the prefilter; the same slot 9 that SettingsXmlfile
    /// reads and writes as PREFILTERON (FrontEndIndex.PrefilLevOffset).
    /// </summary>
    public enum FrontEndSetting
    {
        Xprefilter = 9
    }

    /// <summary>
    /// Entries of FrontendWork.enCalibration whose calibration mode switches on the IQ calibration
    /// of the base band NCO: the base band frequency offset and tuning pair that
    /// EnableClockFreqCalib enables together (FrontEndIndex 0 and 1).
    /// </summary>
    public enum FRONTEND_INDEX
    {
        FRONTEND_UHFLOW_IDX = 0,
        FRONTEND_UHFHIGH_IDX = 1
    }

    /// <summary>
    /// Parameter codes of CmdSetHwParamsToHwsFile, the same codes as _OCTA_HWFILE_CODES: the
    /// acquisition mode is code 6 (fMain.SettingsAndChannelPower.cs sends CmdSetHwParamsToHwsFile(6, 1) for file play)
    /// and the recording time code 8.
    /// </summary>
    public enum _OCTA_FW_PARAMS_HWS
    {
        FWCMD_HWS_SET_FW_DATAXFER_MODE = _OCTA_HWFILE_CODES.GL_ACQUISITION_MODE,
        FWCMD_HWS_SET_FW_REC_DURATION_MS = _OCTA_HWFILE_CODES.GL_REC_DURATION_TIME
    }

    /// <summary>
    /// Parameter codes of CmdGetHwParamsFromHwsFile; the acquisition mode read back is the one
    /// written with FWCMD_HWS_SET_FW_DATAXFER_MODE.
    /// </summary>
    public enum _Commands_HW_ParamInd
    {
        DLL_ACQ_MODE_IDX = _OCTA_HWFILE_CODES.GL_ACQUISITION_MODE
    }

    /// <summary>
    /// Operating-mode code sent first in the CmdSetFpgaFout frame. The code has no other value
    /// for it, so the only mode is the first one.
    /// </summary>
    public enum hwOperatingMode
    {
        RU09CT5msLogSpecAcq = 0
    }
}
