using System;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Class that allows direct edit based on the <see cref="EditableTextBlock"/> with name "EditableTextBlock".
    /// </summary>
    internal abstract class TextEditableSystemDiagramControl : SystemDiagramControl, ITextEditable
    {
        #region Properties
        /// <summary>
        /// The block used to support edit behavior. 
        /// </summary>
        public abstract TextBlock EditableTextBlock { get; }

        /// <summary>
        /// Gets and sets an action to perform once ApplyTemplate is finished.
        /// </summary>
        /// <remarks>
        /// The Action is reset to null after it is performed.
        /// </remarks>
        public Action ApplyTemplateFinished { get; set; }
        #endregion

        #region Methods
        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // Runs the action once, then clears it, so the next template application does not
            // repeat it.
            if (ApplyTemplateFinished != null)
            {
                // The action runs before it is cleared, so if it throws, it stays set and runs
                // again on the next template application.
                ApplyTemplateFinished();
                ApplyTemplateFinished = null;
            }
        }

        /// <inheritdoc/>
        public double GetWeight<T>()
        {
            return 0.5;
        }

        /// <inheritdoc/>
        public bool GetHandled<T>()
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual bool CanEditText(PlatformVisual source)
        {
            // A view model that is not ISystemDocumentContentViewModel reaches CanRename as null.
            var viewModel = ViewModel as ISystemDocumentContentViewModel;
            // Don't edit label if renaming is not allowed
            if (ViewModel != null && !SystemDocumentViewModelUtilities.CanRename(viewModel))
            {
                return false;
            }
            // Editing can start from the control itself, but EditText below returns a visual only
            // for the text block.
            return source == (PlatformVisual)EditableTextBlock || source == (PlatformVisual)this;
        }

        /// <inheritdoc/>
        public virtual PlatformVisual EditText(PlatformVisual source)
        {
            // Any other source, including the control itself, gives a null visual, so no editor
            // opens.
            if (source != (PlatformVisual)EditableTextBlock)
            {
                return (PlatformVisual)(System.Windows.DependencyObject)null;
            }
            return (PlatformVisual)EditableTextBlock;
        }

        /// <inheritdoc/>
        public virtual void CustomizeTextBox(PlatformVisual box)
        {
        }

        /// <inheritdoc/>
        public virtual string GetText(PlatformVisual source)
        {
            // Reads the label straight from the text block; the source argument is ignored.
            return EditableTextBlock.Text;
        }

        /// <inheritdoc/>
        public virtual void SetText(PlatformVisual source, string value)
        {
            // Writes only the displayed text; nothing here updates the model behind the control.
            EditableTextBlock.Text = value;
        }

        /// <inheritdoc/>
        public virtual PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
        {
            // Moving up leaves the label editor with nothing to move to, while any other direction
            // stays on the same text block.
            if (navigate == TextEditorNavigation.Up)
            {
                return PlatformVisual.NullVisual;
            }
            return (PlatformVisual)EditableTextBlock;
        }

        /// <inheritdoc/>
        public virtual bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            // Any result other than Cancel counts as a finished edit.
            return result != TextEntryEditResult.Cancel;
        }

        /// <inheritdoc/>
        public virtual TextEntryStartPosition HighlightStartPosition => default(TextEntryStartPosition);
        #endregion
    }
}
