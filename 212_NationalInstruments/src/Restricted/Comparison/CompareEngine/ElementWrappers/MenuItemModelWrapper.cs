using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Wrapper for MenuItemModel.
    /// </summary>
    public class MenuItemModelWrapper : VisualModelWrapper
    {
        #region Public Functions
        /// <summary>
        /// Initializes a new instance of the MenuItemModelWrapper class.
        /// </summary>
        /// <param name="menuItemModel">The menu item model.</param>
        /// <param name="owner">The owner wrapper.</param>
        public MenuItemModelWrapper(MenuItemModel menuItemModel, ContentWrapper owner)
            : base(menuItemModel, owner)
        {
            // Every construction adopts this wrapper as a follower of owner, so callers must not
            // adopt it again.
            owner.AdoptFollower(this);
        }
        #endregion
    }
}
