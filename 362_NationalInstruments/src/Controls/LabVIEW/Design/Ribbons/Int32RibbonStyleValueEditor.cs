using System;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Value editor for Int32 values.
    /// </summary>
    public class Int32RibbonStyleValueEditor : IRibbonStyleValueEditor
    {
        private StyleRibbonGroup _owner;
        private NationalInstruments.ShellControls.Int32NullableNumericTextBox _numericValueTextBox;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">The owning RibbonGroup.</param>
        public Int32RibbonStyleValueEditor(StyleRibbonGroup owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Name of the data template.
        /// </summary>
        public string DataTemplateName
        {
            get { return "Int32NumericValueTemplate"; }
        }

        /// <summary>
        /// Initializes the ValueEditor.
        /// </summary>
        /// <param name="f"></param>
        public void Initialize(FrameworkElement f)
        {
            // Initialize must run before Value, SetMixed or Cleanup, since all of them dereference
            // this text box.
            _numericValueTextBox = (NationalInstruments.ShellControls.Int32NullableNumericTextBox)f.FindName("_valueNumericTextBox");
            _numericValueTextBox.ValueChanged += NumericValueTextBoxValueChanged;
        }

        /// <summary>
        /// Cleans up the ValueEditor.
        /// </summary>
        public void Cleanup()
        {
            _numericValueTextBox.ValueChanged -= NumericValueTextBoxValueChanged;
        }

        private void NumericValueTextBoxValueChanged(object sender, ValueChangedEventArgs<int?> e)
        {
            // Every change is forwarded, so clearing the box sends null to the owner.
            _owner.SetValue(this, _numericValueTextBox.Value);
        }

        /// <summary>
        /// The Value.
        /// </summary>
        public object Value
        {
            get
            {
                return _numericValueTextBox.Value;
            }
            set
            {
                // Casting to int? means a boxed double or long throws here rather than converting.
                _numericValueTextBox.Value = (int?)value;
            }
        }

        /// <summary>
        /// Sets the value to mixed
        /// </summary>
        public void SetMixed()
        {
            // Mixed is shown as an empty (null) value in the nullable box.
            Value = null;
        }
    }
}
