using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.ComponentModel.Composition;
using NationalInstruments.Controls;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// This class is used to export a shape builder for the Line (<see cref="Controls.LabVIEW.Line"/>) class.<see cref="LineShapeBuilder"/>
    /// </summary>
    [Export(typeof(IShapeBuilder))]
    [ExportMetadata("ShapeType", "Line")]
    [ExportMetadata("PanelType", typeof(System.Windows.Controls.Panel))]
    
    public class LineShapeBuilderHelper : IShapeBuilder
    {
        /// <summary>
        /// Default constructor for <see cref="LineShapeBuilderHelper"/>
        /// </summary>
        public LineShapeBuilderHelper()
        {
        }

        #region IShapeBuilder Members

        /// <summary>
        /// This creates a new <see cref="LineShapeBuilder"/> for the given <see cref="XamlElement"/>
        /// </summary>
        /// <param name="el"><see cref="NationalInstruments.SourceModel.Modeling.Proxy.XamlElement"/></param>
        /// <returns><see cref="LineShapeBuilder"/></returns>
        public ShapeBuilderBase CreateShapeBuilder(XamlElement el)
        {
            // A new builder is created for each element, so no drawing state is shared between
            // shapes.
            return new LineShapeBuilder(el);
        }

        #endregion
    }
}
