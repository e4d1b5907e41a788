using NationalInstruments.Design;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// This class handles layout operations on elements within a panel designer (e.g. alignment, distribution, movement).
    /// </summary>
    public class PanelDesignerLayoutBehavior : DesignerLayoutBehavior
    {
        /// <summary>
        /// Creates the alignment behavior.
        /// </summary>
        protected override IDesignerAlignmentBehavior CreateDesignerAlignmentBehavior()
        {
            // Each factory returns the panel-specific behavior that splits work by container
            // layout.
            return new PanelDesignerAlignmentBehavior();
        }

        /// <summary>
        /// Creates the distribution.
        /// </summary>
        protected override IDesignerDistributionBehavior CreateDesignerDistributionBehavior()
        {
            return new PanelDesignerDistributionBehavior();
        }

        /// <summary>
        /// Creates the movement behavior.
        /// </summary>
        protected override IDesignerMovementBehavior CreateDesignerMovementBehavior()
        {
            return new PanelDesignerMovementBehavior();
        }

        /// <summary>
        /// Creates the resize behavior.
        /// </summary>
        protected override IDesignerResizeBehavior CreateDesignerResizeBehavior()
        {
            return new PanelDesignerResizeBehavior();
        }

        /// <summary>
        /// Creates the z-order behavior.
        /// </summary>
        protected override IDesignerZOrderBehavior CreateDesignerZOrderBehavior()
        {
            // Z-order is also handled by a panel-specific behavior.
            return new PanelDesignerZOrderBehavior();
        }
    }
}
