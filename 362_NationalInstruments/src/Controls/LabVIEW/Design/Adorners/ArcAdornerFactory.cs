using System.Windows;
using System.Windows.Documents;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Controls;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Contains the factory for creating instances of ArcAdorners.
    /// </summary>
    [Export(typeof(IPushAdornerFactory))]
    [ExportMetadata("AdornedType", typeof(LVArc))]
    [ExportMetadata("ModelType", typeof(XamlElement))]
    [ExportMetadata("CanvasType", typeof(Panel))]
    public class ArcAdornerFactory : IPushAdornerFactory
    {
        #region IPushAdornerFactory Members

        /// <summary>
        /// Create an Adorner and hooks it's lifetime to the visual tree of the given adorned element.
        /// </summary>
        /// <param name="adornedElement">The element to be adorned.</param>
        /// <returns>The newly created adorner.</returns>
        public Adorner CreateInstance(UIElement adornedElement) => new ArcAdorner((FrameworkElement)adornedElement);

        #endregion IPushAdornerFactory Members
    }
}
