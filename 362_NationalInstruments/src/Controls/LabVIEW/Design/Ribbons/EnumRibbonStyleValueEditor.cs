using System;
using System.Windows;
using System.Windows.Controls;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
	/// <summary>
	/// Value editor for Enum values.
	/// </summary>
	public class EnumRibbonStyleValueEditor : IRibbonStyleValueEditor
	{
		/// <summary>
		/// Placeholder entry appended by SetMixed and dropped once a real choice is made.
		/// </summary>
		private const string MixedValue = "---";
		private Type _type;
		private StyleRibbonGroup _owner;
		private ComboBox _valueComboBox;

		/// <summary>
		/// Name of the data template.
		/// </summary>
		public string DataTemplateName
		{
			get { return "EnumValueTemplate"; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="t">The type.</param>
        public EnumRibbonStyleValueEditor(StyleRibbonGroup owner, Type t)
		{
			_owner = owner;
			_type = t;
		}

		/// <summary>
		/// Inserts a space before an upper-case letter followed by a non-upper one, except at the
		/// first or last index, so "TopLeft" becomes "Top Left" and "ABCDef" becomes "ABC Def".
		/// </summary>
		private string AddSpaces(string name)
		{
			StringBuilder builder = new StringBuilder();

			for (int i = 0, n = name.Length; i < n; i++)
			{
				if (i != 0 && i < n - 1 && char.IsUpper(name[i]) && !char.IsUpper(name[i + 1]))
					builder.Append(' ');

				builder.Append(name[i]);
			}

			return builder.ToString();
		}

		/// <summary>
		/// Initializes the ValueEditor.
		/// </summary>
		/// <param name="f"></param>
		public void Initialize(FrameworkElement f)
		{
			_valueComboBox = (ComboBox)f.FindName("_valueDropDown");
			_valueComboBox.SelectionChanged += DropDownSelectionChanged;

			// GetFieldNames sets the order of the list; subclasses override it to reorder items.
			foreach (string name in GetFieldNames())
			{
				_valueComboBox.Items.Add(AddSpaces(name));
			}
		}

		/// <summary>
		/// Returns field names.
		/// </summary>
		/// <returns></returns>
		protected virtual IEnumerable<string> GetFieldNames()
		{
			return _type.GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => f.Name);
		}

		/// <summary>
		/// Cleans up the ValueEditor.
		/// </summary>
		public void Cleanup()
		{
			_valueComboBox.SelectionChanged -= DropDownSelectionChanged;
		}

		private void DropDownSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.AddedItems.Count > 0)
			{
				string selectionName = (string)e.AddedItems[0];

				// Removing the placeholder once a real value is picked keeps it out of the list.
				if (_valueComboBox.Items.Contains(MixedValue) && selectionName != MixedValue)
					_valueComboBox.Items.Remove(MixedValue);

				// Display names are matched back to fields by comparing against their spaced form,
				// so two fields that space to the same text would resolve to the first one.
				foreach (var v in _type.GetFields())
				{
					if (string.CompareOrdinal(selectionName, AddSpaces(v.Name)) == 0)
					{
						// Static enum fields ignore the target argument, so passing the Type here
						// is harmless.
						object value = v.GetValue(_type);
						_owner.SetValue(this, value);
						break;
					}
				}
			}
		}

		/// <summary>
		/// The Value.
		/// </summary>
		public object Value
		{
			get
			{
				// Returns 0 when nothing matches, including while the mixed placeholder is
				// selected.
				int result = 0;
				string valueString = (string)_valueComboBox.SelectedItem;
				foreach (var v in _type.GetFields())
				{
					if (valueString == AddSpaces(v.Name))
					{
						// The cast to int assumes the enum's underlying type is Int32.
						result = (int)v.GetValue(_type);
						break;
					}
				}
				return result;
			}
			set
			{
				// Enum.GetName returns null for an undefined value; AddSpaces then throws on null.
				string name = Enum.GetName(_type, value);
				for (int i = 0; i < _valueComboBox.Items.Count; i++)
				{
					if (string.CompareOrdinal((string)_valueComboBox.Items[i], AddSpaces(name)) == 0)
					{
						_valueComboBox.SelectedIndex = i;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Sets the value to mixed
		/// </summary>
		public void SetMixed()
		{
			// The placeholder is appended only if it is not already present; the last item, the
			// placeholder, is selected.
			if (!_valueComboBox.Items.Contains(MixedValue))
				_valueComboBox.Items.Add(MixedValue);
			_valueComboBox.SelectedIndex = _valueComboBox.Items.Count - 1;
		}
	}
}
