using System;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Parameter object representing a <see cref="ColorKind"/>.
	/// </summary>
	public class ColorCommandParameter : ValueCommandParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ColorCommandParameter"/> class.
		/// </summary>
		public ColorCommandParameter()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ColorCommandParameter"/> class.
		/// </summary>
		/// <param name="baseCommand">command to act as the presentation layer for the parameter</param>
		public ColorCommandParameter(ICommandEx baseCommand)
			: base(baseCommand)
		{
		}

		ColorKind _colorKind;

		/// <summary>
		/// Represents a request for a color associated with a control.
		/// </summary>
		public ColorKind ColorKind
		{
			get { return _colorKind; }
			set
			{
				// Object.Equals boxes a value type, so this compares values rather than
				// references.
				if (!Object.Equals(_colorKind, value))
				{
					_colorKind = value;
					OnPropertyChanged("ColorKind");
				}
			}
		}
	}
}
