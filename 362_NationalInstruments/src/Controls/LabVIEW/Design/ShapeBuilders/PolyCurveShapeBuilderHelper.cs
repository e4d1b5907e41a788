using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// Found through MEF under "PolyCurve" for Panel hosts.
    /// </summary>
    [Export(typeof(IShapeBuilder))]
    [ExportMetadata("ShapeType", "PolyCurve")]
    [ExportMetadata("PanelType", typeof(Panel))]
    public class PolyCurveShapeBuilderHelper : IShapeBuilder
    {
        public PolyCurveShapeBuilderHelper()
        {
        }
        /// <summary>
        /// Create a shape builder to create Bezier and PolyBezier curves.
        /// </summary>
        /// <param name="el">The XamlElement which is being created</param>
        /// <returns>Shape builder instance</returns>
        public ShapeBuilderBase CreateShapeBuilder(XamlElement el)
        {
            // A new builder is made for each shape being created.
            return new PolyCurveShapeBuilder(el);
        }
    }
}
