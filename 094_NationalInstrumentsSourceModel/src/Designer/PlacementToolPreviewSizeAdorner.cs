/*
 * Adorns any UIElement; the only override hands out a newly built Rectangle for each child
 * request.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace NationalInstruments.SourceModel.Designer
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class PlacementToolPreviewSizeAdorner : Adorner
    {
        public PlacementToolPreviewSizeAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }

        protected override Visual GetVisualChild(int index)
        {
            // Each call creates a fresh Rectangle with no size or fill set, so no instance is kept
            // between calls.
            return new Rectangle();
        }
    }
}
