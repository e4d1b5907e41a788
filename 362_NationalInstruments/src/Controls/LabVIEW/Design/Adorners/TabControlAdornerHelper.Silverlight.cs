/*
 * Builds the tab page toolbar adorner. The MEF export metadata ties the factory to
 * TabControlModelElement models shown as a TabControl on a FrontPanelCanvas. CreateInstance wraps
 * a TabControlAdorner in a horizontal FloatingToolBar hosted by a DesignerToolAdorner.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Exported factory for TabControlAdorner.
    /// </summary>
    [Export(typeof(IPushAdornerFactory))]
    [ExportMetadata("ModelType", typeof(TabControlModelElement))]
    [ExportMetadata("AdornedType", typeof(TabControl))]
    [ExportMetadata("CanvasType", typeof(FrontPanelCanvas))]
    public class TabControlAdornerHelperFactory : IPushAdornerFactory
    {
        /// <summary>
        /// Create a TabControlAdorner.
        /// </summary>
        /// <param name="adornedElement">The adorned element.</param>
        /// <returns>an instance of TabControlAdorner</returns>
        public Adorner CreateInstance(UIElement adornedElement)
        {
            FloatingToolBar floatingToolBar = new FloatingToolBar();
            // An adorned element that is not a FrameworkElement leaves the toolbar with a null
            // AdornedElement.
            TabControlAdorner toolBar = new TabControlAdorner(adornedElement as FrameworkElement);
            floatingToolBar.Orientation = System.Windows.Controls.Orientation.Horizontal;
            floatingToolBar.ToolBar = toolBar;
            // Placement.Bottom sets where the toolbar sits relative to the adorned element.
            DesignerToolAdorner adorner = new DesignerToolAdorner(adornedElement, floatingToolBar, Placement.Bottom);
            return adorner;
        }
    }
}
