/*
 * Shared MEF part that finds the hardware or documentation node under the mouse on a system
 * diagram, highlights it, and anchors an arrow endpoint to it. GetAnchorableElement hit-tests at
 * the mouse position and walks each hit visual up toward the diagram canvas. It takes the first
 * SystemDiagramControl whose model is of a supported kind and replaces the single preview adorner
 * held in _previewReparentAdorner. HandleAnchoringOperation then anchors the arrow to that model's
 * first document content, or unanchors the endpoint when no model is given, and can clear the
 * highlight. The active designer is looked up at construction and again each time an adorner is
 * added.
 */
using NationalInstruments.Composition;
using Foundation;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    [Preserve(AllMembers = true)]
    [Export(typeof(AnchoringHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class AnchoringHelper
    {
        /// <summary>
        /// The model kinds an arrow end may attach to; IsAnchorable accepts content that matches
        /// any one of them.
        /// </summary>
        private IList<KindName> _supportedAnchorableKinds;
        /// <summary>
        /// Holds at most one highlight at a time; assigning through PreviewReparentAdorner first
        /// removes the previous one.
        /// </summary>
        private Adorner _previewReparentAdorner;
        /// <summary>
        /// Removal always goes through this field, which holds whichever designer was active when
        /// the last adorner was added.
        /// </summary>
        private DesignerEditControlViewModel _designer;
        private readonly ICompositionHost _host;

        [ImportingConstructor]
        public AnchoringHelper(ICompositionHost host)
        {
            _host = host;
            _designer = DesignerEditControl.GetActiveDesigner(host);
            ConstructSupportedAnchorableKinds();
        }

        private void ConstructSupportedAnchorableKinds()
        {
            _supportedAnchorableKinds = new List<KindName>
            {
                HardwareKind.Name,
                DocumentationNodeKind.Name,
            };
        }

        private bool IsAnchorable(ISystemModelContent systemModelContent)
        {
            if (systemModelContent == null)
            {
                return false;
            }

            return _supportedAnchorableKinds.Any(ak => systemModelContent.IsKind(ak));
        }

        private bool IsAnchorable(DependencyObject visual, out ISystemDocumentContent systemDocumentContent)
        {
            systemDocumentContent = null;
            // Only SystemDiagramControl visuals are candidates; for any other visual the out value
            // stays null and the result is false.
            if (!(visual is SystemDiagramControl))
            {
                return false;
            }

            var documentContent = DesignerNodeHelpers.GetModelForViewModel(DesignerNodeHelpers.GetViewModelForVisual(visual)) as ISystemDocumentContent;
            Log.Assert(555367289, documentContent != null, "We are trying to attach to a visual that is not supported.");
            var systemModelContent = documentContent.SystemModelContent;
            Log.Assert(2575374302, systemModelContent != null, "We are trying to attach to a visual that doesn't have system model content.");
            if (IsAnchorable(systemModelContent))
            {
                systemDocumentContent = documentContent;
                return true;
            }
            return false;
        }

        internal ISystemModelContent GetAnchorableElement(FrameworkElement parentCanvas, Point mousePosition)
        {
            ISystemModelContent anchorableElement = null;
            PlatformVisual previewTargetVisual = PlatformVisual.NullVisual;
            bool foundVisual = false;
            var point = (SMPoint)mousePosition;
            // Coordinates are relative to parentCanvas, and the hit test is limited to visuals
            // under that canvas.
            var panels = VisualTreeWalker.GetElementsAtCoordinates(new UIPosition((PlatformVisual)parentCanvas, point), (PlatformVisual)parentCanvas);
            foreach (PlatformVisual panel in panels)
            {
                // The walk stops at the SystemDiagramCanvas, or at the visual tree root, so the
                // canvas and its ancestors are never tested as targets.
                for (PlatformVisual current = panel;
                     current != PlatformVisual.NullVisual && !(current.Visual is SystemDiagramCanvas);
                     current = VisualTreeWalker.GetParent(current))
                {
                    ISystemDocumentContent newDocumentContent;
                    if (IsAnchorable(current.Visual, out newDocumentContent))
                    {
                        anchorableElement = newDocumentContent.SystemModelContent;
                        previewTargetVisual = current;
                        foundVisual = true;
                        break;
                    }
                }

                // The first anchorable match ends the search over all hit visuals, so the order of
                // the hit results decides which node wins.
                if (foundVisual)
                {
                    break;
                }
            }

            if (foundVisual)
            {
                // A new highlight is created on each call that finds a target, even when the
                // target is unchanged; the setter removes the old one.
                PreviewReparentAdorner = new HighlightAdorner(previewTargetVisual);
            }
            else
            {
                RemovePreviewHighlights();
            }

            return anchorableElement;
        }

        /// <summary>
        /// When no target is found, RemovePreviewHighlights has already set the field to null, so
        /// previewAdorner comes back null.
        /// </summary>
        internal ISystemModelContent GetAnchorableElement(FrameworkElement parentCanvas, Point mousePosition, out Adorner previewAdorner)
        {
            ISystemModelContent toReturn = GetAnchorableElement(parentCanvas, mousePosition);
            previewAdorner = _previewReparentAdorner;
            return toReturn;
        }

        internal void HandleAnchoringOperation(SystemHardwareArrow arrow, EndpointOperation endpoint,
            ISystemModelContent systemModelContent, bool removeHighlight)
        {
            if (systemModelContent != null)
            {
                // The document contents for the target model are found through the manager that
                // owns the arrow's own model.
                var systemDocumentManager = DocumentModelUtilities.FindSystemDocumentContentManager(arrow.SystemModelContent);
                IEnumerable<ISystemDocumentContent> systemDocumentContents = null;
                if (systemDocumentManager == null || !systemDocumentManager.TryGetSystemDocumentContent(systemModelContent, out systemDocumentContents))
                {
                    Log.Assert(2442113648, false, "Unable to remove instance rule for arrow end.");
                }
                // When the model has several document contents, the first one becomes the anchor
                // node.
                var newNode = systemDocumentContents.First() as Node;
                arrow.Anchor(newNode, endpoint);
            }
            else
            {
                // A null model means the endpoint was dropped on nothing anchorable, so it is
                // detached.
                arrow.Unanchor(endpoint);
            }

            // Passing false keeps the preview highlight in place, which lets callers keep showing
            // it while the operation continues.
            if (removeHighlight)
            {
                RemovePreviewHighlights();
            }
        }

        private Adorner PreviewReparentAdorner
        {
            set
            {
                if (_previewReparentAdorner != null)
                {
                    // The old adorner is removed from the element it adorns, using the designer
                    // that added it.
                    _designer.AdornerManager.RemoveAdorner(_previewReparentAdorner, (PlatformVisual)_previewReparentAdorner.AdornedElement, _previewReparentAdorner);
                }

                _previewReparentAdorner = value;

                if (_previewReparentAdorner != null)
                {
                    // The highlight must not take mouse input itself while it sits over the
                    // target.
                    _previewReparentAdorner.IsHitTestVisible = false;
                    // The active designer is fetched again so the adorner is added to the designer
                    // that is current now.
                    _designer = DesignerEditControl.GetActiveDesigner(_host);
                    _designer.AdornerManager.AddActiveAdornerWhileHiding(_previewReparentAdorner, (PlatformVisual)_previewReparentAdorner.AdornedElement, _previewReparentAdorner);
                }
            }
        }

        internal void RemovePreviewHighlights()
        {
            PreviewReparentAdorner = null;
        }

        /// <summary>
        /// This removes the given adorner directly and leaves _previewReparentAdorner unchanged.
        /// </summary>
        internal void ClearPreviewAdorner(Adorner previewAdorner)
        {
            _designer.AdornerManager.RemoveAdorner(previewAdorner, (PlatformVisual)previewAdorner.AdornedElement, previewAdorner);
        }
    }
}
