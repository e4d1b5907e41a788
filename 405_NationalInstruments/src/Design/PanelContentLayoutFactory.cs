using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Lays a group's commands out one under another in a panel, with the group's margin and its children's margin
    /// (written new from its callers, the configuration pane sections of 341, 354 and 371).
    /// </summary>
    public class PanelContentLayoutFactory : VisualLayoutFactory
    {
        /// <inheritdoc />
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            // The children stand in the order of the panel's children.
            return GetPrimaryVisual(visual).Visual is Panel panel ? new CollectionOrderVisualCollectionProvider(panel.Children) : null;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new StackPanel { Orientation = Orientation.Vertical };
        }
    }
}
