using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// Found through MEF by the "ShapeType" and "PanelType" metadata, so a "Pen" shape on a Panel
    /// is resolved to this helper.
    /// </summary>
    [Export(typeof(IShapeBuilder))]
    [ExportMetadata("ShapeType", "Pen")]
    [ExportMetadata("PanelType", typeof(Panel))]
    public class PenShapeBuilderHelper : IShapeBuilder
    {
        /// <summary>
        /// Creates a shape builder to for the PolyLine or Pen shape
        /// from the XamlElement which is being CREATED.
        ///
        /// Not to be called when recreating a type.
        /// </summary>
        /// <param name="el">The XamlElement which is being created</param>
        /// <returns>A shapebuilder instance</returns>
        public ShapeBuilderBase CreateShapeBuilder(XamlElement el)
        {
            // Each call makes a fresh builder, since a builder keeps per-drawing state.
            return new PenShapeBuilder(el);
        }
    }
}
