using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Exported push adorner helper factory.
    /// </summary>
    [Export(typeof(IPushAdornerFactory))]
    [ExportMetadata("AdornedType", typeof(NationalInstruments.Controls.RingControl))]
    [ExportMetadata("ModelType", typeof(FrontPanelModelElement))]
    [ExportMetadata("CanvasType", typeof(Canvas))]
    public class RingAdornerHelperFactory : IPushAdornerFactory
    {
        /// <summary>
        /// Creates a new instance of the adorner for the given adorned element.
        /// </summary>
        /// <param name="adornedElement">The element being adorned.</param>
        /// <returns>A new instance of the adorner.</returns>
        public Adorner CreateInstance(UIElement adornedElement)
        {
            // Gives the ring control a horizontal floating toolbar that hosts a RingEnumAdorner.
            // The toolbar is placed at the bottom-right of the control and is found through the
            // MEF export metadata above.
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
