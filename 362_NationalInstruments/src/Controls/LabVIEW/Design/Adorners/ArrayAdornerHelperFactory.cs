using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Defines a factory for the array designer tools.
    /// </summary>
    [Export(typeof(IPushAdornerFactory))]
    [ExportMetadata("AdornedType", typeof(ArrayViewer))]
    [ExportMetadata("ModelType", typeof(ArrayViewerProxy))]
    [ExportMetadata("CanvasType", typeof(Panel))]
    public class ArrayAdornerHelperFactory : IPushAdornerFactory
    {
        #region Implementation of IPushAdornerFactory

        /// <summary>
        /// Create an Adorner and hooks it's lifetime to the visual tree of the given adorned element.
        /// </summary>
        /// <param name="adornedElement">The element to be adorned.</param>
        /// <returns>The newly created adorner.</returns>
        public Adorner CreateInstance(UIElement adornedElement)
        {
            // Exported through MEF for ArrayViewer visuals whose model is an ArrayViewerProxy on a
            // Panel. For any other element type the as-cast passes null to the helper.
            return new ArrayAdornerHelper(adornedElement as ArrayViewer);
        }

        #endregion
    }
}
