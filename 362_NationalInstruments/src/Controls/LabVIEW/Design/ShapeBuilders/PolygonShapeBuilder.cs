using System.Windows.Shapes;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.Core.Platform.Restricted;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// Use polyline because they are the same. 
    /// </summary>
    public class PolygonShapeBuilder : PolylineShapeBuilder
    {
        /// <summary>
        /// Constructor. Sets the ShapeType to a path and names the
        /// shape "Polygon" so that the polyline drawing closes it.
        /// </summary>
        public PolygonShapeBuilder(XamlElement el)
            : base(el)
        {
            ShapeType = typeof(System.Windows.Shapes.Path);
            // This overwrites the "Polyline" name set by the base constructor. Code that compares
            // ShapeName depends on this exact string.
            ShapeName = "Polygon";
        }

        /// <summary>
        /// Returns single line of instructions that a user is supposed
        /// to to perform to draw a shape using this shape builder
        /// </summary>
        public override string GetHelperText()
        {
            return string.Empty;
        }

    }
}
