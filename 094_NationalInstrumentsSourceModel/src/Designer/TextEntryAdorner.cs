using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.SourceModel.Modeling;
using Key = System.Windows.Input.Key;
using NationalInstruments.Core;
using NationalInstruments.ShellControls;
using VisualCollection = System.Windows.Media.VisualCollection;


namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Represents the visual for text entry over a <see cref="ITextEditable"/> element. Uses a
    /// text editor to provide the hosting TextBox for editing and keeping things in synch.
    /// </summary>
    public class TextEntryAdorner : Adorner
    {
        /// <summary>
        /// Arrow and paging keys are marked handled on key down so the designer underneath does not
        /// also move the selection while the caret moves in the text box.
        /// </summary>
        private static readonly List<Key> _keysToEat = new List<Key>() { Key.Up, Key.Down, Key.Left, Key.Right, Key.PageDown, Key.PageUp, Key.Home, Key.End };

        /// <summary>
        /// Set once by Close and never cleared; it makes both close paths and UpdateText no-ops
        /// after the adorner has handed itself back to the tool.
        /// </summary>
        private bool _closed;
        private Grid _layoutRoot;
        private TextTool _owningTool;
        private TextBox _textBox;
        private VisualCollection _visualCollection; // Create a collection of child visual objects.

        #region Lifetime
        /// <summary>
        /// Initializes a new instance of the <see cref="TextEntryAdorner"/> class.
        /// </summary>
        private TextEntryAdorner(FrameworkElement adornedElement, TextEditor editor, TextTool owningTool)
            : base(adornedElement)
        {
            // Flow direction is copied so right-to-left labels are edited in the same direction
            // they are drawn.
            FlowDirection = adornedElement.FlowDirection;
            StartPosition = TextEntryStartPosition.Selected;
            ResetFocus = true;
            _owningTool = owningTool;

            // These checks run after FlowDirection has already been read from adornedElement, so a
            // null element fails there first rather than here.
            Verifier.VerifyArgumentIsNotNull(adornedElement, "adornedElement");
            Verifier.VerifyArgumentIsNotNull(editor, "editor");

            Editor = editor;
            // BeginEdit is paired with exactly one FinishEdit, which only the two close methods
            // call, guarded by _closed.
            Editor.BeginEdit();

            _visualCollection = new VisualCollection(this);

            _layoutRoot = new Grid();
            _layoutRoot.Background = Brushes.Transparent;

            _textBox = new ThinTextBox();
            Editor.CustomizeTextBox(_textBox);
            _layoutRoot.Children.Add(_textBox);

            // Text is pushed to the editor on key and text input events, not on TextChanged, so
            // edits made any other way reach the editor only at the next of these events.
            _textBox.KeyDown += HandleKeyDown;
            _textBox.KeyUp += HandleKeyUp;
            _textBox.TextInput += HandleTextInput;
            TextCompositionManager.AddTextInputUpdateHandler(_textBox, new TextCompositionEventHandler(HandleTextInput));
            TextCompositionManager.AddTextInputStartHandler(_textBox, new TextCompositionEventHandler(HandleTextInput));
            _visualCollection.Add(_layoutRoot);

            // Losing focus commits rather than cancels, so clicking elsewhere in the designer
            // keeps what was typed.
            LostFocus += TextEntryAdorner_LostFocus;
            Loaded += TextEntryAdorner_Loaded;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the current text.
        /// </summary>
        /// <value>The current text.</value>
        public string Text
        {
            get
            {
                return _textBox.Text;
            }
            set
            {
                _textBox.Text = value;
                // The editor is set directly here because UpdateText only runs from input events
                // and would otherwise miss a programmatic change.
                Editor.CurrentText = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether currently editing.
        /// </summary>
        /// <value><c>true</c> if editing; otherwise, <c>false</c>.</value>
        public bool Editing { get; private set; }

        /// <summary>
        ///  Gets the <see cref="TextEditor"/>.
        /// </summary>
        protected TextEditor Editor { get; set; }

        /// <summary>
        /// Gets or sets the start position.
        /// </summary>
        /// <value>The start position.</value>
        public TextEntryStartPosition StartPosition { get; set; }

        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        /// <value>The scale.</value>
        protected double Scale { get; set; }

        /// <summary>
        /// Gets or sets the edit result.
        /// </summary>
        /// <value>The edit result.</value>
        public TextEntryEditResult EditResult { get; private set; }

        /// <summary>
        /// Gets or sets the next adorned element.
        /// </summary>
        /// <value>The next adorned element.</value>
        public FrameworkElement NextAdornedElement { get; private set; }

        /// <summary>
        /// Cleared on focus loss so Close does not pull focus back to the tool after the user has
        /// moved it somewhere else.
        /// </summary>
        private bool ResetFocus { get; set; }
        #endregion

        #region Public
        /// <summary>
        /// Cancels and closes the adorner.
        /// </summary>
        public void CancelAndClose()
        {
            if (!_closed)
            {
                // EditResult is only set to Cancelled here; a plain commit leaves whatever value
                // it already had, which is EditAnother when navigation set it first.
                EditResult = TextEntryEditResult.Cancelled;
                Editor.FinishEdit();
                Close();
            }
        }

        /// <summary>
        /// Commits the current text in edit.
        /// </summary>
        public void CommitTextAndClose()
        {
            if (!_closed)
            {
                Editor.FinishEdit();
                Close();
            }
        }

        /// <summary>
        /// Factory method to edit the text for the given ITextEditable
        /// </summary>
        /// <param name="textEditable">The source data model element that the editor is based on</param>
        /// <param name="source">The parent element in the visual tree</param>
        /// <param name="owningTool">The owning <see cref="TextTool"/>.</param>
        public static TextEntryAdorner EditText(ITextEditable textEditable, FrameworkElement source, TextTool owningTool)
        {
            var editor = TextEditor.CreateTextEditor(textEditable, source);

            if (editor != null)
            {
                // Layout is brought up to date before the adorner is built so the adorned
                // element's bounds and desired size are current in the first measure and arrange.
                DesignerEditControl.GetDesigner(source).UpdateLayout();
                return new TextEntryAdorner(editor.AdornedElement, editor, owningTool);
            }

            // Null means the element gave no editor, and callers must then skip text entry.
            return null;
        }

        #endregion

        #region Private/Protected

        /// <summary>
        /// Called when a key goes down.
        /// </summary>
        /// <param name="key">Key pressed.</param>
        internal bool ProcessKeyDown(Key key)
        {
            var processed = false;
            if (key == Key.Tab)
            {
                // Tab commits on key down, so the matching key up reaches an adorner that is
                // already closed.
                CommitTextAndClose();
                processed = true;
            }

            if (_keysToEat.Contains(key))
            {
                processed = true;
            }

            // Runs even after Tab has closed the adorner; UpdateText checks _closed and does
            // nothing then.
            UpdateText();
            return processed;
        }

        /// <summary>
        /// Called when a key goes up.
        /// </summary>
        /// <param name="key">Key pressed.</param>
        /// <param name="modifiers">Modifier keys pressed.</param>
        internal void ProcessKeyUp(Key key, ModifierKeys modifiers)
        {
            FrameworkElement nextAdornedElement = null;
            // Escape is handled on key up, so the key down of Escape has already gone through
            // ProcessKeyDown without closing anything.
            if (key == Key.Escape)
            {
                CancelAndClose();
            }
            else if ((modifiers & ModifierKeys.Control) != 0)
            {
                if (key == Key.Left)
                {
                    nextAdornedElement = Editor.EditNewElement(TextEditorNavigation.EditLeft);
                }
                else if (key == Key.Right)
                {
                    nextAdornedElement = Editor.EditNewElement(TextEditorNavigation.EditRight);
                }
                else if (key == Key.Up)
                {
                    nextAdornedElement = Editor.EditNewElement(TextEditorNavigation.EditUp);
                }
                else if (key == Key.Down)
                {
                    nextAdornedElement = Editor.EditNewElement(TextEditorNavigation.EditDown);
                }
                else if (key == Key.Enter)
                {
                    nextAdornedElement = Editor.EditNewElement(TextEditorNavigation.InsertBelow);
                }
            }
            else if ((modifiers & ModifierKeys.Shift) != 0 && key == Key.Enter)
            {
                nextAdornedElement = Editor.EditNewElement(TextEditorNavigation.InsertBelow);
            }
            else
            {
                UpdateText();
            }

            // A null result means there was no neighbour to move to, and the edit then stays open
            // unless Enter commits it below.
            if (nextAdornedElement != null)
            {
                // EditResult and NextAdornedElement are set before closing so TextEntryFinished
                // can read them and open the next edit.
                EditResult = TextEntryEditResult.EditAnother;
                NextAdornedElement = nextAdornedElement;
                CommitTextAndClose();
            }
            else
            {
                // Multi-line text boxes keep Enter as a newline; only single-line ones commit on
                // it.
                if (key == Key.Enter && !_textBox.AcceptsReturn)
                {
                    CommitTextAndClose();
                }
            }
        }

        /// <summary>
        /// Selects the text to edit.
        /// </summary>
        private void SelectText()
        {
            // Deferred to the dispatcher because focusing and selecting during Loaded can fail
            // before the text box is fully in the visual tree.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                InvalidateArrange();

                if (_textBox != null)
                {
                    // Editing reports whether focus was actually taken, so it can stay false if
                    // Focus fails.
                    Editing = _textBox.Focus();
                    if (StartPosition == TextEntryStartPosition.Selected)
                    {
                        _textBox.SelectAll();
                    }
                    else if (StartPosition == TextEntryStartPosition.Last)
                    {
                        // Puts the caret after the last character, e.g. at 5 for "Hello", with
                        // nothing selected.
                        _textBox.SelectionStart = _textBox.Text.Length;
                    }
                }
            }));
        }

        /// <summary>
        /// Updates the text.
        /// </summary>
        private void UpdateText()
        {
            if (!_closed && _textBox.Text != Editor.CurrentText)
            {
                Editor.CurrentText = _textBox.Text;
                InvalidateMeasure();
                InvalidateArrange();
            }
        }

        /// <summary>
        /// Closes the TextEdit Adorner.
        /// </summary>
        private void Close()
        {
            // Set before focus moves, so the LostFocus that the move raises finds the adorner closed.
            _closed = true;
            if (ResetFocus)
            {
                // Focus is returned to the tool before TextEntryFinished, so the tool owns focus
                // while it handles the result.
                DesignerUIHelpers.PlatformFocus(_owningTool);
            }

            _owningTool.TextEntryFinished(this);
        }

        /// <summary>
        /// Handles the Loaded event of the <see cref="TextEntryAdorner"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        /// The <see cref="System.Windows.RoutedEventArgs"/> instance containing the
        /// event data.
        /// </param>
        private void TextEntryAdorner_Loaded(object sender, RoutedEventArgs e)
        {
            SelectText();
        }

        /// <summary>
        /// Handles the LostFocus event of the <see cref="TextEntryAdorner"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        /// The <see cref="System.Windows.RoutedEventArgs"/> instance containing the
        /// event data.
        /// </param>
        private void TextEntryAdorner_LostFocus(object sender, RoutedEventArgs e)
        {
            ResetFocus = false;
            CommitTextAndClose();
        }

        /// <summary>
        /// Handles the KeyDown event of the textBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = ProcessKeyDown(e.Key);
        }

        /// <summary>
        /// Handles the KeyUp event of the textBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
            // Key up is always handled so none of it reaches the designer, including Enter and
            // Escape.
            e.Handled = true;
            ProcessKeyUp(e.Key, Keyboard.Modifiers);
        }

        /// <summary>
        /// Handles the TextInput events of the textBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextCompositionEventArgs"/> instance containing the event data.</param>
        private void HandleTextInput(object sender, TextCompositionEventArgs e)
        {
            UpdateText();
        }

        /// <summary>
        /// Returns the number of visual child elements for this element.
        /// </summary>
        /// <value></value>
        /// <returns>The number of visual child elements for this element.</returns>
        protected override int VisualChildrenCount
        {
            get
            {
                if (_visualCollection != null)
                {
                    return _visualCollection.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns a child at the specified index from a collection of child elements.
        /// </summary>
        /// <param name="index">The zero-based index of the requested child element in the collection.</param>
        /// <returns>
        /// The requested child element, or null when there is no collection of child elements.
        /// </returns>
        protected override Visual GetVisualChild(int index)
        {
            if (_visualCollection != null)
            {
                return _visualCollection[index];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// When implemented in a derived class, returns <see cref="T:System.Windows.Size"/> representing the size that is required to position child elements.
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this element should use to arrange itself and its children.</param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (_visualCollection != null)
            {
                // The text box is placed at the adorned element's bounds but sized to its own
                // desired size, so longer text can grow past the original element.
                var adornerRect = (base.AdornedElement as FrameworkElement).GetVisualBoundingRect(null);
                var desiredSize = _layoutRoot.DesiredSize;
                adornerRect.Width = desiredSize.Width;
                adornerRect.Height = _layoutRoot.DesiredSize.Height;
                _layoutRoot.Arrange(adornerRect);
            }

            return finalSize;
        }

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="T:System.Windows.FrameworkElement"/> derived class.
        /// </summary>
        /// <param name="constraint">An upper limit <see cref="T:System.Windows.Size"/> that should not be exceeded.</param>
        /// <returns>
        /// The <see cref="T:System.Windows.Size"/> that represents the desired size of the element.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        protected override Size MeasureOverride(Size constraint)
        {
            if (_visualCollection != null)
            {
                Transform transform = null;
                try
                {
                    // A null transform leaves the previous RenderTransform in place.
                    transform = base.AdornedElement.TransformToVisual(this) as Transform;
                }
                catch (ArgumentException)
                {
                    // This is thrown in cases were the visuals are not connected, just move on
                }

                if (transform != null)
                {
                    _layoutRoot.RenderTransform = transform;
                }

                // Non-TextBlock elements fix the edit area to their own size; a TextBlock lets the
                // text box size itself to its content.
                if (!(base.AdornedElement is TextBlock))
                {
                    _layoutRoot.Width = base.AdornedElement.DesiredSize.Width;
                    _layoutRoot.Height = base.AdornedElement.DesiredSize.Height;
                }

                _layoutRoot.Measure(constraint);
                return _layoutRoot.DesiredSize;
            }

            return new Size(0, 0);
        }
        #endregion
    }

}
