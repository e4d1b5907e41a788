/*
 * A palette item that, when dragged, creates a new document and a method call. At initialization
 * it stores the palette element's target as merge text. When a drag starts, it picks the document
 * type: the overriding type if that is not empty, otherwise the leaf's own type. It passes the
 * site, that type, the merge text and a callback to the drag-drop helper, and keeps the completion
 * action the helper returns. The callback records the updated merge text, which Target then
 * reports instead of the base target. OnDragCompleted runs and clears the stored action, so it
 * depends on OnDragStarting having run first.
 */
using NationalInstruments.Core;
using NationalInstruments.SCT;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System;
using System.Windows;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Provides methods for creating and managing context palette items used to merge new documents and library method calls.
    /// </summary>
    public class CreateNewDocumentAndMethodCallContextPaletteItemViewModel : ContextPaletteItemViewModel
    {
        string _mergeText;

        /// <summary>
        /// Initializes an instance of the <see cref="CreateNewDocumentAndMethodCallContextPaletteItemViewModel"/> class.
        /// </summary>
        public CreateNewDocumentAndMethodCallContextPaletteItemViewModel() : base()
        {}

        /// <inheritdoc />
        public override void Initialize(PaletteElement paletteModel, IViewModel mocHostingViewModel, IPaletteItemViewModel parent)
        {
            base.Initialize(paletteModel, mocHostingViewModel, parent);
            // Captured once here, so every drag starts from the palette element's original target
            // rather than from text the callback recorded earlier.
            _mergeText = paletteModel.Target;
        }

        Action<DragDropEffects> _dragDropComplete;

        string _paletteItemViewModelTarget;

        /// <inheritdoc />
        public override string Target
        {
            get
            {
                // A null or empty value from the callback, or no drag yet, falls back to the base
                // target.
                if (!string.IsNullOrEmpty(_paletteItemViewModelTarget))
                {
                    return _paletteItemViewModelTarget;
                }
                return base.Target;
            }
        }

        /// <summary>
        /// Gets the palette element leaf to which this view model corresponds.
        /// </summary>
        public CreateNewDocumentAndMethodCallPaletteElementLeaf LeafElementModel
        {
            // The cast throws if the element model is any other type.
            get { return (CreateNewDocumentAndMethodCallPaletteElementLeaf)ElementModel; }
        }

        /// <inheritdoc />
        public override void OnDragStarting(DocumentEditSite site)
        {
            var documentType = (LeafElementModel.OverridingModelDefinitionType.IsEmpty())
                                   ? LeafElementModel.ModelDefinitionType
                                   : LeafElementModel.OverridingModelDefinitionType;
            Action<string> mergeTextChanged = mergeText =>
            {
                _paletteItemViewModelTarget = mergeText;
            };
            _dragDropComplete = CreateNewDocumentAndMethodCallDragDropHelper.OnDragStarting(site, documentType, mergeTextChanged, _mergeText);
        }

        /// <inheritdoc />
        public override void OnDragCompleted(DragDropEffects effects)
        {
            DelegateHelpers.InvokeIfNotNull(_dragDropComplete, effects);
            // Clearing it stops a later completion from re-running the previous drag's action.
            _dragDropComplete = null;
        }
    }
}
