namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A list box selector: its items stay as they are when its value type changes.
    /// </summary>
    public interface IListBoxSelectorModel : ISelectorModel
    {
    }
}
