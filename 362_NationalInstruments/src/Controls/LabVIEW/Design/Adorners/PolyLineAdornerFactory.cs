/*
 * Builds point-editing adorners for WPF Path elements, exported through MEF as a push adorner
 * factory. It returns null, adding no adorner, when the path data is not a PathGeometry, when
 * PolyBezierAdornerFactory treats the geometry as poly-bezier, or when the element is marked
 * no-point-edit.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    [Export(typeof (IPushAdornerFactory))]
    [ExportMetadata("ModelType", typeof(XamlElement))]
    [ExportMetadata("AdornedType", typeof(Path))]
    [ExportMetadata("CanvasType", typeof(Panel))]
    public class PolyLineAdornerFactory : IPushAdornerFactory
    {
        public Adorner CreateInstance(UIElement adornedElement)
        {
            // The direct cast throws InvalidCastException for any element that is not a Path.
            Path adornedPath = (Path) adornedElement;
            // The type test runs first, so the later "as" cast never hands null to
            // IsPathPolyBezier.
            if (!(adornedPath.Data is PathGeometry) || PolyBezierAdornerFactory.IsPathPolyBezier(adornedPath.Data as PathGeometry) || PolyLineAdorner.GetNoPointEdit(adornedElement))
            {
                return null;
            }
            return new PolyLineAdorner(adornedElement as Path);
        }
    }
}
