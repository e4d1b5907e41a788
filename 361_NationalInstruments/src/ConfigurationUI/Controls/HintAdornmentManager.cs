using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;

namespace NationalInstruments.ConfigurationUI.Controls
{
    /// <summary>
    /// Provides adornment for hint messages that appear
    /// in a syntax editor
    /// </summary>
    public abstract class HintAdornmentManager : AdornmentManagerBase<IEditorView>
    {
        private readonly IAdornment _hintText;
        /// <summary>
        /// All instances share this one layer definition, keyed "HintText".
        /// </summary>
        private static readonly AdornmentLayerDefinition _layerDefinition = new AdornmentLayerDefinition("HintText");

        /// <summary>
        /// HintKey is used for finding the formula hint style.
        /// This static field is public so that targets such as ExpressionControl can
        /// work with styles implemented in this assembly to ensure consitency for all
        /// hints
        /// </summary>
        public static ComponentResourceKey HintKey { get; } = new ComponentResourceKey(typeof(HintAdornmentManager), "FormulaHintStyle");

        /// <summary>
        /// Gets the hint text displayed in the hint adornment.
        /// </summary>
        protected abstract string HintText { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HintAdornmentManager"/> class.
        /// </summary>
        /// <param name="view">The view to which the adornment belongs.</param>
        protected HintAdornmentManager(IEditorView view) : base(view, _layerDefinition)
        {
            // HintText is abstract and is read during base construction, so overrides must not
            // rely on state that the derived constructor sets.
            view.SyntaxEditor.DocumentTextChanged += SyntaxEditorOnDocumentTextChanged;
            _hintText = CreateHintText();
        }

        private IAdornment CreateHintText()
        {
            var hint = new TextBlock { Text = HintText };
            // The TextBlock is not yet in a visual tree, so the lookup cannot use the editor's own
            // resources. If no style is found, the hint shows unstyled and an error is logged.
            if (hint.TryFindResource(HintKey) is Style style)
            {
                hint.Style = style;
            }
            else
            {
                NationalInstruments.Core.Log.ReportErrorInternal(1105454801, "Could not load formula hint text style");
            }

            // The hint is placed at the layer origin.
            return AdornmentLayer.AddAdornment(hint, new Point(), null, null);
        }

        private void SyntaxEditorOnDocumentTextChanged(object sender, EditorSnapshotChangedEventArgs editorSnapshotChangedEventArgs)
        {
            // The hint is visible only while the document is empty. It is updated only on text
            // changes, so before the first change it keeps the TextBlock default of Visible.
            _hintText.VisualElement.Visibility = editorSnapshotChangedEventArgs.NewSnapshot.Length > 0 ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Called when this adornment manager is closed due to no more references.
        /// </summary>
        protected override void OnClosed()
        {
            // Unsubscribing first stops the editor from calling into a closed manager. The hint is
            // then removed from the layer.
            View.SyntaxEditor.DocumentTextChanged -= SyntaxEditorOnDocumentTextChanged;
            AdornmentLayer.RemoveAllAdornments();
            base.OnClosed();
        }
    }
}
