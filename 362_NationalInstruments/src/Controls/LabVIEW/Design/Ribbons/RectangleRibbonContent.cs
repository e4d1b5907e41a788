/*
 * Supplies ribbon content for rectangle shapes. The content is a single PathRibbonGroup built over
 * the views of all selected items, and the type supplies no editing contexts.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Shapes;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideRibbonContent(typeof(RectangleModelElement), typeof(Rectangle))]
    public class RectangleRibbonContent : IProvideRibbonContent
    {
        #region IProvideRibbonContent Members

        public System.Collections.Generic.IEnumerable<System.Windows.Controls.Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            // A new group is built on each call, and it is handed the views of the designer items
            // rather than their models.
            return new Control[] { new PathRibbonGroup(elements.Select(item => item.View)) };
        }

        /// <summary>
        /// Returns null as rectangles are not configurable.
        /// </summary>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // Callers must treat null as meaning that no editing contexts are supplied.
            return null;
        }

        #endregion
    }
}
