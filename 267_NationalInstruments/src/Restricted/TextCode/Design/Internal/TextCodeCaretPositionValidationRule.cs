/*
 * Checks a line or column number typed into a numeric text box against the text of the active
 * editor, as a WPF ValidationRule. AddTextCodeCaretPositionValidationRuleToVisual builds a rule
 * from the box's data context and adds it to the binding on the box's Value property. WPF then
 * calls Validate for each new value. Validate turns the value into an integer and checks it
 * against the snapshot's line count or the caret line's length, and it returns one of three fixed
 * error messages or success.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.Design;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
    /// <summary>
    /// Validation rule used when validating user text input in the TextCodeCaretPositionDialog class
    /// </summary>
    internal class TextCodeCaretPositionValidationRule : ValidationRule
    {
        /// <summary>
        /// With a null editor view, Validate accepts any value that converts to an integer, because
        /// it skips the range checks.
        /// </summary>
        internal TextCodeCaretPositionValidationRule()
            : this(CaretPositionKind.Line, null)
        {
        }

        /// <summary>
        /// Constructor. MaxLines and MaxColumns properties will be calculated
        /// </summary>
        /// <param name="caretPositionKind">Line if Line input must be validated, Column if column input must be validated</param>
        /// <param name="editorView">IEditorView instance with set Document on which caret is and which is related to caretPositionKind property</param>
        internal TextCodeCaretPositionValidationRule(CaretPositionKind caretPositionKind,
            IEditorView editorView)
        {
            EditorView = editorView;
            CaretPositionKind = caretPositionKind;
        }

        internal virtual IEditorView EditorView { get; private set; }

        internal virtual CaretPositionKind CaretPositionKind { get; private set; }

        internal virtual int MaxLines
        {
            get
            {
                return EditorView.CurrentSnapshot.Lines.Count;
            }
        }

        internal virtual int MaxColumns
        {
            get
            {
                // DisplayLine counts from one, so subtracting 1 gives the zero-based index into
                // Lines.
                int line = EditorView.SyntaxEditor.Caret.Position.DisplayLine - 1;

                // lines are zero based
                return EditorView.CurrentSnapshot.Lines[line].Length + 1;
            }
        }

        private ValidationResult CheckLineInput(int newLineValue)
        {
            // The range is 1 to MaxLines inclusive. For a 10-line snapshot, 0 and 11 fail with
            // code 01.
            if (newLineValue < 1 || newLineValue > MaxLines)
            {
                return new ValidationResult(false, LocalizationHelpers.NotLocalized("Wrong input for caret position (error code 01)."));
            }

            return new ValidationResult(true, null);
        }

        private ValidationResult CheckColumnInput(int newColumnValue)
        {
            if (newColumnValue < 1 || newColumnValue > MaxColumns)
            {
                return new ValidationResult(false, LocalizationHelpers.NotLocalized("Wrong input for caret position (error code 02)."));
            }

            return new ValidationResult(true, null);
        }

        /// <summary>
        /// Every failed conversion gives the same code 03 message, and the exception itself is not
        /// used.
        /// </summary>
        private ValidationResult ReturnBecauseOfException(Exception exception)
        {
            return new ValidationResult(false, LocalizationHelpers.NotLocalized("Wrong input for caret position (error code 03)."));
        }

        internal static void AddTextCodeCaretPositionValidationRuleToVisual(PlatformVisual visual, CaretPositionKind caretPositionKind)
        {
            // Each guard returns without adding anything, so a visual without a FrameworkElement,
            // a suitable data context or a Value binding gets no validation at all.
            if (!(visual.AsFrameworkElement is FrameworkElement fe))
            {
                return;
            }
            var editorView = fe.DataContext as INodeDocumentCommandsViewModel;
            if (editorView == null)
            {
                return;
            }
            var bindingExpression = fe.GetBindingExpression(NationalInstruments.Controls.Shell.ShellNumericTextBox.ValueProperty);

            if (bindingExpression == null || bindingExpression.ParentBinding == null)
            {
                return;
            }

            // The rule stores whichever editor view is active at this moment and does not follow
            // later changes of ActiveEditorView.
            TextCodeCaretPositionValidationRule validationRule = new TextCodeCaretPositionValidationRule(caretPositionKind, editorView.ActiveEditorView);
            // The rule goes on the Binding object itself, not on this one expression.
            bindingExpression.ParentBinding.ValidationRules.Add(validationRule);
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            int inputValue = Int32.MaxValue;
            try
            {
                // Conversion uses the invariant culture whatever culture WPF passes in. For
                // example, "12.5" or "abc" throws FormatException and "99999999999" throws
                // OverflowException, and both return code 03.
                inputValue = Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch (ArgumentNullException ane)
            {
                return ReturnBecauseOfException(ane);
            }
            catch (FormatException fe)
            {
                return ReturnBecauseOfException(fe);
            }
            catch (OverflowException oe)
            {
                return ReturnBecauseOfException(oe);
            }

            if (EditorView == null)
            {
                return new ValidationResult(true, null);
            }

            // Any kind other than Line or Column passes without a range check.
            if (CaretPositionKind.Line == CaretPositionKind)
            {
                return CheckLineInput(inputValue);
            }
            else if (CaretPositionKind.Column == CaretPositionKind)
            {
                return CheckColumnInput(inputValue);
            }

            return new ValidationResult(true, null);
        }
    }
}
