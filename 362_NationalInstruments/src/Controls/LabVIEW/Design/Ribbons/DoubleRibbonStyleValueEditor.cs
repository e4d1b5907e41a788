using System;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
	/// <summary>
	/// Value editor for double values.
	/// </summary>
	public class DoubleRibbonStyleValueEditor : IRibbonStyleValueEditor
	{
		private StyleRibbonGroup _owner;
		private NationalInstruments.ShellControls.DoubleNullableRibbonNumericTextBox _numericValueTextBox;

		private string _dataTemplateName = "DoubleNumericValueTemplate";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner">The owning RibbonGroup.</param>
		/// <param name="name">The property name shown in the Properties Dialog.</param>
		public DoubleRibbonStyleValueEditor(StyleRibbonGroup owner, string name)
		{
			_owner = owner;
			// Only the exact name "Opacity" switches to the opacity template; every other name
			// keeps the default double template.
			if (name.Equals("Opacity", StringComparison.CurrentCulture))
			{
				_dataTemplateName = "OpacityNumericValueTemplate";
			}
		}

		/// <summary>
		/// Name of the data template.
		/// </summary>
		public string DataTemplateName
		{
			get { return _dataTemplateName; }
		}

		/// <summary>
		/// Initializes the ValueEditor.
		/// </summary>
		/// <param name="f"></param>
		public void Initialize(FrameworkElement f)
		{
			// Initialize must run before Value, SetMixed or Cleanup, since all of them use the
			// text box found here.
			_numericValueTextBox = (NationalInstruments.ShellControls.DoubleNullableRibbonNumericTextBox)f.FindName("_valueNumericTextBox");
			_numericValueTextBox.ValueChanged += NumericValueTextBoxValueChanged;
		}

		/// <summary>
		/// Cleans up the ValueEditor.
		/// </summary>
		public void Cleanup()
		{
			_numericValueTextBox.ValueChanged -= NumericValueTextBoxValueChanged;
		}

		private void NumericValueTextBoxValueChanged(object sender, ValueChangedEventArgs<double?> e)
		{
			// Pushes every edit to the owner, including null when the box is cleared.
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
				// Casting to double? means a boxed int or another non-double value throws here
				// rather than converting.
				_numericValueTextBox.Value = (double?)value;
			}
		}

		/// <summary>
		/// Sets the value to mixed
		/// </summary>
		public void SetMixed()
		{
			// Null in the nullable box is how a mixed selection of differing values is shown.
			Value = null;
		}
	}
}
