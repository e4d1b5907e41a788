using System.Windows;
using NationalInstruments.SourceModel.Designer;
using System.ComponentModel.Composition;
using System.Windows.Documents;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling.Proxy;
namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// The MEF-exported factory responsible for creating an instance of the <see cref="ArrayGrowAdorner"/>
    /// </summary>
    [Export(typeof(IPushAdornerFactory))]
    [ExportMetadata("CanvasType", typeof(Panel))]
    [ExportMetadata("ModelType", typeof(XamlElement))]
    [ExportMetadata("AdornedType", typeof(ArrayViewer))]
    public class ArrayGrowAdornerFactory : IPushAdornerFactory
    {
        /// <summary>
        /// Create an instance of <see cref="ArrayGrowAdorner"/>
        /// </summary>
        /// <param name="adornedElement"></param>
        /// <returns></returns>
        public Adorner CreateInstance(UIElement adornedElement)
        {
            // The export metadata targets ArrayViewer, but the element type is still checked here
            // rather than assumed.
            ArrayViewer arrayViewer = adornedElement as ArrayViewer;
            // Anything else gets null, meaning no adorner, instead of a cast exception.
            return arrayViewer != null ? new ArrayGrowAdorner(arrayViewer) : null;
        }
    }
}
