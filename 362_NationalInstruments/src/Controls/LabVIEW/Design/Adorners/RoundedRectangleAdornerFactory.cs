/*
 * Registers, through a MEF export, a push adorner factory for Rectangle elements with XamlElement
 * models on Panel canvases. It wraps each element in a RoundedRectangleAdorner.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Designer;
using System.Windows;
using System.Windows.Shapes;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    [ExportMetadata("ModelType", typeof(XamlElement))]
    [ExportMetadata("CanvasType", typeof(Panel))]
    [ExportMetadata("AdornedType", typeof(Rectangle))]
    [Export(typeof(IPushAdornerFactory))]
    public class RoundedRectangleAdornerFactory : IPushAdornerFactory
    {
        public System.Windows.Documents.Adorner CreateInstance(UIElement adornedElement)
        {
            // For an element that is not a Rectangle, the as cast passes null to the constructor.
            return new RoundedRectangleAdorner(adornedElement as Rectangle);
        }
    }
}
