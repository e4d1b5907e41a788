using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Factory to construct GridDefinitionAdorners.
    /// </summary>
    [ExportMetadata("AdornedType", typeof(Grid))]
    [ExportMetadata("ModelType", typeof(XamlElement))]
    [ExportMetadata("CanvasType", typeof(Panel))]
    [Export(typeof(IPushAdornerFactory))]
    public class GridDefinitionAdornerFactory : IPushAdornerFactory
    {
        /// <summary>
        /// Creates a new instance of a GridDefinitionAdorner.
        /// </summary>
        /// <param name="adornedElement">The adorned element.</param>
        /// <returns>A new instance of a GridDefinitionAdorner</returns>
        public Adorner CreateInstance(UIElement adornedElement)
        {
            // The direct cast throws InvalidCastException if the factory is ever handed something
            // other than a Grid, which the AdornedType metadata is meant to prevent.
            return new GridDefinitionAdorner((Grid)adornedElement);
        }
    }
}
