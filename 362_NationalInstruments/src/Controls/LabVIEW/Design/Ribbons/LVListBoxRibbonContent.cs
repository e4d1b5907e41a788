/*
 * Supplies ribbon content for selected ListBox elements. One ListBoxConfigRibbonGroup is created
 * lazily, reused, and reinitialized on each call with the selection's XamlElement models. Unlike
 * the image content, it returns the group even when no such models are found.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using System.Linq;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(ListBox))]
    public class LVListBoxRibbonContent : IProvideRibbonContent
    {
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            if (_group == null)
                _group = new ListBoxConfigRibbonGroup();

            // Items whose Model is not a XamlElement are dropped before initialization.
            _group.Initialize(elements.Select(item => item.Model).OfType<XamlElement>());

            return new Control[] { _group };
        }

        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // The list box editing context is ListBoxPrefix plus the shared postfix.
            return new string[] { ListBoxSelectionContext.ListBoxPrefix + ControlRibbonContext.ControlSelectionContextPostfix };
        }

        private ListBoxConfigRibbonGroup _group;
    }
}
