namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Written new (no part declares it): the model of a numeric shown as text (the numeric text box). Nothing calls
    /// a member.
    /// </summary>
    public interface INumericTextModel
    {
    }
}
