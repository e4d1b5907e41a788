namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Written new (no part declares it): the selector info of a combo box selector, implemented by 362's
    /// ComboBoxSelectorInfoModel and 309's ComboBoxConstantInfo. Nothing calls a member.
    /// </summary>
    public interface IComboBoxSelectorInfoModel
    {
    }
}
