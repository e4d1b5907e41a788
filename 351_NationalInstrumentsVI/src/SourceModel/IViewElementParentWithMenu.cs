using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A view element parent (a panel) that can carry an application menu.
    /// </summary>
    public interface IViewElementParentWithMenu
    {
        /// <summary>
        /// Gets the application menu, or null.
        /// </summary>
        MenuModel ApplicationMenu { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the application menu is shown.
        /// </summary>
        bool ShowApplicationMenu { get; set; }
    }
}
