using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// How a control array sizes its scale: to a fixed number of items or to the data (the other piece of this
	/// class, written new: its members are those the nested modes override and the converter and arrays call).
	/// </summary>
	public abstract partial class ControlArrayScaleMode
	{
		/// <summary>The kind of this mode.</summary>
		public abstract ControlArrayScaleModeType ModeType { get; }

		/// <summary>The number of items of a fixed mode; an automatic mode has none (0).</summary>
		public virtual int FixedValue
		{
			get { return 0; }
		}

		/// <summary>The kind of this mode.</summary>
		public ControlArrayScaleModeType Type
		{
			get { return ModeType; }
		}

		/// <summary>The number of items of a fixed mode.</summary>
		public int FixedCount
		{
			get { return FixedValue; }
		}

		/// <summary>Creates a mode that shows the given number of items.</summary>
		public static ControlArrayScaleMode CreateFixedMode(int count)
		{
			if (count < 0)
			{
				throw ExceptionBuilderBase.ArgumentOutOfRange("count");
			}
			return new FixedScaleMode(count);
		}

		/// <summary>Creates a mode that shows as many items as the data holds.</summary>
		public static ControlArrayScaleMode CreateAutomaticMode()
		{
			return new AutomaticScaleMode();
		}
	}
}
