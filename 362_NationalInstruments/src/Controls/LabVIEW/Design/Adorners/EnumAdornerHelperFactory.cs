using System.ComponentModel.Composition;
using NationalInstruments.Controls;
using NationalInstruments.LabVIEW.VI.SourceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Factory to create ring adorners on enum controls.
    /// </summary>
    [Export(typeof(IPushAdornerFactory))]
    [ExportMetadata("CanvasType", typeof(Canvas))]
    [ExportMetadata("ModelType", typeof(FrontPanelModelElement))]
    [ExportMetadata("AdornedType", typeof(EnumControl))]
    public class EnumAdornerHelperFactory : IPushAdornerFactory
    {
        /// <summary>
        /// Creates the ring enum adorner helper
        /// </summary>
        /// <param name="adornedElement">The adorned element</param>
        /// <returns>An adorner</returns>
        public Adorner CreateInstance(UIElement adornedElement)
        {
            // The "as" cast yields null when the adorned element is not a FrameworkElement, and
            // that null is passed on unchanged.
            return new RingEnumAdornerHelper(adornedElement as FrameworkElement);
        }
    }

    /// <summary>
    /// Factory to create ring adorners on enum combo controls.
    /// </summary>
    [Export(typeof(IPushAdornerFactory))]
    [ExportMetadata("CanvasType", typeof(Canvas))]
    [ExportMetadata("AdornedType", typeof(EnumComboControl))]
    [ExportMetadata("ModelType", typeof(FrontPanelModelElement))]
    public class EnumComboAdornerHelperFactory : IPushAdornerFactory
    {
        /// <summary>
        /// Creates the ring enum adorner helper
        /// </summary>
        /// <param name="adornedElement">The adorned element</param>
        /// <returns>An adorner</returns>
        public Adorner CreateInstance(UIElement adornedElement)
        {
            // Enum combo controls share the same ring adorner helper as plain enum controls; only
            // the export metadata differs.
            return new RingEnumAdornerHelper(adornedElement as FrameworkElement);
        }
    }
}
