using System;
using System.ComponentModel;
using NationalInstruments.UI;
using Action = NationalInstruments.UI.Action;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The value of a numeric control (a numeric edit or a numeric pointer) and the rules it obeys: its range, what
	/// happens to a value outside it, and its coercion to an interval or to the scale divisions. A change of value
	/// is announced by BeforeChangeValue, which may cancel it, and reported by AfterChangeValue; a change that
	/// comes from a bound data source is flagged as external (written new: declared nowhere in the tree; the
	/// members are those the numeric pointer element and the numeric edit call).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class NumericControl
	{
		public static readonly PropertyKey PropertyValue = new PropertyKey("Value");
		public static readonly PropertyKey PropertyRange = new PropertyKey("Range");
		public static readonly PropertyKey PropertyOutOfRangeMode = new PropertyKey("OutOfRangeMode");
		public static readonly PropertyKey PropertyCoercionMode = new PropertyKey("CoercionMode");
		public static readonly PropertyKey PropertyCoercionInterval = new PropertyKey("CoercionInterval");
		public static readonly PropertyKey PropertyCoercionIntervalBase = new PropertyKey("CoercionIntervalBase");

		private readonly INumericControl owner;
		private double value;
		private Range range = new Range(0.0, 10.0);
		private NumericOutOfRangeMode outOfRangeMode = NumericOutOfRangeMode.ThrowException;
		private NumericCoercionMode coercionMode = NumericCoercionMode.None;
		private double coercionInterval = 1.0;
		private double coercionIntervalBase;
		private bool isInitializing;

		/// <summary>The value rules of the owner, a numeric edit (true) or a numeric pointer (false); both follow the same rules.</summary>
		public NumericControl(INumericControl owner, bool isNumericEdit)
		{
			this.owner = owner;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public event BeforeChangeNumericControlValueEventHandler BeforeChangeValue;

		public event AfterChangeNumericControlValueEventHandler AfterChangeValue;

		/// <summary>The value; setting it is a programmatic change.</summary>
		public double Value
		{
			get { return value; }
			set { SetValue(value, Action.Programmatic); }
		}

		public Range Range
		{
			get { return range; }
			set
			{
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				if (!value.Equals(range))
				{
					range = value;
					OnPropertyChanged(PropertyRange);
					CoerceValue();
				}
			}
		}

		public NumericOutOfRangeMode OutOfRangeMode
		{
			get { return outOfRangeMode; }
			set
			{
				if (!Enum.IsDefined(typeof(NumericOutOfRangeMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericOutOfRangeMode));
				}
				if (outOfRangeMode != value)
				{
					outOfRangeMode = value;
					OnPropertyChanged(PropertyOutOfRangeMode);
				}
			}
		}

		public NumericCoercionMode CoercionMode
		{
			get { return coercionMode; }
			set
			{
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				if (!value.Equals(coercionMode))
				{
					coercionMode = value;
					OnPropertyChanged(PropertyCoercionMode);
					CoerceValue();
				}
			}
		}

		/// <summary>The interval values are coerced to by the ToInterval mode; it must be positive.</summary>
		public double CoercionInterval
		{
			get { return coercionInterval; }
			set
			{
				if (double.IsNaN(value) || double.IsInfinity(value) || value <= 0.0)
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				if (coercionInterval != value)
				{
					coercionInterval = value;
					OnPropertyChanged(PropertyCoercionInterval);
					CoerceValue();
				}
			}
		}

		/// <summary>The value the intervals of the ToInterval mode count from.</summary>
		public double CoercionIntervalBase
		{
			get { return coercionIntervalBase; }
			set
			{
				if (double.IsNaN(value) || double.IsInfinity(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}
				if (coercionIntervalBase != value)
				{
					coercionIntervalBase = value;
					OnPropertyChanged(PropertyCoercionIntervalBase);
					CoerceValue();
				}
			}
		}

		/// <summary>Holds coercion back while the owner is initialized, so properties can be set in any order.</summary>
		public void BeginInit()
		{
			isInitializing = true;
		}

		/// <summary>Ends the initialization and coerces the value to the rules set meanwhile.</summary>
		public void EndInit()
		{
			isInitializing = false;
			CoerceValue();
		}

		/// <summary>Sets the value for the given cause.</summary>
		public void SetValue(double newValue, Action action)
		{
			SetValue(newValue, action, false);
		}

		/// <summary>Sets the value that a bound data source gives.</summary>
		public void SetValueFromSource(double newValue, Action action)
		{
			SetValue(newValue, action, true);
		}

		/// <summary>The next value after the current one that the coercion mode allows, kept in the range.</summary>
		public double GetNextValue()
		{
			return range.CoerceToRange(coercionMode.GetNextValue(owner, new NumericCoercionModeArgs(value)));
		}

		/// <summary>The value before the current one that the coercion mode allows, kept in the range.</summary>
		public double GetPreviousValue()
		{
			return range.CoerceToRange(coercionMode.GetPreviousValue(owner, new NumericCoercionModeArgs(value)));
		}

		public bool MoveNext()
		{
			return Move(GetNextValue(), Action.Programmatic, false);
		}

		public bool MovePrevious()
		{
			return Move(GetPreviousValue(), Action.Programmatic, false);
		}

		public bool MoveNextFromSource(Action action)
		{
			return Move(GetNextValue(), action, true);
		}

		public bool MovePreviousFromSource(Action action)
		{
			return Move(GetPreviousValue(), action, true);
		}

		/// <summary>Brings the current value in line with the range and the coercion mode.</summary>
		public void CoerceValue()
		{
			if (!isInitializing)
			{
				ChangeValue(Coerce(range.CoerceToRange(value)), Action.Programmatic, false);
			}
		}

		/// <summary>Copies the rules and the value to another control's value rules.</summary>
		public void Clone(NumericControl clone)
		{
			if (clone == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("clone");
			}
			clone.range = range;
			clone.outOfRangeMode = outOfRangeMode;
			clone.coercionMode = coercionMode;
			clone.coercionInterval = coercionInterval;
			clone.coercionIntervalBase = coercionIntervalBase;
			clone.value = value;
		}

		private bool Move(double newValue, Action action, bool externalSource)
		{
			double old = value;
			ChangeValue(newValue, action, externalSource);
			return value != old;
		}

		private void SetValue(double newValue, Action action, bool externalSource)
		{
			if (double.IsNaN(newValue))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRange("value");
			}
			if (!isInitializing)
			{
				if (!range.Contains(newValue))
				{
					if (outOfRangeMode == NumericOutOfRangeMode.ThrowException)
					{
						throw ExceptionBuilderBase.ArgumentOutOfRange("value");
					}
					newValue = range.CoerceToRange(newValue);
				}
				newValue = Coerce(newValue);
			}
			ChangeValue(newValue, action, externalSource);
		}

		/// <summary>The value as the coercion mode allows it, kept in the range.</summary>
		private double Coerce(double newValue)
		{
			return range.CoerceToRange(coercionMode.CoerceValue(owner, new NumericCoercionModeArgs(newValue)));
		}

		private void ChangeValue(double newValue, Action action, bool externalSource)
		{
			if (newValue == value)
			{
				return;
			}
			BeforeChangeNumericControlValueEventArgs before = new BeforeChangeNumericControlValueEventArgs(value, newValue, action, false, externalSource);
			BeforeChangeNumericControlValueEventHandler beforeHandler = BeforeChangeValue;
			if (beforeHandler != null)
			{
				beforeHandler(this, before);
				if (before.Cancel)
				{
					return;
				}
			}
			double old = value;
			value = newValue;
			OnPropertyChanged(PropertyValue);
			AfterChangeNumericControlValueEventHandler afterHandler = AfterChangeValue;
			if (afterHandler != null)
			{
				afterHandler(this, new AfterChangeNumericControlValueEventArgs(old, newValue, action, externalSource));
			}
		}

		private void OnPropertyChanged(PropertyKey key)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(key));
			}
		}
	}
}
