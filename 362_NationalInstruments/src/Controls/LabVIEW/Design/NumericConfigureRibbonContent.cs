using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design.Ribbons;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Configuration mode ribbon content for numerics. 
    /// </summary>
    [ExportProvideRibbonContent(typeof(SourceModel.Modeling.Proxy.XamlElement), typeof(Control))]
    public class NumericConfigureRibbonContent : IProvideRibbonContent, IRibbonContentInfoRestrictions
    {
        /// <summary>
        /// The mef host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// LabVIEW's implementation of Blend's interface. Returns the disposition of the element with respect to the control context.
        /// </summary>
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            if (CanAcceptType(element))
            {
                return AdornedTypeAcceptability.Default;
            }
            return AdornedTypeAcceptability.NotAccepted;
        }

        /// <summary>
        /// Generic numeric controls are matched by open generic definition, since
        /// NumericControl&lt;,&gt; has no single closed type to test with "is".
        /// </summary>
        private bool CanAcceptType(FrameworkElement element)
        {
            // Take all attitude indicators as well as Numerics
            return
                element is AttitudeIndicator ||
                NumericRibbonHelpers.TypeInheritsFromAnyGenericDefinition(element.GetType(), typeof(NumericControl<,>));
        }

        /// <summary>
        /// One group is kept per content provider and reused across selections rather than rebuilt
        /// each time.
        /// </summary>
        private NumericConfigureRibbonGroup _group;

        /// <summary>
        /// LabVIEW's implementation of Blend's interface. Returns the UI that will be placed in the ribbon when the element is selected.
        /// </summary>
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            // Any non-numeric item in a mixed selection suppresses the group, so it only ever
            // configures elements it accepts; an empty selection passes this check.
            if (elements.Any(element => !CanAcceptType(element.View)))
            {
                return null;
            }
            // make group if needed
            if (_group == null)
            {
                _group = new NumericConfigureRibbonGroup(elements.Select(item => item.View));
                // Imports are satisfied only when the group is first created; later selections
                // reuse it without recomposition, and Host must already be imported by then.
                System.ComponentModel.Composition.AttributedModelServices.SatisfyImportsOnce(
                    Host.CompositionContainer, _group);
            }
            else
            {
                // The reused group must be re-initialized so it reflects the current selection
                // rather than the one it was created with.
                _group.InitializeFromElements(elements.Select(item => item.View));
            }

            return new Control[] { _group };
        }

        /// <summary>
        /// LabVIEW's implementation of Blend's interface. Returns an IEnumerated list of editing contexts that this RibbonContent will be associated with.
        /// </summary>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // Unlike CreateRibbonContent, a single accepted element is enough to request the
            // context, so a mixed selection activates the tab while the group itself is withheld.
            if (elements.Select(item => item.View).Any(CanAcceptType))
            {
                return new[] { "ControlSelectionContext" };
            }
            // Null rather than an empty list signals no contexts for this selection.
            return null;
        }
    }
}
