using System.ComponentModel.Composition;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// This class provides mapping for the polyline toolbox item. If the 
    /// PolylineToolboxItem is used, and this class is not defined, the loader
    /// will NOT be able to find a shape builder with this name. This is how
    /// we provide storage for PolylineShapeBuilder so it can be swapped out for
    /// this.
    /// </summary>
    [Export(typeof(IShapeBuilder))]
    [ExportMetadata("ShapeType", "Polyline")]
    [ExportMetadata("PanelType", typeof(Panel))]
    public class PolylineShapeBuilderHelper : IShapeBuilder
    {
        public ShapeBuilderBase CreateShapeBuilder(XamlElement el)
        {
            return new PolylineShapeBuilder(el);
        }
    }
}
