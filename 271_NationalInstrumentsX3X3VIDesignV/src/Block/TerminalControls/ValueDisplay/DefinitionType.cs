namespace NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay
{
    /// <summary>
    /// The type of the values a value display definition matches (its XML "Type" attribute). A static definition
    /// matches no value: it always shows its one image.
    /// </summary>
    public enum DefinitionType
    {
        Static,
        Double,
        Integer,
        Boolean,
        String
    }
}
