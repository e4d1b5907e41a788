namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A node on the border of a structure, with terminals outside and inside.
    /// </summary>
    public abstract class BorderNode : Wireable
    {
    }
}
