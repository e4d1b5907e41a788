/*
 * Turns off in-place text editing for any element that is, or sits under, an Element connected to
 * a type definition. CreateIfNeeded walks from the view model itself up through its parents and
 * returns a new instance at the first match, or null. The instance keeps no state. Each
 * ITextEditable member refuses or ignores the edit: it cannot start, the editor is NullVisual, the
 * text is null, and setting text, customizing the text box and finishing the edit do nothing.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    public class TypeDefinitionTextEditable : ITextEditable
    {
        public static TypeDefinitionTextEditable CreateIfNeeded(IElementViewModel viewModel)
        {
            // Unlike the selection forwarder, the walk includes the view model itself.
            for (IViewModel currViewModel = viewModel; currViewModel != null; currViewModel = currViewModel.ParentViewModel)
            {
                if (currViewModel.Model is Element element && element.IsConnectedToTypeDefinition())
                    return new TypeDefinitionTextEditable();
            }
            return null;
        }

        private TypeDefinitionTextEditable()
        {
        }

        public double GetWeight<T>()
        {
            return 0.1;
        }

        public bool GetHandled<T>()
        {
            return true;
        }
                                
        #region ITextEditable 

        /// <summary>
        /// Editing is never offered, whatever the source visual.
        /// </summary>
        public bool CanEditText(PlatformVisual source)
        {
            return false;
        }

        /// <summary>
        /// Both EditText overloads return NullVisual instead of an editor.
        /// </summary>
        public PlatformVisual EditText(PlatformVisual source)
        {
            return PlatformVisual.NullVisual;
        }

        public void CustomizeTextBox(PlatformVisual box)
        {
        }

        /// <summary>
        /// The text is null, not empty, and SetText discards any value.
        /// </summary>
        public string GetText(PlatformVisual source)
        {
            return null;
        }

        public void SetText(PlatformVisual source, string value)
        {
        }

        public PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
        {
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// False for every result, so no edit is ever reported as finished.
        /// </summary>
        public bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            return false;
        }

        public TextEntryStartPosition HighlightStartPosition
        {
            get { return TextEntryStartPosition.Beginning; }
        }

        #endregion ITextEditable 
    };
}
