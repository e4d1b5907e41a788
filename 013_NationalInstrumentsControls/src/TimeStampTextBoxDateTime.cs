using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

// ReSharper disable CheckNamespace
namespace NationalInstruments.Controls
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// A text box for editing time stamp values of type <see cref="DateTime"/>.
    /// </summary>
    public class TimeStampTextBoxDateTime : TimeStampTextBox<DateTime, TimeSpan>
    {
        private readonly TimeStampTextBoxInteractorDateTime _interactor;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeStampTextBoxDateTime"/> class.
        /// </summary> 
        public TimeStampTextBoxDateTime()
        {
            // Created in the constructor so the handlers below always have an interactor before
            // the template is applied.
            _interactor = new TimeStampTextBoxInteractorDateTime(this);
        }

        static TimeStampTextBoxDateTime()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(TimeStampTextBoxDateTime),
                new FrameworkPropertyMetadata(typeof(TimeStampTextBoxDateTime)));
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes
        /// (such as a rebuilding layout pass) call ApplyTemplate.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
           
            // The template may lack the picker container. In that case no picker is created, but
            // formatter info is still rebuilt.
            ContentPresenter contentPresenter = DateTimePickerContainer;
            if (contentPresenter != null)
            {
                contentPresenter.
                Content = new DateTimePickerDateTime
                {
                    TimeStampParent = this 
                };
            }
            // Runs after base.OnApplyTemplate so the interactor works with the parts of the newly
            // applied template.
            _interactor.RebuildFormatterInfo();
        }

        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(TimeStampTextBoxDateTime));
        }

        /// <summary>
        /// Called internally during the <see cref="UIElement.PreviewLostKeyboardFocus"/>.
        /// </summary>
        protected override void HandleValueInputPreviewLostKeyboardFocus()
        {
            _interactor.HandleValueInputPreviewLostKeyboardFocus();
        }

        /// <summary>
        /// Called internally during the <see cref="UIElement.PreviewKeyDown"/>.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>Whether the key was consumed.</returns>
        protected override bool HandleValueInputPreviewKeyDown(Key key)
        {
            return _interactor.HandleValueInputPreviewKeyDown(key);
        }

        /// <summary>
        /// Called internally by the <see cref="Control.Template"/>'s <see cref="RichTextBox.SelectionChanged"/> event.
        /// </summary>
        protected override void HandleValueInputSelectionChanged()
        {
            _interactor.HandleValueInputSelectionChanged();
        }

        /// <summary>
        /// Called internally during the <see cref="UIElement.KeyDown"/>.
        /// </summary>
        /// <param name="key">The key.</param>
        protected override void HandleValueInputKeyDown(Key key)
        {
           _interactor.HandleValueInputKeyDown(key);
        }

        /// <summary>
        /// Called internally during the <see cref="UIElement.PreviewMouseDown"/>.
        /// </summary>
        protected override void HandleValueInputPreviewMouseDown()
        {
            _interactor.HandleValueInputPreviewMouseDown();
        }

        /// <summary>
        /// Called internally during the <see cref="UIElement.LostKeyboardFocus"/>.
        /// </summary>
        protected override void HandleValueInputKeyboardLostFocus()
        {
            _interactor.HandleValueInputKeyboardLostFocus();
        }

        /// <summary>
        /// Called internally during <see cref="NumericTextBase{TData,TDisplayData}.HandleValueChanging"/>.
        /// </summary>
        protected override DateTime HandleValueInputCommitting(DateTime newValue)
        {
            return _interactor.HandleValueInputCommitting(newValue);
        }

        /// <summary>
        /// Gets the value to present in the parsing/formatting routines.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="displayKind">Specifies how the display will deal with the DateTimeKind</param>
        /// <returns>The display value.</returns>
        public override DateTime GetDisplayValue(DateTime value, DateTimeKind displayKind)
        {
            return _interactor.GetDisplayValue(value, displayKind);
        }

        /// <summary>
        /// Called internally by the <see cref="Control.Template"/>'s <see cref="TextBoxBase.TextChanged"/> event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs"/> arguments of the event.</param>
        protected override void OnValueInputTextChanged(object sender, TextChangedEventArgs e)
        {
            _interactor.InvalidateCurrentOutput();
        }

        /// <summary>
        /// Used internally to inform when <see cref="NumericTextBase{TData,TDisplayData}.DisplayedValue"/> changes.
        /// </summary>
        protected override void OnDisplayedValueChanged()
        {
            _interactor.InvalidateTokens();
        }

        /// <summary>
        /// Used internally to inform when <see cref="Controls.ValueFormatter"/> is updated.
        /// </summary>
        /// <param name="oldFormatter">The old formatter.</param>
        /// <param name="newFormatter">The new formatter.</param>
        protected override void OnValueFormatterChanged(
            TimeValueFormatter oldFormatter, TimeValueFormatter newFormatter)
        {
            // Calls base first so the new formatter is in place before the interactor rebuilds
            // from it.
            base.OnValueFormatterChanged(oldFormatter, newFormatter);
            _interactor.RebuildFormatterInfo();
        }

        protected override DateTime GetFieldIncrementValue(DateTime value, int multiple)
        {
          // The value argument is ignored; the interactor works out the result from its own state.
          return _interactor.GetFieldIncrementDecrementValue(multiple);
        }

        protected override int GetSelectedTimeTextField()
        {
            return _interactor.FindNextValidTimeTextField();
        }

        protected override void SelectTimeTextField(int timeFieldPosition)
        {
            _interactor.SelectTimeTextField(timeFieldPosition);
        }
    }
}
