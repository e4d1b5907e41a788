using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator
{
    /// <summary>
    /// Decorator for document edit controls using a VirtualCanavs for the root content. Used for certain panel editors.
    /// </summary>
    [Export(typeof(ICompareViewDecorator))]
    public class VirtualCanvasDecorator : ICompareViewDecorator
    {
        /// <summary>
        /// Gets the dependent decorators for this decorator
        /// </summary>
        public IEnumerable<Type> DependentDecoratorTypes => Enumerable.Empty<Type>();

        /// <summary>
        /// Initializes the decorator with the specified sub edit control
        /// </summary>
        /// <param name="compareDocument">The compare document containing the editor control to initialize with.</param>
        /// <param name="subEditControl">The VI snippet edit control that this decorator will modify. In this case the subEditControl is a <see cref="DocumentEditControl"/></param>
        /// <param name="side">Which side of the comparison is being decorated.</param>
        public void Initialize(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            // Without a virtual canvas or an active editor, no handler is attached. Refresh can
            // still add adorners later, because it does not check LastActiveEditor.
            var virtualCanvas = CompareViewDecorationUtilities.FindVirtualCanvas(subEditControl);
            if (virtualCanvas == null || compareDocument.LastActiveEditor == null)
            {
                return;
            }

            // The editor is captured once. Timers go to this control even if LastActiveEditor
            // changes later.
            CompareDocumentEditControl documentEditControl = (CompareDocumentEditControl)compareDocument.LastActiveEditor;
            // VisualsChanged can fire many times. Work is scheduled only once the canvas reports
            // IsDone, so adorners are not placed over half-built visuals.
            virtualCanvas.VisualsChanged += (sender, args) =>
                {
                    if (virtualCanvas.IsDone)
                    {
                        // The first callback receives the timer and stores it per side, so the
                        // Source and Target timers are kept apart. The second callback is the work
                        // the timer runs.
                        CompareViewDecorationUtilities.CreateRefreshTimer(a =>
                        {
                            if (side == CompareSide.Source)
                            {
                                documentEditControl.SourceFileTimer = a;
                            }
                            else
                            {
                                documentEditControl.TargetFileTimer = a;
                            }
                        },
                        () =>
                         {
                             // Calls to addAdornersAndSet opacity should be made on the UI thread when the view 
                             // model is avaliable. queue an activity to add the adorners and set the opacity of the 
                             // diagram if the initialization has been marked as fully completed.
                             AsyncHelpers.IgnoreAwait(compareDocument.Host.GetSharedExportedValue<ScheduledActivityManager>()
                                 .RunUIActivityAsync(AsyncTaskPriority.DispatcherRender,
                                     "Add adorner and set opacity",
                                         () => !compareDocument.Host.IsDisposed,
                                         () =>
                                         {
                                             // A hidden edit control is skipped. Its adorners are
                                             // added by a later refresh once it is shown.
                                             if (subEditControl.IsVisible)
                                             {
                                                 CompareViewDecorationUtilities.AddAdornersAndSetOpacity(compareDocument,
                                                     side,
                                                     SMPoint.Empty,
                                                     CompareViewDecorationUtilities.CreateGenericAdornerWithDottedLineControl, null);
                                             }
                                         }));
                         });
                }
            };
        }

        /// <summary>
        /// Performs a once over refresh of the VIs.
        /// </summary>
        /// For any updates specific to <see cref="DocumentEditControl"/> or the <see cref="DocumentEditViewModel"/>
        /// <param name="compareDocument">The compare document containing the editor control to initialize with.</param>
        /// <param name="subEditControl">The VI snippet edit control that this decorator will modify. In this case the subEditControl is a <see cref="DocumentEditControl"/></param>
        /// <param name="side">Which side of the comparison is being decorated.</param>
        public void Refresh(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            // Refresh ignores edit controls without a virtual canvas, and in that case it adds
            // nothing.
            var virtualCanvas = CompareViewDecorationUtilities.FindVirtualCanvas(subEditControl);
            if (virtualCanvas != null)
            {
                CompareViewDecorationUtilities.AddAdornersAndSetOpacity(compareDocument,
                    side,
                    SMPoint.Empty,
                    CompareViewDecorationUtilities.CreateGenericAdornerWithDottedLineControl, null);
            }
        }

        /// <summary>
        /// Updates the bounds of the <see cref="OneSideObjectViewModel"/> produced by <see cref="CompareDocumentEditControl"/> for the given <see cref="IViewModel"/>.
        /// </summary>
        /// Additional bounds adjustments beyond what is supported by IModelCompareProvider should be made here.
        /// <param name="elementViewModel">The view model for the underlying <see cref="Element"/>.</param>
        /// <param name="oneSideObjectViewModel">The object view model to update bounds for.</param>
        /// <param name="editControl">The edit control used for determining which side to provide bounds for.</param>
        /// <param name="modelToViewModelMapping">The model to view model mapping.</param>
        /// <param name="rootElementOffset">The offset to the visible diagram region to be compared.</param>
        public void UpdateBounds(IViewModel elementViewModel, OneSideObjectViewModel oneSideObjectViewModel, DocumentEditControl editControl, Dictionary<NationalInstruments.SourceModel.Element, IViewModel> modelToViewModelMapping, SMPoint rootElementOffset)
        {
            // The bounds from the compare provider are kept unless they are invalid or empty.
            var bounds = oneSideObjectViewModel.AbsoluteBounds;

            // Bounds come through invalid or width and height are zero.  Try to calculate now
            if (bounds.IsInvalid || (bounds.Width == 0 && bounds.Height == 0))
            {
                // If this is a panel, get Absolute bounds off ViewModel
                if (elementViewModel is ViewElementViewModel viewModel)
                {
                    // This check is stricter than the outer one. The view-model bounds are used
                    // only if they are valid and both width and height are nonzero. Otherwise the
                    // object keeps its unusable bounds.
                    if (!viewModel.Bounds.IsInvalid &&
                        viewModel.Bounds.Width != 0 &&
                        viewModel.Bounds.Height != 0)
                    {
                        oneSideObjectViewModel.SetBounds(viewModel.Bounds);
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the given element has a dotted border wrapper
        /// </summary>
        /// <param name="element">The visual element</param>
        /// <returns>True, if it could have a dotted border wrapper; otherwise false</returns>
        public bool HasDottedBorder(NationalInstruments.SourceModel.Element element)
        {
            // Nodes, border nodes and diagram decorations get a dotted border, except structures
            // and built-in structures. For example, a node returns true and a structure returns
            // false.
            if (element is NationalInstruments.SourceModel.Node
                || element is NationalInstruments.SourceModel.BorderNode
                || element is NationalInstruments.SourceModel.DiagramDecoration)
            {
                if (!(element is NationalInstruments.SourceModel.StructureBuiltIn))
                {
                    if (!(element is NationalInstruments.SourceModel.Structure))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Called every time before the user navigates to next/previous diff. This can be used to adjust the navigation behavior.
        /// </summary>
        /// <param name="compareEditControl"></param>
        public void OnNavigation(CompareDocumentEditControl compareEditControl) { }
    }
}
