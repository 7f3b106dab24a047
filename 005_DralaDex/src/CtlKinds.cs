namespace DralaDex
{
    /// <summary>
    /// Application and tab kinds; only their names are used, compared with GlobalVar.refApp and
    /// GlobalVar.refCtl (the Tag text of the selected button or tab).
    /// </summary>
    public enum _CTLkind
    {
        IHC,
        FM,
        SV,
        PM,
        Tetra,
        Analyze
    }

    public enum _ctlType
    {
        Mappa
    }
}
