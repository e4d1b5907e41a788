using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Registration for the TabConfigRibbonGroup.
    /// </summary>
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(LVTabControl))]
    public class TabConfigRibbonContent : IProvideRibbonContent
    {
        /// <summary>
        /// A single group is kept and re-initialized for each selection, so the combo box items are
        /// built only once.
        /// </summary>
        TabConfigRibbonGroup _group;

        /// <summary>
        /// Creates the RibbonGroup associated
        /// with the given selected XamlElements.
        /// </summary>
        /// <param name="elements">The current selection.</param>
        /// <returns>The created RibbonGroup.</returns>
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            // Selected items whose model is not a XamlElement are dropped silently.
            IEnumerable<XamlElement> xamlElements = elements.Select(element => element.Model).OfType<XamlElement>();

            if (_group == null)
                _group = new TabConfigRibbonGroup();

            _group.Initialize(xamlElements);

            // Always returns the same group instance, re-bound to the current selection.
            return new[] { _group };
        }

        /// <summary>
        /// Given the currently selected items, what selection contexts should 
        /// their RibbonContent be shown in. Returning only one selection
        /// context will cause content to be created only once for all items
        /// when all items selected are of the same type. Returning more than
        /// one selection context will cause content to be created multiple
        /// times for a given selection.
        /// For example, say a control has to groups of appearance controls.
        /// By returning multiple selection contexts, the control will get
        /// two content objects created for it, one for each appearance group.
        /// 
        /// When multiple controls are selected, say a boolean and a textbox,
        /// and the above control is one of them:
        ///   1) If PerSelection mode is used then 2 content objects will be
        ///      created for the control and 1 for the other control 
        ///      (2 appearance groups).
        ///   2) If OnceForAllSelected mode is used then 6 content objects
        ///      will be created, 2 for each individual control and 2 that are
        ///      shared across the controls (2 appearance groups, 2 boolean and
        ///      2 string controls).
        /// </summary>
        /// <param name="elements">the selected items</param>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // A single context means content is created once when all selected items are of the
            // same type.
            return new[] { "ControlSelectionContext" };
        }

    }
}
