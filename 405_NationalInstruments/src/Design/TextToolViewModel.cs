using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the designer's text tool, which no part of this generation held (094's TextTool is the older
    // generation's, over FrameworkElement sources). The panel editors offer it in their tool sets (part 318's
    // PanelDocumentEditControl) and the panel tool starts the edit of a placed control's label through it.

    /// <summary>
    /// The designer's tool that edits the text of a view model in place (<see cref="ITextEditable"/>): while an edit is
    /// under way a text box lies over the edited visual; its text is committed to the model in one transaction, or the
    /// edit is cancelled.
    /// </summary>
    public class TextToolViewModel : DesignerToolViewModel
    {
        private ITextEditable _editable;
        private PlatformVisual _source = PlatformVisual.NullVisual;
        private ITransactionManager _transactionManager;
        private Adorner _adorner;

        /// <summary>Gets the text tool of a designer's tool set, or null when it offers none.</summary>
        /// <param name="designer">The designer.</param>
        /// <returns>The text tool.</returns>
        public static TextToolViewModel GetTextTool(DesignerEditControlViewModel designer)
        {
            return designer?.FindTool<TextToolViewModel>();
        }

        /// <summary>Gets the text tool of the designer a view model is in (its own, else its nearest parent's).</summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The text tool, or null.</returns>
        public static TextToolViewModel GetTextTool(IElementViewModel viewModel)
        {
            for (IViewModel current = viewModel; current != null; current = current.ParentViewModel)
            {
                if (current is DesignerEditControlViewModel designer)
                {
                    return GetTextTool(designer);
                }
                if (current is ElementViewModel element && element.EditControl != null)
                {
                    return GetTextTool(element.EditControl);
                }
            }
            return null;
        }

        /// <summary>Gets the visual whose text is edited, or null when no edit is under way.</summary>
        public FrameworkElement CurrentlyEditingElement => _source.AsFrameworkElement;

        /// <summary>Gets whether an edit is under way.</summary>
        public bool IsEditing => _editable != null;

        /// <summary>Gets or sets the text typed in the editor.</summary>
        public string Text { get; set; }

        /// <inheritdoc />
        protected override IDesignerTool CreateTool()
        {
            return new DesignerTool(this);
        }

        /// <summary>
        /// Starts the edit of an element's text in the tool's designer, when its view model is text editable and can be
        /// edited now; an edit under way is committed first.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>Whether the edit started.</returns>
        public bool EditText(Element element)
        {
            var viewModel = element == null ? null : Designer?.TryGetViewModelForModel(element) as ElementViewModel;
            var editable = viewModel?.QueryService<ITextEditable>().FirstOrDefault();
            if (editable == null || !editable.CanEditText(viewModel.View))
            {
                return false;
            }
            CommitEdit();
            return StartEdit(editable, editable.EditText(viewModel.View), viewModel.TransactionManager);
        }

        /// <summary>Commits the typed text to the model in one transaction and ends the edit.</summary>
        /// <returns>Whether the edit was kept; false when none was under way.</returns>
        public bool CommitEdit()
        {
            return FinishEdit(TextEntryEditResult.CommitEdit);
        }

        /// <summary>Cancels the edit under way: the model keeps its text.</summary>
        public void CancelEdit()
        {
            FinishEdit(TextEntryEditResult.CancelEdit);
        }

        /// <inheritdoc />
        public override void Deactivate(DesignerEditControlViewModel designer, bool designerDeactivate, IDesignerToolViewModel replacementTool)
        {
            CommitEdit();
            base.Deactivate(designer, designerDeactivate, replacementTool);
        }

        private bool StartEdit(ITextEditable editable, PlatformVisual source, ITransactionManager transactionManager)
        {
            if (source.IsEmpty)
            {
                return false;
            }
            _editable = editable;
            _source = source;
            _transactionManager = transactionManager;
            Text = editable.GetText(source);
            if (Designer?.IsActivated == true)
            {
                ShowTextBox();
            }
            return true;
        }

        private bool FinishEdit(TextEntryEditResult result)
        {
            var editable = _editable;
            var source = _source;
            if (editable == null)
            {
                return false;
            }
            _editable = null;
            _source = PlatformVisual.NullVisual;
            RemoveTextBox();
            var kept = false;
            if (result == TextEntryEditResult.CancelEdit || _transactionManager == null)
            {
                kept = editable.FinishEdit(source, result);
            }
            else
            {
                var text = Text;
                _transactionManager.TransactTopLevel("Edit Text", TransactionPurpose.User, () =>
                {
                    editable.SetText(source, text);
                    kept = editable.FinishEdit(source, result);
                });
            }
            _transactionManager = null;
            return kept;
        }

        private void ShowTextBox()
        {
            var adorned = _source.AsFrameworkElement;
            var layer = adorned == null ? null : AdornerLayer.GetAdornerLayer(adorned);
            if (layer == null)
            {
                return;
            }
            var box = new TextBox { Text = Text, MinWidth = adorned.ActualWidth };
            _editable.CustomizeTextBox(new PlatformVisual(box));
            box.TextChanged += (sender, e) => Text = box.Text;
            box.PreviewKeyDown += OnTextBoxKeyDown;
            box.LostKeyboardFocus += (sender, e) => CommitEdit();
            _adorner = new ControlAdorner(adorned, box);
            layer.Add(_adorner);
            box.Focus();
            if (_editable.HighlightStartPosition == TextEntryStartPosition.SelectAllText)
            {
                box.SelectAll();
            }
            else if (_editable.HighlightStartPosition == TextEntryStartPosition.Beginning)
            {
                box.CaretIndex = 0;
            }
            else if (_editable.HighlightStartPosition == TextEntryStartPosition.SelectLastWord)
            {
                var text = box.Text ?? string.Empty;
                var start = text.LastIndexOf(' ') + 1;
                box.Select(start, text.Length - start);
            }
            else
            {
                box.CaretIndex = box.Text.Length;
            }
        }

        private void RemoveTextBox()
        {
            var adorner = _adorner;
            _adorner = null;
            if (adorner != null)
            {
                AdornerLayer.GetAdornerLayer(adorner.AdornedElement)?.Remove(adorner);
            }
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                CancelEdit();
                e.Handled = true;
            }
            else if (e.Key == Key.Enter)
            {
                CommitEdit();
                e.Handled = true;
            }
            else if (e.Key == Key.Tab)
            {
                // Tab commits and goes on to the next visual's text (Shift+Tab to the previous one).
                var editable = _editable;
                var source = _source;
                var transactionManager = _transactionManager;
                CommitEdit();
                var navigate = Keyboard.Modifiers == ModifierKeys.Shift ? TextEditorNavigation.PreviousVisual : TextEditorNavigation.NextVisual;
                StartEdit(editable, editable.EditText(source, navigate), transactionManager);
                e.Handled = true;
            }
        }
    }
}
