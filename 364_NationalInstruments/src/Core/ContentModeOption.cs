namespace NationalInstruments.Core
{
    /// <summary>
    /// How the content of a nine-grid is fitted into its cell.
    /// </summary>
    public enum ContentModeOption
    {
        Stretch = 0,
        Center,
    }
}
