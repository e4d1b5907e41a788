/*
 * A choice option whose Value is kept as an int.
 */
namespace NationalInstruments.Config.ObjectModel
{
	public class IntChoiceOption : ChoiceOption
	{
		int _value;

		public IntChoiceOption()
		{ }

		public int IntValue
		{
			get { return _value; }
			set { _value = value; }
		}

		public override object Value
		{
			get { return IntValue; }
			// Convert.ToInt32 turns "7" into 7 and null into 0.
			set { IntValue = System.Convert.ToInt32(value); }
		}
	}
}
