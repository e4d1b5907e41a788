namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Where an id comes from: the terminal itself, its parent node, or nowhere.
    /// </summary>
    public enum SourceModelIdSource
    {
        NoSourceModelId = 0,
        SourceTerminal = 1,
        SourceParentNode = 2,
    }
}
