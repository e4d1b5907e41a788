namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Constant values for the <see cref="IMenuModel" />
    /// </summary>
    public static class MenuModelConstants
    {
        /// <summary>
        /// Defines the property changed event string that is raised any time a <see cref="IMenuFolder.MenuItems" /> changes.
        /// </summary>
        /// <remarks>
        /// This is 2010-SP1 behaviour that does not show up as a property.
        /// </remarks>
        public const string MenuModelChangedPropertyName = "MenuModelChanged";
    }
}
