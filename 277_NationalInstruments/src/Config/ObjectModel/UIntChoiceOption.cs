/*
 * A choice option whose Value is kept as a uint and shown through UInt32TypeConverter.
 */
using System.ComponentModel;
using NationalInstruments.Config.Data;

namespace NationalInstruments.Config.ObjectModel
{
	public class UIntChoiceOption : ChoiceOption
	{
		uint _value;

		public UIntChoiceOption()
		{ }

		[TypeConverter(typeof(UInt32TypeConverter))]
		public uint UIntValue
		{
			get { return _value; }
			set { _value = value; }
		}

		public override object Value
		{
			get { return UIntValue; }
			set
			{
				if (value is uint)
				{
					UIntValue = (uint)value;
				}
				// Every assigned value, uint or not, goes as text through TryParseUInt into the
				// field.
				UInt32TypeConverter.TryParseUInt(value.ToString(), out _value);
			}
		}
	}
}
