/*
 * Adorns a PlacementTool and keeps a reference to it, but shows nothing in the visual tree because
 * it reports no visual children.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.SourceModel.Designer
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class PlacementToolPreviewAdorner : Adorner
    {
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private PlacementTool _tool;
        public PlacementToolPreviewAdorner(PlacementTool adornedElement)
            : base(adornedElement)
        {
            _tool = adornedElement;
        }
        protected override int VisualChildrenCount
        {
            // Reporting zero children means WPF has no valid index to pass to GetVisualChild when
            // it walks this adorner.
            get { return 0; }
        }
        protected override Visual GetVisualChild(int index)
        {
            return null;
        }
    }
}
