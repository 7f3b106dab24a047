namespace MainSolution
{
    /// <summary>
    /// Mode of the panoramic display set by GlobalVar.SetModePan; callers also pass 0 for NORMAL.
    /// </summary>
    public enum Mode
    {
        NORMAL = 0
    }

    /// <summary>
    /// Imported with "using static" by Service.cs; no member is taken from them.
    /// </summary>
    public static class xmlStruct
    {
    }

    public static class PLLAD1_01
    {
    }
}
