using System;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Describes a numeric format mode for its converter: its kind and the factory arguments it was made with,
	/// each flagged when it was given (written new, like ErrorDataModeDescriptor: declared nowhere in the tree).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class NumericFormatModeDescriptor
	{
		private readonly NumericFormatModeType type;
		private NumericFormatModeProperties setProperties;
		private string format;
		private int precision;
		private int padding;
		private bool uppercase;
		private bool wysiwygEditing;

		public NumericFormatModeDescriptor(NumericFormatModeType type)
		{
			this.type = type;
		}

		public NumericFormatModeType Type
		{
			get { return type; }
		}

		public string Format
		{
			get { return format; }
			set { format = value; }
		}

		public int Precision
		{
			get { return precision; }
			set { precision = value; setProperties |= NumericFormatModeProperties.Precision; }
		}

		public int Padding
		{
			get { return padding; }
			set { padding = value; setProperties |= NumericFormatModeProperties.Padding; }
		}

		public bool Uppercase
		{
			get { return uppercase; }
			set { uppercase = value; setProperties |= NumericFormatModeProperties.Uppercase; }
		}

		public bool WysiwygEditing
		{
			get { return wysiwygEditing; }
			set { wysiwygEditing = value; setProperties |= NumericFormatModeProperties.WysiwygEditing; }
		}

		public bool IsPropertySet(NumericFormatModeProperties property)
		{
			return (setProperties & property) == property;
		}
	}
}
