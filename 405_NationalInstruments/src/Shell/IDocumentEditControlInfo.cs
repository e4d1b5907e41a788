namespace NationalInstruments.Shell
{
    /// <summary>
    /// Describes one of the edit controls a document type offers (a view of the document: its diagram, its panel,
    /// ...). Written by the design group with the member the palette favorites use.
    /// </summary>
    public interface IDocumentEditControlInfo
    {
        /// <summary>Gets the identifier of the palette the edit control shows (the favorites are kept per palette).</summary>
        string PaletteIdentifier { get; }
    }
}
