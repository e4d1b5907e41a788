/*
 * Attaches a polybezier adorner to a Path only when its geometry is a PathGeometry made entirely
 * of BezierSegments, and otherwise returns null so no adorner is added. MEF exports the factory as
 * an IPushAdornerFactory, with metadata linking it to Path elements, XamlElement models and Panel
 * canvases.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Documents;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Designer;
using System.Windows.Input;
using NationalInstruments.SourceModel;


namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Provides an adorner factory that creates PolyBezierAdorner adorners for Path shapes
    /// whose geometry consists only of Bezier segments.
    /// </summary>
    [Export(typeof(IPushAdornerFactory))]
    [ExportMetadata("AdornedType", typeof(Path))]
    [ExportMetadata("ModelType", typeof(NationalInstruments.SourceModel.Modeling.Proxy.XamlElement))]
    [ExportMetadata("CanvasType", typeof(Panel))]
    public class PolyBezierAdornerFactory : IPushAdornerFactory
    {
        public System.Windows.Documents.Adorner CreateInstance(UIElement adornedElement)
        {
            // A direct cast, so any element that is not a Path throws InvalidCastException.
            Path path = (Path)adornedElement;
            
            // The type test runs first, so IsPathPolyBezier never gets null from the as-cast.
            if(path.Data is PathGeometry && IsPathPolyBezier(path.Data as PathGeometry))
            {
                return new PolyBezierAdorner(adornedElement as Path);
            }
            return null;           
        }

        private void AdornedElement_MouseEnter(object sender, MouseEventArgs e)
        {
            
        }
       
        
        /// <summary>
        /// Stops at the first non-Bezier segment in any figure.
        /// </summary>
        public static bool IsPathPolyBezier(PathGeometry path)
        {
            PathFigureCollection figureCollection = path.Figures;
            for(int count = 0; count < figureCollection.Count; count++)
            {
                PathFigure figure = figureCollection[count];
                foreach(PathSegment segment in figure.Segments)
                {
                    if(!(segment is BezierSegment))
                    {
                        return false;
                    }
                }
            }
            // Empty geometry, with no figures or segments, also counts as polybezier.
            return true;
        }
    }
}
