namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A drop-down selector: its items are edited in the selector items editor with sequential values.
    /// </summary>
    public interface IDropDownSelectorModel : ISelectorModel
    {
    }
}
