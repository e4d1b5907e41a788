/*
 * Shows an execution-point marker over a piece of content in a debugging tool's designer, and
 * takes it away again. The constructor asks the owner's designer for the view model of the
 * content, passing whether the edit control is visible and an optional state service. When the
 * designer invokes the callback, it wraps an ExecutionPointControl in a ContentAdorner and adds it
 * to the owner. Clear removes that adorner and drops the owner. Both run under one lock, so a
 * callback that arrives after Clear adds nothing.
 */
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.MocCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Encapsulates an execution point shown in a debugging tool.
    /// </summary>
    internal sealed class ExecutionPoint
    {
        private readonly Content _adornedContent;
        private ContentAdorner _adorner;
        private DebuggingToolViewModel _owner;
        /// <summary>
        /// Guards _owner and _adorner, which both Clear and the view model callback read and
        /// change.
        /// </summary>
        private readonly object _ownerLock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionPoint"/> class.
        /// </summary>
        /// <param name="owner">The owner of the <see cref="ExecutionPoint"/>.</param>
        /// <param name="adornedContent">The <see cref="ExecutionPoint"/> content adorner.</param>
        /// <param name="state">The <see cref="ExecutionPoint"/> state.</param>
        public ExecutionPoint(DebuggingToolViewModel owner, Content adornedContent, object state)
        {
            Verifier.VerifyArgumentIsNotNull(owner, nameof(owner));
            Verifier.VerifyArgumentIsNotNull(adornedContent, nameof(adornedContent));

            _owner = owner;
            _adornedContent = adornedContent;
            var contentParameters = new FindViewModelOptions(false, false, true)
            {
                Show = _owner.Designer.EditControl.IsVisible
            };
            // A null state attaches no service, and the lookup still runs.
            if (state != null)
            {
                contentParameters.AttachService(state);
            }

            _owner.Designer.FindViewModelForModelElement(adornedContent, contentParameters, PlaceCurrentExecutionPointAdornerCallback);
        }

        /// <summary>
        /// Clears the debugging adorner from content.
        /// </summary>
        public void Clear()
        {
            lock (_ownerLock)
            {
                if (_owner != null)
                {
                    if (_adorner != null)
                    {
                        _owner.RemoveAdorner(_adorner);
                    }

                    // Nulling the owner makes any later Clear do nothing and stops a late callback
                    // from adding an adorner.
                    _owner = null;
                }
            }
        }

        private void PlaceCurrentExecutionPointAdornerCallback(IViewModel model)
        {
            // Nothing is placed when no view model is found or its view is the null visual.
            if (model != null && model.View != PlatformVisual.NullVisual)
            {
                lock (_ownerLock)
                {
                    if (_owner != null)
                    {
                        // The marker does not take hit testing, so input passes through it to the
                        // content beneath. It is told whether it adorns a whole diagram.
                        var adorner = new ExecutionPointControl
                        {
                            IsHitTestVisible = false,
                            IsAdorningDiagram = _adornedContent is Diagram
                        };
                        // The adorner is sized to the adorned view and kept so Clear can remove it
                        // later.
                        _adorner = new ContentAdorner(model.View, adorner) {SizeToAdornedElement = true};
                        _owner.AddAdorner(_adorner);
                    }
                }
            }
        }
    }
}
