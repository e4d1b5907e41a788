using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Parameter object that defines a <see cref="ICommandEx"/> that can have discrete values that represent
	/// choices rather than executing an operation.  Choices are made explicit
	/// in the Choices property, so that any aspect (such as Intellisense) can display the values.
	/// </summary>
	public class ChoiceCommandParameter : ValueCommandParameter, IChoiceCommandParameter
	{
		/// <summary>The UI type of a command shown as a check box (its parameter is checked or not).</summary>
		public const string UICheckBox = "checkBox";

		/// <summary>The UI type of a command shown as a text box (its parameter holds the text).</summary>
		public const string UITextBox = "textBox";

		ObservableCollection<ChoiceCommandParameterChoice> _choices;

		/// <summary>
		/// Initializes a new instance of the <see cref="ChoiceCommandParameter"/> class.
		/// </summary>
		public ChoiceCommandParameter()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ChoiceCommandParameter"/> class.
		/// </summary>
		/// <param name="baseCommand">command to act as the presentation layer for the parameter</param>
		public ChoiceCommandParameter(ICommandEx baseCommand)
			: base(baseCommand)
		{
		}

		/// <summary>
		/// Enumeration of choices that can be selected for execution
		/// </summary>
		public IEnumerable<ChoiceCommandParameterChoice> Choices
		{
			get
			{
				return _choices;
			}
			set
			{
				// Materialised once so a lazy sequence is enumerated only once for comparison and
				// copying.
				var choices = (value == null) ? null : value.ToList();
				// Switching to or from null replaces the collection; otherwise the existing
				// collection is updated in place so bound views keep the same instance.
				if (_choices == null || choices == null)
				{
					_choices = (choices == null) ? null : new ObservableCollection<ChoiceCommandParameterChoice>(choices);
				}
				else if(!_choices.SequenceEqual(choices, new ChoiceCommandParameterChoiceEqualityComparer()))
				{
					_choices.Clear();
					_choices.AddRange(choices);
				}
				else
				{
					// An equal choice list (by choice Value) raises no notifications.
					return;
				}
				OnChoicesChanged(_choices);
				OnPropertyChanged("Choices");
				// The selected choice is looked up from Choices, so it may change when the list
				// changes even though Chosen does not.
				OnPropertyChanged("SelectedChoice");
			}
		}

		/// <summary>
		/// The chosen value. This is the public API to get at the chosen value to use, but does not have context as to which choice was selected.
		/// This property essentially represents the chosen ChoiceCommandParameterChoice Value. This would have produced a recursive
		/// object(ChoiceCommandParameterChoice.Value is converted to the chosen value -> a new ChoiceCommandParameterChoice.Value is created ->
		/// this creates ad infinitum). To weed out this recursion, the chosen value was pulled out of ChoiceCommandParameterChoice and put
		/// into ChoiceCommandParameter.
		/// </summary>
		public object Chosen
		{
			get { return Value; }
			set
			{
				if (Executing) { return; }
				if (Equals(Value, value)) { return; }
				Value = value;
			}
		}

		/// <summary>
		/// Raises PropertyChanged events in addition to any set by the base class methods.
		/// </summary>
		/// <param name="propertyName">name of the property that changed</param>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			if (propertyName == "Value")
			{
				OnPropertyChanged("Chosen");
				OnPropertyChanged("SelectedChoice");
			}
		}

		/// <summary>
		/// Event to listen to when the choices for this parameter have changed.
		/// </summary>
		/// <param name="choices">the new list of choices</param>
		protected virtual void OnChoicesChanged(ObservableCollection<ChoiceCommandParameterChoice> choices)
		{ }

		/// <summary>
		/// Currently chosen <see cref="ChoiceCommandParameterChoice" />
		/// </summary>
		public object SelectedChoice
		{
			get
			{
				if (Choices == null)
				{
					return null;
				}
				// Matches by value, so the first choice with an equal Value wins when values
				// repeat; null when none matches.
				return Choices.FirstOrDefault(choice => Equals(Chosen, choice.Value));
			}
			set
			{
				// Assigning null or a non-choice is ignored, so Reset does not clear Chosen this
				// way.
				var newChoice = value as ChoiceCommandParameterChoice;
				if (newChoice != null)
				{
					Chosen = newChoice.Value;
				}
			}
		}

		/// <summary>
		/// Extracts the values from <paramref name="commandParameter"/> and copies them to the current parameter.
		/// </summary>
		/// <param name="commandParameter">source of the initializing metadata</param>
		protected override void Initialize(ICommandParameter commandParameter)
		{
			base.Initialize(commandParameter);
			var choiceParam = commandParameter as IChoiceCommandParameter;
			if (choiceParam != null)
			{
				// Choices are set before Chosen so the selected choice resolves against the new
				// list.
				Choices = choiceParam.Choices;
				Chosen = choiceParam.Chosen;
			}
		}

		/// <summary>
		/// Restores state of this parameter to origin.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			Choices = null;
			SelectedChoice = null;
		}

		/// <summary>
		/// Static convenience method to set the <see cref="Chosen" /> property on a parameter for callers that do not want
		/// to handle nulls and casting themselves.
		/// </summary>
		/// <param name="parameter">a choice parameter object</param>
		/// <param name="choice">new choice for the parameter</param>
		public static void SetChosen(ICommandParameter parameter, object choice)
		{
			var choiceParam = parameter as IChoiceCommandParameter;
			if (choiceParam != null)
			{
				choiceParam.Chosen = choice;
			}
		}

		/// <summary>
		/// Static convenience method to get the <see cref="Chosen" /> property on a parameter for callers that do not
		/// want to handle nulls and casting themselves.
		/// </summary>
		/// <param name="parameter">a choice parameter object</param>
		/// <returns>the current choice of the parameter if is a <see cref="ChoiceCommandParameter"/>, otherwise null</returns>
		public static object GetChosen(ICommandParameter parameter)
		{
			var choiceParam = parameter as IChoiceCommandParameter;
			if (choiceParam != null)
			{
				return choiceParam.Chosen;
			}
			return null;
		}
	}
}
