using System;
using System.Linq;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Parameter object representing that a command or member can be "checked". This is useful for 
	/// making commands that can be manually origination or automatic,
	/// such as gathering specifically selected channels or finding All channels to plot. It is
	/// also useful for showing the state of an object that is "active", such as a visibility
	/// command when the parameter may be visible or not.
	/// </summary>
	public class CheckableCommandParameter : ValueCommandParameter, ICheckableCommandParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CheckableCommandParameter"/> class.
		/// </summary>
		public CheckableCommandParameter()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CheckableCommandParameter"/> class.
		/// </summary>
		/// <param name="baseCommand">command to act as the presentation layer for the parameter</param>
		public CheckableCommandParameter(ICommandEx baseCommand)
			: base(baseCommand)
		{
		}

		/// <summary>
		///  Nullable emum value reflecting whether the command is checked. A value of true means the command is checked,
		/// a value of false means it is unchecked, and null means it is indeterminate.
		/// </summary>
		public bool? IsChecked
		{
			// Value is expected to hold a bool or null; any other type makes this cast throw.
			get { return (bool?)Value; }
			set
			{
				// Setting while the command is executing is ignored, and so is a value equal to
				// the current one, so no change notification is raised for either.
				if (Equals(Value, value)) { return; }
				if (Executing) { return; }
				Value = value;
			}
		}

		/// <summary>
		/// Extracts the values from <paramref name="commandParameter"/> and copies them to the current parameter.
		/// </summary>
		/// <param name="commandParameter">source of the initializing metadata</param>     
		protected override void Initialize(ICommandParameter commandParameter)
		{
			base.Initialize(commandParameter);
			var checkable = commandParameter as ICheckableCommandParameter;
			if (checkable != null)
			{
				// Copied through the setter, so the copy is skipped while this parameter is
				// executing.
				IsChecked = checkable.IsChecked;
			}
		}

		/// <summary>
		/// Raises PropertyChanged events in addition to any set by the base class methods.
		/// </summary>
		/// <param name="propertyName">name of the property that changed</param>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			// IsChecked is a view of Value, so binding clients must also hear that it changed.
			if (propertyName == "Value")
			{
				OnPropertyChanged("IsChecked");
			}
		}

		/// <summary>
		/// Determines if the command parameter is checked.
		/// </summary>
		/// <param name="parameter">parameter to query</param>
		/// <returns>true if the parameter is checked, otherwise false</returns>
		public static bool IsCheckedOrDefault(object parameter)
		{
			// An indeterminate parameter counts as not checked (the common model's icon editor asks so).
			return IsCheckedOrDefault(parameter, false);
		}

		/// <summary>
		/// Determines if the command parameter is checked.
		/// </summary>
		/// <param name="parameter">parameter to query</param>
		/// <param name="defaultValue">default value if the parameter is indeterminate</param>
		/// <returns>true if the parameter is checked, otherwise false</returns>
		public static bool IsCheckedOrDefault(object parameter, bool defaultValue)
		{
			var checkableParameter = parameter as ICheckableCommandParameter;
			if (checkableParameter != null)
			{
				if (checkableParameter.IsChecked.HasValue)
				{
					return checkableParameter.IsChecked.Value;
				}
			}
			return defaultValue;
		}

		/// <summary>
		///  Changes whether a parameter is checked.
		/// </summary>
		/// <param name="parameter">parameter to change</param>
		/// <param name="isChecked">indicates how to change the parameter</param>
		public static void SetChecked(object parameter, bool? isChecked)
		{
			ICheckableCommandParameter checkable = parameter as ICheckableCommandParameter;
			if (checkable != null)
			{
				checkable.IsChecked = isChecked;
			}
		}

		/// <summary>
		/// Changes whether a parameter is checked. Which means all in group are checked, or none in group are checked, 
		/// or some are in the group and we need to indicate that false/true state is indeterminate
		/// isVisible indicates how to change the parameter.
		/// </summary>
		/// <typeparam name="T">the type of the list members</typeparam>
		/// <param name="parameter">parameter to change</param>
		/// <param name="list">set of objects that are checked, unchecked, or indeterminate</param>
		/// <param name="predicate">used to determine checked state</param>
		public static void SetChecked<T>(object parameter, T[] list, Func<T,bool> predicate)
		{
			ICheckableCommandParameter checkable = parameter as ICheckableCommandParameter;
			if (checkable != null){
				checkable.IsChecked = DetermineCheckedState(list,predicate);
			}
		}
		
		/// <summary>
		/// Determine whether a parameter is checked, unchecked, or indeterminate.
		/// </summary>
		/// <typeparam name="T">the type of the list members</typeparam>
		/// <param name="list">set of objects that are checked, unchecked, or indeterminate</param>
		/// <param name="predicate">used to determine checked state</param>
		/// <returns>The checked state: checked, unchecked, or indeterminate</returns>
		public static bool? DetermineCheckedState<T>(T[] list, Func<T, bool> predicate)
		{
			// All true gives checked, some true gives indeterminate (null), none true gives
			// unchecked.
			if (list.All(predicate)){
				return true;
			}
			if (list.Any(predicate)) {
				return null;
			}
			return false;
		}
	}
}
