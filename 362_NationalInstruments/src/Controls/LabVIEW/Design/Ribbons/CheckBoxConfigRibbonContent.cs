/*
 * Builds the checkbox configuration ribbon group for the selected designer items and binds it to a
 * CheckBoxDataModel over their XamlElement models. It also names the editing context that the
 * group belongs to.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(LVCheckBox))]
    public class CheckBoxConfigRibbonContent : IProvideRibbonContent
    {
        /// <summary>
        /// Created on first use and then reused, so each call rebinds this same group instance to a
        /// new data model.
        /// </summary>
        CheckBoxConfigRibbonGroup _group;

        #region IProvideRibbonContent Members

        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            // Items whose model is not a XamlElement are dropped before the data model is built.
            IEnumerable<XamlElement> models = elements.Select(element => element.Model).OfType<XamlElement>();
            CheckBoxDataModel dataModel = new CheckBoxDataModel(models);

            if (_group == null)
                _group = new CheckBoxConfigRibbonGroup();
            _group.DataContext = dataModel;
            return new Control[] { _group };
        }

        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // Resolves to "ControlSelectionContext", the tab group name exported by
            // CheckBoxSelectionContext.
            return new string[] {CheckBoxSelectionContext.CheckBoxPrefix + "SelectionContext"};
        }

        #endregion
    }
}
