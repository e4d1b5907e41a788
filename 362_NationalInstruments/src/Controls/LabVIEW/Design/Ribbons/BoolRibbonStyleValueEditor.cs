using System.Windows;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
	/// <summary>
	/// Value editor for bool values.
	/// </summary>
	public class BoolRibbonStyleValueEditor : IRibbonStyleValueEditor
	{
		private StyleRibbonGroup _owner;
		private RibbonCheckBox _valueCheckBox;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner">The owning RibbonGroup.</param>
		public BoolRibbonStyleValueEditor(StyleRibbonGroup owner)
		{
			_owner = owner;
		}

		/// <summary>
		/// Name of the data template.
		/// </summary>
		public string DataTemplateName
		{
			get { return "BoolValueTemplate"; }
		}

		/// <summary>
		/// Initializes the ValueEditor.
		/// </summary>
		/// <param name="f"></param>
		public void Initialize(FrameworkElement f)
		{
			_valueCheckBox = (RibbonCheckBox)f.FindName("_valueCheckBox");
			// Both events are handled so that either direction of a toggle reaches the owner.
			_valueCheckBox.Checked += CheckBoxChecked;
			_valueCheckBox.Unchecked += CheckBoxUnchecked;
		}

		/// <summary>
		/// Cleans up the ValueEditor.
		/// </summary>
		public void Cleanup()
		{
			_valueCheckBox.Checked -= CheckBoxChecked;
			_valueCheckBox.Unchecked -= CheckBoxUnchecked;
		}

		private void CheckBoxChecked(object sender, RoutedEventArgs e)
		{
			_owner.SetValue(this, _valueCheckBox.IsChecked);
		}

		private void CheckBoxUnchecked(object sender, RoutedEventArgs e)
		{
			_owner.SetValue(this, _valueCheckBox.IsChecked);
		}

		/// <summary>
		/// The Value.
		/// </summary>
		public object Value
		{
			get
			{
				return _valueCheckBox.IsChecked;
			}
			set
			{
				// A null value sets the check box to its indeterminate state, which stands for
				// mixed.
				_valueCheckBox.IsChecked = (bool?)value;
			}
		}

		/// <summary>
		/// Sets the value to mixed
		/// </summary>
		public void SetMixed()
		{
			Value = null;
		}
	}
}
