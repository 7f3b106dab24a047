namespace DralaDex
{
    /// <summary>
    /// Version of a project database or of an update script, "major.minor" (e.g. 1.25).
    /// -1 in a part means that part could not be read (fMain.DatabaseSetup.cs).
    /// </summary>
    public struct dbVer
    {
        public int _Major;
        public int _Minor;
    }
}
