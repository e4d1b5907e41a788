namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Marks the rule that keeps clusters and their fields in step, so other rules (the container minimum-size rule)
    /// can leave out the changes it initiated.
    /// </summary>
    public interface IClusterModelRule
    {
    }
}
