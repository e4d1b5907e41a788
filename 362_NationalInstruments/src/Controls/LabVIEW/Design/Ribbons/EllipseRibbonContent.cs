/*
 * Builds a new PathRibbonGroup over the views of the selected ellipse items each time ribbon
 * content is requested.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideRibbonContent(typeof(EllipseModelElement), typeof(System.Windows.Shapes.Ellipse))]
    public class EllipseRibbonContent : IProvideRibbonContent
    {
        #region IProvideRibbonContent implementation
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            return new Control[] {new PathRibbonGroup(elements.Select(item => item.View))};
        }

		public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
		{
            // Returns null rather than an empty sequence, so callers get no editing context for
            // ellipses.
            return null;
		}
        #endregion
    }
}
