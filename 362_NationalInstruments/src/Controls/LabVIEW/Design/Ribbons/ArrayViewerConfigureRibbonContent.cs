/*
 * Decides whether the array configure group fits a selected element and, when the selection holds
 * array viewer proxies, returns one ArrayViewerConfigureRibbonGroup that is built once and then
 * refreshed. CanAcceptAdornedType resolves the element to an ArrayViewer, either directly or by
 * climbing from its model to the parent's owning ArrayViewerProxy and mapping that back to a live
 * control; failing to resolve one yields Mismatch. The content is offered under the
 * "ControlSelectionContext" editing context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Contribution to the ribbon to show <see cref="ArrayViewerConfigureRibbonGroup"/>
    /// </summary>
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(Control))]
    public class ArrayViewerConfigureRibbonContent : IProvideRibbonContent, IRibbonContentInfoRestrictions
    {
        /// <summary>
        /// Built on the first selection that contains array viewer proxies and updated in place
        /// afterwards.
        /// </summary>
        private ArrayViewerConfigureRibbonGroup _group;

        /// <summary>
        /// <see cref="IRibbonContentInfoRestrictions.CanAcceptAdornedType"/>
        /// </summary>
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            var arrayViewer = GetArrayViewer(element);
            if (arrayViewer == null)
            {
                return AdornedTypeAcceptability.Mismatch;
            }
            return AdornedTypeAcceptability.Ideal;
        }

        /// <summary>
        /// <see cref="IProvideRibbonContent.CreateRibbonContent"/>
        /// </summary>
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            // The query is deferred, so Any and each data model built from it enumerate the
            // selection again.
            var arrayViewerModels = elements.Select(item => item.Model).OfType<ArrayViewerProxy>();
            if (arrayViewerModels.Any())
            {
                if (_group == null)
                {
                    _group = new ArrayViewerConfigureRibbonGroup(arrayViewerModels);
                }
                else
                {
                    _group.UpdateFromElements(arrayViewerModels);
                }
                return new[] { _group };
            }
            // A selection with no array viewer proxies returns null rather than an empty sequence.
            return null;
        }
        
        /// <summary>
        /// <see cref="IProvideRibbonContent.GetEditingContexts"/>
        /// </summary>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            return new[] { ArraySelectionContext.ArrayPrefix + ControlRibbonContext.ControlRibbonPostfix };
        }

        /// <summary>
        /// Gets array viewer from a content element
        /// </summary>
        private static ArrayViewer GetArrayViewer(FrameworkElement element)
        {
            // An element that is itself an ArrayViewer is returned as is; the model walk below
            // runs only otherwise.
            var arrayViewer = element as ArrayViewer;
            if (arrayViewer == null)
            {
                var arrayModel = DesignerNodeHelpers.GetModelForVisual(element) as XamlElement;
                XamlElement modelParent = arrayModel == null ? null : arrayModel.Parent as XamlElement;
                
                // Null propagates through each step: no model, no XamlElement parent, or an owner
                // that is not an ArrayViewerProxy all leave arrayViewerModel null.
                var arrayViewerModel = modelParent == null ? null : modelParent.OwningXamlElement as ArrayViewerProxy;
                // The designer lookup and visual lookup run regardless; the null check on
                // arrayViewerModel happens only in the final step, which then yields null.
                var designer = DesignerEditControl.GetDesigner(element);
                var arrayViewerVisual = designer.TryGetVisualForModel(arrayViewerModel);
                // ProxiedObjectFromReference maps the proxy to the object behind that visual;
                // anything that is not an ArrayViewer becomes null, which the caller reports as
                // Mismatch.
                arrayViewer = arrayViewerModel == null ? null : arrayViewerModel.ProxiedObjectFromReference(arrayViewerVisual) as ArrayViewer;
            }
            return arrayViewer;
        }
    }
}
