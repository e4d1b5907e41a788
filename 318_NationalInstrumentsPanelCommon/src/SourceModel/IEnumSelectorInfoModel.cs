namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// An item of an enum selector: its value is its position among the items.
    /// </summary>
    public interface IEnumSelectorInfoModel : ISelectorInfoModel
    {
    }
}
