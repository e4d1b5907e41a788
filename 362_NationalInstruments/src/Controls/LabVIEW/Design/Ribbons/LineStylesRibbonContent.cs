/*
 * Supplies line-style ribbon content for selected Shape elements. It lazily creates one
 * LineStylesRibbonGroup, rebinds it to the selected views on every call, and places it in the
 * shape editing context.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Shapes;
using NationalInstruments.ShellControls;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(Shape))]
    public class LineStylesRibbonContent : IProvideRibbonContent
    {
        #region IProvideRibbonContent Members

        LineStylesRibbonGroup _group;

        public System.Collections.Generic.IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            if (_group == null)
                _group = new LineStylesRibbonGroup();
            // Every selected item's View is passed without filtering. The group keeps only views
            // whose models are XamlElements.
            _group.InitializeFromElements(elements.Select(item => item.View));
            return new Control[] { _group };
        }

        public System.Collections.Generic.IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // The shape editing context is ShapePrefix plus the shared postfix.
            return new string[] { ShapeSelectionContext.ShapePrefix + ControlRibbonContext.ControlSelectionContextPostfix };
        }

        #endregion
    }
}
