#pragma warning disable CS1591,CS1572,CS1573

using System;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents a Boolean value.
	/// If Latched, the boolean is true until the value is accessed.
	/// </summary>
	/// <remarks>The LatchedState is Latched on first instance true, after this point on instance true is ignored</remarks>
	public class LatchedState
	{
		private bool _value;
		private bool _latched;

		/// <summary>
		/// Constructor to initialize the latched state
		/// </summary>
		/// <param name="value">bool initial value</param>
		public LatchedState(bool value)
		{
			// Going through the setter means a false initial value leaves the state unlatched.
			Value = value;
		}

		/// <summary>
		/// Gets/Sets Latched state
		/// </summary>
		public bool Latched { get { return _latched; } set { _latched = value; } }

		/// <summary>
		/// Returns and resets the value. True if the value is latched; otherwise, false. 
		/// </summary>
		public bool Value
		{
			get
			{
				// Reading is destructive: it returns the stored value, then clears both value and
				// latch.
				var originalValue = _value;
				_value = false;
				_latched = false;
				return originalValue;
			}
			set
			{
				// Once latched, further writes are ignored until the value is read.
				if (_latched) return;
				// False never clears a latched true; only a read resets it.
				if (!value) return;
				_value = value;
				_latched = true;
			}
		}

		/// <summary>
		/// Handles the conversion from System.Boolean to the LatchedState. 
		/// </summary>
		/// <param name="value">The value to convert from</param>
		/// <returns>bool equivalent for the latched state</returns>
		public static implicit operator LatchedState(bool value)
		{
			// Every conversion creates a new instance, so no latch state is shared.
			return new LatchedState(value);
		}

		/// <summary>
		/// Handles the conversion from System.Boolean to the LatchedState. 
		/// </summary>
		/// <param name="value">The value to convert from</param>
		/// <returns>bool equivalent for the latched state</returns>
		public static LatchedState FromBoolean(bool value)
		{
			return new LatchedState(value);
		}
		
		/// <summary>
		/// Обработка преобразования из LatchedState в bool
		/// </summary>
		/// <param name="value">значение, которое должно быть преобразовано</param>
		public static implicit operator bool(LatchedState value)
		{
            // A null reference converts to false; otherwise the conversion reads Value and resets
            // the latch.
            return value != null && value.Value;
		}

		/// <summary>
		/// Handles the convertion from LatchedState to bool
		/// </summary>
		/// <param name="value">bool value to convert from</param>
		/// <returns>System.Boolean equivalent to value</returns>
		public static bool Tobool(LatchedState value)
		{
			// Reads and resets like the implicit conversion, but has no null check.
			return value.Value;
		}
	}
}
