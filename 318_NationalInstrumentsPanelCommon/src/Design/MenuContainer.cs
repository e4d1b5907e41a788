namespace NationalInstruments.PanelCommon.Design
{
    // Written new: the container name MenuViewModelProvider's part metadata names. This assembly's MEF cache (319's
    // PartDefinitions0, the part of the menu document edit control's view model provider) records it as "", the root
    // container.

    /// <summary>
    /// The composition container of the menu editor's parts.
    /// </summary>
    internal static class MenuContainer
    {
        /// <summary>The name of the container the menu editor's parts are composed in: the root container.</summary>
        public const string PACKED_CLASS_NAME = "";
    }
}
