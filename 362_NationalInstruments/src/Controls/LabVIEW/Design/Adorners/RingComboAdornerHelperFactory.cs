using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Controls;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// RingComboAdornerHelperFactory implementation.
    /// </summary>
    [ExportMetadata("ModelType", typeof(FrontPanelModelElement))]
	[ExportMetadata("CanvasType", typeof(Canvas))]
    [ExportMetadata("AdornedType", typeof(NationalInstruments.Controls.RingComboControl))]
    [Export(typeof(IPushAdornerFactory))]
    public class RingComboAdornerHelperFactory : IPushAdornerFactory
    {
        /// <summary>
        /// Creates a new instance of the adorner for the given adorned element.
        /// </summary>
        /// <param name="adornedElement">The element being adorned.</param>
        /// <returns>A new instance of the adorner.</returns>
        public Adorner CreateInstance(UIElement adornedElement)
        {
            // This matches RingAdornerHelperFactory except for the adorned type. A
            // RingComboControl gets the same horizontal toolbar, placed at the bottom-right.
            FloatingToolBar toolbar = new FloatingToolBar();
            RingEnumAdorner adornerControl = new RingEnumAdorner(adornedElement as FrameworkElement);
            toolbar.Orientation = Orientation.Horizontal;
            toolbar.ToolBar = adornerControl;
            // Both placement flags are combined, so the toolbar is anchored at the bottom and at
            // the right.
            DesignerToolAdorner ra = new DesignerToolAdorner(adornedElement, toolbar, NationalInstruments.Core.Placement.Bottom | NationalInstruments.Core.Placement.Right);
            return ra;
        }
    }
}
