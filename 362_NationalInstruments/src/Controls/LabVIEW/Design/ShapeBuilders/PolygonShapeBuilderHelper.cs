using System.ComponentModel.Composition;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// This class provides mapping for the polygon toolbox item. If the 
    /// PolylineToolboxItem is used, and this class is not defined, the loader
    /// will NOT be able to find a shape builder with this name. This is how
    /// we provide storage for PolygonShapeBuilder so it can be swapped out for
    /// this.
    /// </summary>
    [Export(typeof(IShapeBuilder))]
    [ExportMetadata("ShapeType", "Polygon")]
    [ExportMetadata("PanelType", typeof(Panel))]
    public class PolygonShapeBuilderHelper : IShapeBuilder
    {
        public ShapeBuilderBase CreateShapeBuilder(XamlElement el)
        {
            return new PolygonShapeBuilder(el);
        }
    }
}
