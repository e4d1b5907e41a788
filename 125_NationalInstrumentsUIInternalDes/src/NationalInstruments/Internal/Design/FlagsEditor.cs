using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.Internal.Design
{
	/// <summary>
	/// Drop-down checklist for int-backed enums. Each nonzero member is one checkbox, and the
	/// result is the OR of the checked members.
	/// </summary>
	internal class FlagsEditor : UITypeEditor
	{
		/// <summary>
		/// Returns <see cref="UITypeEditorEditStyle.DropDown">UITypeEditorEditStyle.DropDown</see>.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Display the checklist for the selection.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			object editValue = null;

			// Check that we have a valid context.
			if ((context != null) 
				&& (context.PropertyDescriptor != null)
				&& (context.PropertyDescriptor.PropertyType != null)
				&& (provider != null))
			{
				// Check that the service is available.
				IWindowsFormsEditorService service = 
					provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if (service != null)
				{
					Type propertyType = context.PropertyDescriptor.PropertyType;
					if ((propertyType.IsEnum) 
						&& (propertyType.IsInstanceOfType(value)))
					{
						Type enumUnderlyingType = Enum.GetUnderlyingType(propertyType);
						// Only int-backed enums are handled. Any other underlying type, a missing
						// service or an invalid context leaves editValue null, so the default
						// action below runs.
						if (enumUnderlyingType == typeof(int))
						{
							int unionValue = (int)value;
							using (CheckedListBox flagsList = CreateCheckedListBox(propertyType, unionValue))
							{				
								service.DropDownControl(flagsList);
						
								// Calculate the union of the selected values.
								int valueCalculated = 0;
								// The value is rebuilt from checked items only, so bits not
								// matching a listed member are dropped. Checking members 1 and 4
								// gives 5, and checking nothing gives 0.
								foreach (object checkedItem in flagsList.CheckedItems)
								{
									// Items are member names, so each is parsed back to its value.
									valueCalculated |= 
										(int)Enum.Parse(propertyType, checkedItem.ToString());
								}
								editValue = 
									Enum.ToObject(propertyType, valueCalculated);
							}
						}
						else
						{
							Debug.Assert(false,
								string.Format(
								"the value of the enum type {0} is not implemented",
								enumUnderlyingType.FullName));
						}
				    }
				}
			}

			// Execute the default action.
			if (editValue == null)
			{
				editValue = base.EditValue(context, provider, value);
			}

			return editValue;
		}

		/// <summary>
		/// Create a checked listbox instance populating all the possible values and
		/// marking all the checked items corresponding to the union value.
		/// </summary>
		private static CheckedListBox CreateCheckedListBox(Type enumType, int currentValue)
		{
			CheckedListBox flagsList = new CheckedListBox();
			flagsList.BorderStyle = BorderStyle.None;
			flagsList.CheckOnClick = true;
			
			// Get the name list.
			string[] names = Enum.GetNames(enumType);
			// Members are listed alphabetically, not by value.
			Array.Sort(names);
			foreach (string name in names)
			{
				int value = (int)Enum.Parse(enumType, name);

				// Skip None.
				if (value != 0)
				{
					// A member is checked if all its bits are set in the current value. So a
					// composite member 3 shows unchecked when only 1 is set.
					flagsList.Items.Add(name, ((currentValue & value) == value));
				}
			}

			return flagsList;
		}
	}
}
