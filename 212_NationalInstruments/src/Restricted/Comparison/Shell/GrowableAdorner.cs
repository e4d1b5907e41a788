using System.Windows;
using System.Windows.Documents;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;

// Written new (no part holds it): the adorner of a changed object's change type outline, from its caller
// (CompareViewDecorationUtilities.CreateGrowableAdornerWithChangeTypeControl) and the margins ChangeTypeOutlineControl
// declares.
namespace NationalInstruments.Restricted.Comparison.Shell
{
    /// <summary>
    /// A <see cref="GenericAdorner"/> whose outline grows with the object it surrounds: it covers the object's bounds at
    /// the view model's zoom level, grown by the outline's margins and the width of its change type icon, and stands at
    /// the forced offset, moved up and left by the outline's margins.
    /// </summary>
    public class GrowableAdorner : GenericAdorner
    {
        private readonly OneSideObjectViewModel _viewModel;
        private readonly SMPoint _forcedOffset;

        /// <summary>
        /// Initializes a new instance of the <see cref="GrowableAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The element adorned.</param>
        /// <param name="viewModel">The view model of the changed object.</param>
        /// <param name="child">The outline shown.</param>
        /// <param name="forceMeasureByChildSize">Whether the adorner takes the size its outline asks for.</param>
        /// <param name="adornerLayer">The layer the adorner is shown on.</param>
        /// <param name="forcedOffset">Where the object stands against the adorned element.</param>
        /// <param name="adornedElementModifier">What changes how the adorned element looks while the adorner is shown, or null.</param>
        public GrowableAdorner(UIElement adornedElement, OneSideObjectViewModel viewModel, UIElement child, bool forceMeasureByChildSize, AdornerLayer adornerLayer, SMPoint forcedOffset, IAdornedElementModifier adornedElementModifier)
            : base(adornedElement, child, forceMeasureByChildSize, adornerLayer, adornedElementModifier)
        {
            _viewModel = viewModel;
            _forcedOffset = forcedOffset;
            AdornerPlacement = AdornerPlacementType.Custom;
        }

        /// <inheritdoc />
        protected override Size GetChildSize()
        {
            var zoom = _viewModel.ZoomLevel;
            return new Size(
                (_viewModel.AbsoluteBounds.Width * zoom) + ((ChangeTypeOutlineControl.LeftMargin + ChangeTypeOutlineControl.RightMargin + ChangeTypeOutlineControl.ChangeTypeIconWidth) * zoom),
                (_viewModel.AbsoluteBounds.Height * zoom) + ((ChangeTypeOutlineControl.TopMargin + ChangeTypeOutlineControl.BottomMargin) * zoom));
        }

        /// <inheritdoc />
        protected override Point GetChildPosition(Size childSize)
        {
            var zoom = _viewModel.ZoomLevel;
            return new Point(
                _forcedOffset.X + OffsetPoint.X - (ChangeTypeOutlineControl.LeftMargin * zoom),
                _forcedOffset.Y + OffsetPoint.Y - (ChangeTypeOutlineControl.TopMargin * zoom));
        }
    }
}
