using System.Collections.Generic;
using System.Windows;
using System.Linq;

using Foundation;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

using System.ComponentModel.Composition;
using System.Windows.Documents;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Helper to assist with "anchoring" functions.
    /// </summary>
    /// <remarks>Anchoring is the act of associating arrows, which span different instances of Systems,
    /// with nodes in those Systems.
    /// This class provides anchoring helpers for system diagrams.</remarks>
    [Export(typeof(AnchoringHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Preserve(AllMembers = true)]
    internal sealed class AnchoringHelper
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host">The composition host</param>
        [ImportingConstructor]
        public AnchoringHelper(ICompositionHost host)
        {
            _host = host;
            _designer = DesignerEditControl.GetActiveDesigner(host);
            // The supported kinds list must exist before any IsAnchorable call, so it is built
            // here rather than lazily.
            ConstructSupportedAnchorableKinds();
        }

        /// <summary>
        /// Only Hardware and DocumentationNode kinds can be arrow endpoints; adding a kind here
        /// makes it anchorable everywhere this helper is used.
        /// </summary>
        private void ConstructSupportedAnchorableKinds()
        {
            _supportedAnchorableKinds = new List<KindName>();
            _supportedAnchorableKinds.Add(HardwareKind.Name);
            _supportedAnchorableKinds.Add(DocumentationNodeKind.Name);
        }

        /// <summary>
        /// Determines whether this <paramref name="systemModelContent"/> is a valid anchoring endpoint
        /// </summary>
        /// <param name="systemModelContent">The model content to evaluate.</param>
        /// <returns>True if the model content is an anchorable endpoint</returns>
        private bool IsAnchorable(ISystemModelContent systemModelContent)
        {
            if (systemModelContent == null)
            {
                return false;
            }
            // Matches if the content is any of the supported kinds, so an empty list would make
            // nothing anchorable.
            return _supportedAnchorableKinds.Any(ak => KindUtilities.IsKind(systemModelContent, ak));
        }

        /// <summary>
        /// Only SystemDiagramControl visuals are candidates; any other visual returns false with
        /// the out value left null.
        /// </summary>
        private bool IsAnchorable(DependencyObject visual, out ISystemDocumentContent systemDocumentContent)
        {
            systemDocumentContent = null;
            if (!(visual is SystemDiagramControl))
            {
                return false;
            }

            var documentElement = DesignerNodeHelpers.GetModelForViewModel(DesignerNodeHelpers.GetViewModelForVisual((PlatformVisual)visual)) as ISystemDocumentContent;
            // These asserts do not stop execution, so a missing document element or model content
            // still reaches the dereference below.
            Log.Assert(555367289, (bool)(documentElement != null), "We are trying to attach to a visual that is not supported.");
            var systemModelContent = documentElement.SystemModelContent;
            Log.Assert(2575374302u, (bool)(systemModelContent != null), "We are trying to attach to a visual that doesn't have system model content.");

            // On success the out value is the document content whose SystemModelContent is
            // anchorable.
            if (IsAnchorable(systemModelContent))
            {
                systemDocumentContent = documentElement;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the anchorable visual underneath the cursor.
        /// </summary>
        /// <param name="parentCanvas">The parent canvas visual. This is used to transform the mouse coordinates to the visual coordinates.</param>
        /// <param name="mousePosition">The mouse position.</param>
        /// <returns>The deepest anchorable.</returns>
        internal ISystemModelContent GetAnchorableElement(FrameworkElement parentCanvas, Point mousePosition)
        {
            ISystemModelContent anchorable = null;
            var highlightVisual = PlatformVisual.NullVisual;
            bool anchorableFound = false;

            // Visuals come ordered top to bottom, so the first anchorable found is the one the
            // user sees uppermost.
            var visuals = VisualTreeWalker.GetElementsAtCoordinates(new UIPosition(parentCanvas, mousePosition), parentCanvas);
            //Loop through the visuals (From top visual to bottom visual)
            foreach (PlatformVisual visualAtMousePosition in visuals)
            {
                //Walk up the visual tree until we find an anchorable element
                for (PlatformVisual currentVisual = visualAtMousePosition;
                     currentVisual != PlatformVisual.NullVisual && !(currentVisual.Visual is SystemDiagramCanvas);
                     currentVisual = VisualTreeWalker.GetParent(currentVisual))
                {
                    // The walk up stops at the SystemDiagramCanvas, so an anchorable outside the
                    // hovered diagram is never picked.
                    if (IsAnchorable(currentVisual.Visual, out var systemDocumentContent))
                    {
                        anchorable = systemDocumentContent.SystemModelContent;
                        highlightVisual = currentVisual;
                        anchorableFound = true;
                        // Only the inner loop exits here; the flag below ends the outer loop too.
                        break;
                    }
                }
                if (anchorableFound)
                {
                    break;
                }
            }
            if (anchorableFound)
            {
                // Setting the property removes any previous highlight before adding this one, so
                // at most one preview highlight is shown.
                PreviewReparentAdorner = new HighlightAdorner(highlightVisual);
            }
            else
            {
                // With nothing under the cursor the old highlight is cleared, so a stale target is
                // never left highlighted.
                RemovePreviewHighlights();
            }
            return anchorable;
        }

        /// <summary>
        /// Gets the anchorable visual underneath the cursor.
        /// </summary>
        /// <param name="parentCanvas">The parent canvas visual. This is used to transform the mouse coordinates to the visual coordinates.</param>
        /// <param name="mousePosition">The mouse position.</param>
        /// <param name="previewAdorner">The created preview highlight adorner.</param>
        /// <returns>The deepest anchorable.</returns>
        internal ISystemModelContent GetAnchorableElement(FrameworkElement parentCanvas, Point mousePosition, out Adorner previewAdorner)
        {
            ISystemModelContent anchorableElement = GetAnchorableElement(parentCanvas, mousePosition);
            // Hands back the adorner just set, or null when nothing was found, so the caller can
            // later remove it with ClearPreviewAdorner.
            previewAdorner = _previewReparentAdorner;
            return anchorableElement;
        }

        /// <summary>
        /// Anchor a connection to an anchorable.
        /// </summary>
        /// <param name="arrow">The arrow with the endpoint.</param>
        /// <param name="endpoint">The endpoint of the arrow.</param>
        /// <param name="systemModelContent">The Model with kind Hardware or DocumentationNode to anchor to</param>
        /// <param name="removeHighlight">Remove the Preview highlight</param>
        internal void HandleAnchoringOperation(SystemHardwareArrow arrow, EndpointOperation endpoint, ISystemModelContent systemModelContent, bool removeHighlight)
        {
            // Actions to be taken when system model content is provided.
            if (systemModelContent != null)
            {
                var documentContentManager = NationalInstruments.SystemDiagram.SourceModel.DocumentModelUtilities.FindSystemDocumentContentManager(arrow.SystemModelContent);
                IEnumerable<ISystemDocumentContent> content = null;
                // The document content manager is looked up from the arrow's own content, not from
                // the target.
                if (documentContentManager == null || !documentContentManager.TryGetSystemDocumentContent(systemModelContent, out content))
                {
                    // This assert does not return, so on failure content stays null and the First
                    // call below throws.
                    Log.Assert(2442113648, false, "Unable to remove instance rule for arrow end.");
                }

                // The first document content for the target is taken as the node to anchor to when
                // several exist.
                var beginHardware = content.First() as Node;
                arrow.Anchor(beginHardware, endpoint);
            }
            else
            {
                // Actions to be taken when no system model content is provided.
                arrow.Unanchor(endpoint);
            }
            
            // Remove highlight if required.
            if (removeHighlight)
            {
                RemovePreviewHighlights();
            }
        }

        private Adorner _previewReparentAdorner;

        private Adorner PreviewReparentAdorner
        {
            set
            {
                // The previous adorner is removed before replacing it so adorners do not pile up
                // on the adorner layer.
                if (_previewReparentAdorner != null)
                {
                    _designer.AdornerManager.RemoveAdorner(_previewReparentAdorner, (PlatformVisual)_previewReparentAdorner.AdornedElement, _previewReparentAdorner);
                }

                _previewReparentAdorner = value;
                if (_previewReparentAdorner != null)
                {
                    // Not hit-testable so the highlight does not intercept the mouse and get found
                    // by the next hit test under the cursor.
                    _previewReparentAdorner.IsHitTestVisible = false;
                    _designer = DesignerEditControl.GetActiveDesigner(_host);
                    _designer.AdornerManager.AddActiveAdornerWhileHiding(_previewReparentAdorner, (PlatformVisual)_previewReparentAdorner.AdornedElement, _previewReparentAdorner);
                }
            }
        }

        internal void RemovePreviewHighlights()
        {
            PreviewReparentAdorner = null;
        }

        internal void ClearPreviewAdorner(Adorner previewAdorner)
        {
            _designer.AdornerManager.RemoveAdorner(previewAdorner, (PlatformVisual)previewAdorner.AdornedElement, previewAdorner);
        }

        private IList<KindName> _supportedAnchorableKinds;
        DesignerEditControlViewModel _designer;
        readonly ICompositionHost _host;
    }
}
