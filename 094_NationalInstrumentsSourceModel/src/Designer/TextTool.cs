using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Tool that allows users to edit visual text.
    /// </summary>
    public partial class TextTool : UserControl, IDesignerTool, IAsyncTransactionCreator
    {
        /// <summary>
        /// Attached property managed by this tool.
        /// </summary>
        public static readonly DependencyProperty TextToolProperty = 
            DependencyProperty.RegisterAttached(
                "TextTool",
                typeof(TextTool),
                typeof(TextTool),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        private TextEntryAdorner _adorner;
        private FrameworkElement _displayTextFor;
        private Rect _displayTextForBounds;

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public TextTool()
        {
            InitializeComponent();

            // Text input and both mouse-button previews are routed through the designer canvas
            // rather than this control's own events.
            DesigntimeCanvas.AddTextInput(this, HandleTextInput);
            DesigntimeCanvas.AddPreviewMouseLeftButtonDown(this, OnPreviewMouseLeftButtonDown);
            DesigntimeCanvas.AddPreviewMouseLeftButtonUp(this, OnPreviewMouseLeftButtonUp);            
        }

        /// <summary>
        /// Implementation IDesignerTool.CurrentlyEditingElement
        /// </summary>
        public FrameworkElement CurrentlyEditingElement
        {
            // Null whenever no edit is active; an active adorner whose element is not a
            // FrameworkElement also gives null.
            get { return _adorner != null ? _adorner.AdornedElement as FrameworkElement : null; }
        }

        /// <summary>
        /// Implementation of IDesignerTool.IsEditing
        /// </summary>
        public bool IsEditing
        {
            get { return _adorner != null; }
        }

        /// <summary>
        /// Implementation of IDesignerTool.Text
        /// </summary>
        public string Text
        {
            get
            {
                return _adorner != null ? _adorner.Text : string.Empty;
            }
            set
            {
                if (_adorner != null)
                    _adorner.Text = value;
            }
        }

        /// <summary>
        /// The <see cref="TextEntryAdorner"/> that is currently editing a text field, or null
        /// if no text is being edited.
        /// </summary>
        internal TextEntryAdorner TextAdorner
        {
            get { return _adorner; }
        }

        #region Editing
        /// <summary>
        /// Initiate text editing on source.  The item will be edited only if it implements <see cref="ITextEditable"/>
        /// </summary>
        /// <param name="source"></param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ITextEditable", Justification = "TODO")]
        public void EditText(FrameworkElement source)
        {
            FrameworkElement asTextEditable = DesignerNodeHelpers.GetEditableTextElement(source);
            if (asTextEditable == null)
                throw new InvalidOperationException("Could not determine an ITextEditable interface from source.");

            // False means the current selection is left as it is, unlike a click-started edit.
            CreateTextAdorner(asTextEditable, source, false);
        }

        /// <summary>
        /// Initiate text editing on source, starting with the specified text.  The item will be edited only if it implements <see cref="ITextEditable"/>
        /// </summary>
        /// <param name="source"></param>
        /// <param name="initialText"></param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ITextEditable", Justification = "TODO")]
        public void EditText(FrameworkElement source, string initialText)
        {
            FrameworkElement asTextEditable = DesignerNodeHelpers.GetEditableTextElement(source);
            if (asTextEditable == null)
                throw new InvalidOperationException("Could not determine an ITextEditable interface from source.");

            CreateTextAdorner(asTextEditable, source, false, initialText);
        }

        /// <summary>
        /// Retrieves the text tool associated with the given source.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static TextTool GetTextTool(DependencyObject source)
        {
            return UIElementHelpers.GetInheritedValue(source, TextToolProperty) as TextTool;
        }

        /// <summary>
        /// Finishes the current text edit
        /// </summary>
        public void CommitEdit()
        {
            if (_adorner != null)
            {
                _adorner.CommitTextAndClose();
            }
            // Ends the transaction even when no adorner exists; EndTransaction does nothing in
            // that case.
            EndTransaction(false);
        }

        /// <summary>
        /// Cancels the current text edit
        /// </summary>
        public void CancelEdit()
        {
            if (_adorner != null)
            {
                _adorner.CancelAndClose();
            }
            EndTransaction(true);
        }

        internal void TextEntryFinished(TextEntryAdorner textEntryAdorner)
        {
            // Ignores a stale adorner that finished after a newer edit replaced it.
            if (_adorner == textEntryAdorner)
            {
                EndTransaction(_adorner.EditResult == TextEntryEditResult.Cancelled);
            }
        }

        /// <summary>
        /// Called when the left mouse button is pressed.  If another edit is pending, 
        /// completes the edit and transfers control to the new element being edited.
        /// </summary>
        /// <param name="position">The position of the mouse on the canvas.</param>
        internal void ProcessPreviewMouseLeftButtonDown(UIPosition position)
        {
            // Any pending edit is committed before the click is hit tested, so a click elsewhere
            // finishes the edit.
            CommitEdit();

            ITransactionManager tm = DesignerEditControl.GetDesigner(this).SourceFile.TransactionManager;

            // for now, we don't allow text editing when the user is drawing
            // connections, etc
            if (!DesignerEditControl.GetDesigner(this).IsTrackingUser)
            {
                // remember the item to edit
                _displayTextFor = null;
                // Cleared on every press, so a release only starts editing when the same press
                // chose this element.
                _displayTextForBounds = new Rect();

                FrameworkElement hitItem = DesignerNodeHelpers.GetFrameworkElementAtPosition(this, position, null);
                FrameworkElement textEditable = DesignerNodeHelpers.GetEditableTextElement(hitItem);
                if (textEditable != null)
                {
                    FrameworkElement selectable = DesignerNodeHelpers.GetSelectableElement(textEditable);
                    SelectionTool tool = SelectionTool.GetSelectionTool(textEditable);
                    // Editing starts only on an element already selected, so the first click
                    // selects and the second click edits. With no selection tool any element
                    // qualifies.
                    if (tool == null || tool.IsItemSelected(textEditable))
                    {
                        _displayTextFor = textEditable;
                        _displayTextForBounds = DesignerNodeHelpers.GetUIElementRect(textEditable);
                    }
                }
            }
        }

        /// <summary>
        /// Called when the left mouse button is released.  If the mouse button is pressed and
        /// released over the element that was selected during the previous PreviewMouseLeftButtonDown,
        /// a text adorner is created.
        /// </summary>
        /// <param name="position">The position of the mouse over the canvas.</param>
        /// <returns>true if the event was handled.</returns>
        internal bool ProcessPreviewMouseLeftButtonUp(UIPosition position)
        {
            bool eventHandled = false;
            ITransactionManager tm = DesignerEditControl.GetDesigner(this).SourceFile.TransactionManager;

            // for now, we don't allow text editing when the user is drawing
            // connections, etc
            if (!DesignerEditControl.GetDesigner(this).IsTrackingUser)
            {
                FrameworkElement hitItem = DesignerNodeHelpers.GetFrameworkElementAtPosition(this, position, null);
                FrameworkElement textEditable = DesignerNodeHelpers.GetEditableTextElement(hitItem);
                // Press and release must hit the same editable element at the same bounds; a drag
                // that moved the element does not start an edit.
                if (textEditable != null && 
                    textEditable == _displayTextFor && 
                    // Make sure the element didn't move
                    _displayTextForBounds == DesignerNodeHelpers.GetUIElementRect(textEditable))
                {
                    CreateTextAdorner(textEditable, hitItem, true);
                    eventHandled = true;
                }
            }
            return eventHandled;
        }

        /// <summary>
        /// Starts text entry in the selected element if the keyboard character is printable and can start text entry.
        /// </summary>
        /// <param name="keyString">the key pressed</param>
        /// <returns>true if the event was handled</returns>
        internal bool ProcessTextInput(string keyString)
        {
            bool eventHandled = false;

            // Typing starts an edit only when exactly one item is selected and no edit is already
            // running.
            if (!this.IsEditing && StartTextEdit(keyString))
            {
                SelectionTool selTool = SelectionTool.GetSelectionTool(this);
                if (selTool != null && selTool.SelectedItems.Count() == 1)
                {
                    FrameworkElement selectedElement = selTool.SelectedItems.First().View;
                    ITextEditable selectedTextEdit = DesignerNodeHelpers.GetNonInheritedITextEditable(selectedElement);
                    if (selectedTextEdit != null)
                    {
                        this.CreateTextAdorner(selectedElement, selectedElement, false, keyString);
                        eventHandled = true;
                    }
                }
            }

            return eventHandled;
        }

        private void CreateTextAdorner(FrameworkElement forWho, FrameworkElement source, bool select)
        {
            CreateTextAdorner(forWho, source, select, null);
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "CreateTextAdorner", Justification = "TODO")]
        private void CreateTextAdorner(FrameworkElement forWho, FrameworkElement source, bool select, string setString)
        {
            ITextEditable iTextEdit = DesignerNodeHelpers.GetNonInheritedITextEditable(forWho);
            if (iTextEdit == null)
                throw new InvalidOperationException("CreateTextAdorner should only be called on FW element that is editable text.");

            // At most one adorner exists at a time, so any current edit is committed before a new
            // one is created.
            CommitEdit();

            SelectionTool selTool = SelectionTool.GetSelectionTool(forWho);
            if (select && selTool != null)
            {
                // Reselects only when the selection is not already exactly this element, so it is
                // not disturbed needlessly.
                if (selTool.SelectedItems.Count() != 1 ||
                    selTool.SelectedItems.First().View != DesignerNodeHelpers.GetSelectableElement(forWho))
                {
                    selTool.SelectItem(forWho, true);
                }
            }

            ITransactionManager tm = this.TransactionManager;
            if (tm != null)
            {
                // The transaction opens before EditText so changes made while the editor starts
                // are part of it.
                tm.BeginAsyncTransaction("Edit Text", this);
                if (setString != null)
                {
                    // The element to edit may differ from source; the ITextEditable of the
                    // returned element takes over when it has one.
                    source = iTextEdit.EditText(source, TextEditorNavigation.StartEditFromKey);
                }
                else
                {
                    source = iTextEdit.EditText(source);
                }
                if (source != null)
                {
                    ITextEditable activeEditable = DesignerNodeHelpers.GetITextEditable(source);

                    if (activeEditable != null)
                        iTextEdit = activeEditable;

                    _adorner = TextEntryAdorner.EditText(iTextEdit, source, this);
                }
                // If no adorner was created, the transaction just opened is cancelled so none
                // stays open.
                if (_adorner != null)
                {
                    if (setString != null)
                    {
                        // The caret goes after the typed character, so the typed key becomes the
                        // start of the new text.
                        _adorner.StartPosition = TextEntryStartPosition.Last;
                        _adorner.Text = setString;
                    }

                    AdornerManager.GetAdornerManager(this).AddActiveAdorner(this, _adorner.AdornedElement as FrameworkElement, _adorner);
                    // Other adorners are hidden while editing and brought back in EndTransaction.
                    AdornerManager.GetAdornerManager(this).HideAllAdorners(this, _adorner);
                }
                else
                {
                    tm.EndAsyncTransaction(this, true);
                }
            }
        }

        private void EndTransaction(bool cancel)
        {
            if (_adorner != null)
            {
                ITransactionManager tm = this.TransactionManager;
                if (tm != null)
                {
                    tm.EndAsyncTransaction(this, cancel);
                }

                // Read before _adorner is cleared, since the next edit is started after teardown.
                TextEntryEditResult nextEditResult = _adorner.EditResult;
                FrameworkElement nextAdornedElement = _adorner.NextAdornedElement;

                AdornerManager.GetAdornerManager(this).RestoreHiddenAdorners(this);
                AdornerManager.GetAdornerManager(this).RemoveAdorner(this, _adorner.AdornedElement as FrameworkElement, _adorner);
                // Cleared before a follow-on edit, because CreateTextAdorner calls CommitEdit and
                // would otherwise end this edit a second time.
                _adorner = null;

                // EditAnother chains straight into editing the next element, for example when
                // moving between text fields.
                if (nextEditResult == TextEntryEditResult.EditAnother)
                {
                    FrameworkElement nextTextEditElement = DesignerNodeHelpers.GetEditableTextElement(nextAdornedElement);
                    CreateTextAdorner(nextTextEditElement, nextAdornedElement, false);
                }
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool StartTextEdit(string text)
        {
            // No typed edit while the mouse is down, so typing during a drag is ignored.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
                return false;
            // Shift is allowed for capital letters and symbols; Ctrl or Alt combinations stay
            // shortcuts.
            if (Keyboard.Modifiers != ModifierKeys.None && Keyboard.Modifiers != ModifierKeys.Shift)
                return false;

            if (string.IsNullOrWhiteSpace(text))
                return false;

            if (text.Length == 0)
                return false;

            // Only the first character decides; control characters such as Tab or Escape are never
            // counted as text.
            char ch = text[0];
            return (char.IsLetterOrDigit(ch) ||
                char.IsPunctuation(ch) ||
                char.IsSymbol(ch));
        }
        #endregion

        #region IDesignerTool Members

        /// <summary>
        /// Implementation of IDesignerTool.Activate
        /// </summary>
        public void Activate(DesignerEditControl designer,
            Panel designerPanel, bool isAggregate)
        {
            designer.SetValue(TextToolProperty, this);
        }

        /// <summary>
        /// Implementation of IDesignerTool.Deactivate
        /// </summary>
        public void Deactivate(DesignerEditControl designer, bool designerDeactivate,
            IDesignerTool replacementTool)
        {
            CommitEdit();
        }

        /// <summary>
        /// Implementation of IDesignerTool.IsEditTool
        /// </summary>
        public bool IsEditTool
        {
            get { return true; }
        }

        /// <summary>
        /// Implementation of IDesignerTool.IsModalTool
        /// </summary>
        public bool IsModalTool
        {
            get { return false; }
        }

        /// <summary>
        /// Implementation of IDesignerTool.CancelPendingOperations
        /// </summary>
        public void CancelPendingOperations()
        {
        }

        /// <summary>
        /// Implementation of IDesignerTool.Child
        /// </summary>
        public FrameworkElement Child
        {
            get
            {
                // The grid holds at most one child; the setter clears it before adding a new one.
                return ToolContent.Children.OfType<FrameworkElement>().FirstOrDefault();
            }
            set
            {
                ToolContent.Children.Clear();
                if (value != null)
                    ToolContent.Children.Add(value);
            }
        }

        /// <summary>
        /// Implementation of IDesignerTool.UseCustomEventRouting
        /// </summary>
        public bool UseCustomEventRouting
        {
            get { return true; }
        }
        #endregion
        #region Event handling
        private void HandleTextInput(object sender, TextCompositionEventArgs e)
        {
            string keyString = e.Text;

            e.Handled = ProcessTextInput(keyString);
        }


        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ProcessPreviewMouseLeftButtonDown(new UIPosition(this, e));
        }

        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = ProcessPreviewMouseLeftButtonUp(new UIPosition(this, e));
        }
        #endregion

        #region IAsyncTransactionCreator Members
        /// <summary>
        /// Implementation of IAsyncTransactionCreator.TransactionManager
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get 
            { 
                DesignerEditControl designer = DesignerEditControl.GetDesigner(this);
                // Null once the tool is detached from a designer; callers then skip transaction
                // work.
                return (designer != null) ? designer.SourceFile.TransactionManager : null;
            }
        }

        /// <summary>
        /// Implementation of IAsyncTransactionCreator.CompleteTransaction
        /// </summary>
        public void CompleteTransaction(bool cancel)
        {
            if (cancel)
            {
                this.CancelEdit();
            }
            else
            {
                this.CommitEdit();
            }
        }

        /// <summary>
        /// Implementation of IAsyncTransactionCreator.NewTransactionStarting
        /// </summary>
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // A new transaction commits the text being edited instead of discarding it.
            return TransactionTransferPolicy.CommitCurrent;
        }
        #endregion
    }
}
