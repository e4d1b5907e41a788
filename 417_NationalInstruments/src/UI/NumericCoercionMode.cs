using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    #region NumericCoercionMode Class

    /// <summary>
    /// The Abstract Class for all <see langword="enum"/> -like objects corresponding
    /// to coercion algorithms.
    /// 
    /// Only the following three methods should be overridden by a subclass:
    /// GetPreviousValue
    /// GetNextValue
    /// CoerceValue
    /// 
    /// Instances are held in static readonly variables.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(NationalInstruments.UI.Converters.NumericCoercionModeConverter))]
    public abstract class NumericCoercionMode : EnumObject
    {
        /// <summary>
        /// This method is used to give the coerced <see cref="INumericControl"/> a
        /// chance to decide what value to return as the next lower value.
        /// </summary>
        /// <param name="context">The control that will get the new value.</param>
        /// <param name="args">Custom parameters for this graphic.</param>
        /// <returns>
        /// The next lower value.
        /// </returns>
        public abstract double GetPreviousValue(INumericControl context, NumericCoercionModeArgs args);

        /// <summary>
        /// This method is used to give the coerced <see cref="INumericControl"/> a
        /// chance to decide what value to return as the next higher value.
        /// </summary>
        /// <param name="context">The control that will get the new value.</param>
        /// <param name="args">Custom parameters for this graphic.</param>
        /// <returns>
        /// The next higher value.
        /// </returns>
        public abstract double GetNextValue(INumericControl context, NumericCoercionModeArgs args);

        /// <summary>
        /// This method is used to give the coerced <see cref="INumericControl"/> a
        /// chance to coerce the value of the control.
        /// </summary>
        /// <param name="context">The control that will get the new value.</param>
        /// <param name="args">Custom parameters for this graphic.</param>
        /// <returns>
        /// A double value that represents the new value of the control.
        /// </returns>
        public abstract double CoerceValue(INumericControl context, NumericCoercionModeArgs args);

        /// <summary>
        /// The constructor is protected to keep clients from
        /// creating additional instances of the subclass.
        /// </summary>
        protected NumericCoercionMode()
        {
        }

        /// <summary>
        /// Returns the UnderlyingType for use in converter.
        /// </summary>
        public sealed override System.Type UnderlyingType
        {
            get
            {
                return typeof(NumericCoercionMode);
            }
        }

        /// <summary>
        /// Throws an appropriate argument exception if context or args are null.
        /// </summary>
        static internal void ValidateArgs(INumericControl context, NumericCoercionModeArgs args)
        {
            if (context == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("context");
            }
            if (args == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("args");
            }
        }

        #region Properties

        /// <summary>
        /// Leaves the value unchanged when coercing.  Spinning adds or subtracts
        /// the coercion interval.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Cyclomatic complexity is removed by visitor pattern.")]
        public static NumericCoercionMode None
        {
            get { return NoneCoercionMode; }
        }
        /// <summary>
        /// Rounds the value to the nearest interval and then adds the interval to the
        /// value if the value hasn't changed.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Cyclomatic complexity is now removed by implementing a visitor pattern.")]
        public static NumericCoercionMode ToInterval
        {
            get { return ToIntervalCoercionMode; }
        }
        /// <summary>
        /// Coerces the value so that it is consistent with the list of division
        /// values given to the, for this coercion mode, required service,
        /// <see cref="IDivisionDataProvider"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Cyclomatic complexity is now removed by implementing a visitor pattern.")]
        public static NumericCoercionMode ToDivisions
        {
            get { return ToDivisionsCoercionMode; }
        }

        #endregion

        #region Private Data

        private static readonly NumericCoercionMode NoneCoercionMode = new NoneImpl();
        private static readonly NumericCoercionMode ToIntervalCoercionMode = new ToIntervalImpl();
        private static readonly NumericCoercionMode ToDivisionsCoercionMode = new ToDivisionsImpl();

        #endregion  

        #region NoneImpl

        /// <summary>
        /// The simplest type of NumericCoercionMode.  With this, the coercion
        /// algorithm just leaves the value alone -- meaning there is, in effect,
        /// no coercion.  Spinning adds or subtracts the coercion interval.
        /// </summary>
        private class NoneImpl : NumericCoercionMode
        {
            #region Properties

            /// <summary>
            /// The name of this instance of NumericCoercionMode.
            /// </summary>
            public override string Name
            {
                get { return "None"; }
            }

            #endregion

            #region Methods

            /// <summary>
            /// This method lowers the value by the coercion interval of the control.
            /// </summary>
            /// <param name="context">The control that will get the new value.</param>
            /// <param name="args">The value to start from.</param>
            /// <returns>The next lower value based on the given value and the coercion interval.</returns>
            public override double GetPreviousValue(INumericControl context, NumericCoercionModeArgs args)
            {
                ValidateArgs(context, args);
                double newValue = args.Value - context.CoercionInterval;
                return newValue;
            }

            /// <summary>
            /// This method increases the value by the coercion interval of the control.
            /// </summary>
            /// <param name="context">The control that will get the new value.</param>
            /// <param name="args">The value to start from.</param>
            /// <returns>The next higher value based on the given value and the coercion interval.</returns>
            public override double GetNextValue(INumericControl context, NumericCoercionModeArgs args)
            {
                ValidateArgs(context, args);
                double newValue = args.Value + context.CoercionInterval;
                return newValue;
            }

            /// <summary>
            /// This method returns the value unchanged.
            /// </summary>
            /// <param name="context">The control that will get the new value.</param>
            /// <param name="args">The value to coerce.</param>
            /// <returns>The unchanged value.</returns>
            public override double CoerceValue(INumericControl context, NumericCoercionModeArgs args)
            {
                ValidateArgs(context, args);
                return args.Value;
            }

            #endregion
        }
        #endregion

        #region ToIntervalImpl

        /// <summary>
        /// This subclass of NumericCoercionMode gives the
        /// coercion implementation of interval.
        /// 
        /// Spin Algorithm Summary:
        /// The algorithms return the value plus the increment after rounding
        /// the current value to the nearest increment.
        /// </summary>
        private class ToIntervalImpl : NumericCoercionMode
        {
            #region Properties

            /// <summary>
            /// The name of this instance of NumericCoercionMode.
            /// </summary>
            public override string Name
            {
                get { return "ToInterval"; }
            }

            #endregion

            #region Methods - Spinning

            /// <summary>
            ///  The next lower value is computed rounding down to the nearest
            ///  increment and then subtracting the increment if the value does
            ///  not change.
            /// </summary>
            /// <param name="context">The control that will get the new value.</param>
            /// <param name="args">The value to start from.</param>
            /// <returns>The next lower value.</returns>
            public override double GetPreviousValue(INumericControl context, NumericCoercionModeArgs args)
            {
                ValidateArgs(context, args);
                if (MathInternal.IsSpecialValue(args.Value))
                {
                    return args.Value;
                }
                double baseValue = context.CoercionIntervalBase;
                double increment = context.CoercionInterval;
                double newValue;
                // C# % keeps the sign of the dividend, so mod has the sign of (Value - base) and a
                // magnitude below |increment|. With base 0 and increment 5, 7 gives 2 and -7 gives
                // -2. A zero increment makes mod NaN, which passes the mod != 0 test and reaches
                // the increment == 0 branch below.
                double mod = (args.Value - baseValue) % increment;
                if (mod != 0)
                {
                    // Figure out the direction to round the mod to get to the nearest increment.
                    if (mod > 0)
                    {
                        // Each sign pair of mod and increment needs its own formula because (Value
                        // - mod) is the grid point on the base side of Value, which can be above
                        // or below Value. With base 0 and increment 5, 7 gives 7 - 2 = 5.
                        if (increment > 0)
                        {
                            // Round that value amount down.
                            newValue = args.Value - mod;
                        }
                        else if (increment < 0)
                        {
                            // Round mod down by the amount of the neg. increment.
                            newValue = args.Value - mod - increment;
                        }
                        else
                        {
                            // This is reached only when increment is 0. The value is left as is,
                            // because there is no grid to step to.
                            newValue = args.Value;
                        }

                    }
                    else // Mod is negative.
                    {
                        // A negative mod means Value - mod is the grid point above Value, so one
                        // increment is subtracted to get below it. With base 0 and increment 5, -7
                        // gives -7 + 2 - 5 = -10.
                        if (increment > 0)
                        {
                            // Round mod down by subtracting the neg. mod and then increment.
                            newValue = args.Value - mod - increment;
                        }
                        else if (increment < 0)
                        {
                            // Round negative mod down by adding.
                            newValue = args.Value - mod;
                        }
                        else
                        {
                            newValue = args.Value;
                        }
                    }
                }
                else // Perfect hit.  The above logic wouldn't return a lower value.
                {
                    // On a grid point, snapping would return Value itself, so a full increment is
                    // subtracted. With base 0 and increment 5, 10 gives 5.
                    newValue = args.Value - increment;
                }

                // Go ahead and do a little checking.
                if (context.Range.Contains(newValue))
                {
                    // Round to the appropriate number of decimal places.
                    newValue = Round(newValue, baseValue, increment);

                    // If we've still got the same value, just subtract the increment.
                    if (newValue == args.Value && increment != 0)
                    {
                        newValue = args.Value - increment;
                    }
                }
                return newValue;
            }

            /// <summary>
            ///  The next higher value is computed rounding up to the nearest
            ///  increment and then adding the increment if the value does
            ///  not change.
            /// </summary>
            /// <param name="context">The control that will get the new value.</param>
            /// <param name="args">The value to start from.</param>
            /// <returns>The next higher value.</returns>
            public override double GetNextValue(INumericControl context, NumericCoercionModeArgs args)
            {
                ValidateArgs(context, args);
                if (MathInternal.IsSpecialValue(args.Value))
                {
                    return args.Value;
                }
                double baseValue = context.CoercionIntervalBase;
                double increment = context.CoercionInterval;
                double newValue;
                // This is the same signed remainder as in GetPreviousValue. The branches below
                // mirror it, giving the grid point above Value instead of below.
                double mod = (args.Value - baseValue) % increment;
                if (mod != 0)
                {
                    // Figure out the direction to round the mod to get to the nearest increment.
                    if (mod > 0)
                    {
                        if (increment > 0)
                        {
                            // Round mod up by adding amount to get to the NEXT increment.
                            newValue = args.Value - mod + increment;
                        }
                        else if (increment < 0)
                        {
                            // Round mod up to get to the NEXT (pos) mod -- which is nearer zero.
                            newValue = args.Value - mod;
                        }
                        else
                        {
                            newValue = args.Value;
                        }

                    }
                    else // Mod is negative.
                    {
                        if (increment > 0)
                        {
                            // Round mod up to get to the NEXT (neg) mod -- which is nearer zero.
                            newValue = args.Value - mod;
                        }
                        else if (increment < 0)
                        {
                            // Round mod down zero (decrement by mod)
                            // and then add increment to get to next value.
                            newValue = args.Value - mod + increment;
                        }
                        else
                        {
                            newValue = args.Value;
                        }
                    }
                }
                else // Perfect hit.  The above logic wouldn't return a higher value.
                {
                    // On a grid point, one increment is added so that the step always moves. With
                    // base 0 and increment 5, 10 gives 15.
                    newValue = args.Value + increment;
                }

                // Go ahead and do a little checking.
                if (context.Range.Contains(newValue))
                {
                    // Round to the appropriate number of decimal places.
                    newValue = Round(newValue, baseValue, increment);

                    // If we've still got the same value, just add the increment.
                    if (newValue == args.Value && increment != 0)
                    {
                        newValue = args.Value + increment;
                    }
                }
                return newValue;
            }

            #endregion

            #region Methods - Coercion

            /// <summary>
            /// Compares the rounded up and rounded down values and returns the one
            /// that is closest to the old value without exceeding the range of
            /// the control.
            /// </summary>
            /// <param name="context">The control that will get the new value.</param>
            /// <param name="args">The value to coerce.</param>
            /// <returns>The coerced value.</returns>
            public override double CoerceValue(INumericControl context, NumericCoercionModeArgs args)
            {
                ValidateArgs(context, args);
                // Values flagged by MathInternal.IsSpecialValue are returned before any % or
                // rounding arithmetic is done on them.
                if (MathInternal.IsSpecialValue(args.Value))
                {
                    return args.Value;
                }

                double baseValue = context.CoercionIntervalBase;
                double increment = context.CoercionInterval;
                double newValue;
                double mod = (args.Value - baseValue) % increment;
                if (mod != 0)
                {
                    // start is the grid point on the base side of Value, because subtracting the
                    // signed mod moves toward the base.
                    double start = args.Value - mod;
                    double roundDown, roundUp;
                    // roundDown and roundUp here mean "nearer" and "farther", not "lower" and
                    // "higher". If |mod| is at least half an increment, start is the farther
                    // point. With base 0 and increment 5, 8 gives mod 3, so roundUp = 5 and
                    // roundDown = 10. An exact half, such as 7.5, picks the point away from the
                    // base.
                    if (Math.Abs(mod) >= Math.Abs(increment / 2))
                    {
                        roundUp = start;
                        // The second candidate is one |increment| farther from the base than
                        // start.
                        roundDown = addIncrements(mod, increment, roundUp);
                    }
                    else
                    {
                        roundDown = start;
                        roundUp = addIncrements(mod, increment, roundDown);
                    }

                    // Both candidates are snapped again, so that drift from the subtraction above
                    // does not survive into the range checks.
                    roundDown = Round(roundDown, baseValue, increment);
                    roundUp = Round(roundUp, baseValue, increment);
                    // Check roundDown first.
                    if (context.Range.Contains(roundDown))
                    {
                        newValue = roundDown;
                    }
                    else if (context.Range.Contains(roundUp))
                    {
                        newValue = roundUp;
                    }
                    else
                    {
                        newValue = roundDown;   // Will get constricted anyway.
                    }
                }
                else
                {
                    // We've already been rounded appropriately.  Just use it.
                    newValue = args.Value;
                }
                return newValue;
            }

            #endregion

            #region Private Helpers

            /// <summary>
            /// Moves value by one |increment|, away from the base when mod is positive and toward
            /// lower values when mod is negative. The absolute value makes the direction follow mod
            /// even when the increment is negative.
            /// </summary>
            static private double addIncrements(double mod, double increment, double value)
            {
                double newValue;
                if (mod > 0)
                {
                    newValue = value + Math.Abs(increment);
                }
                else
                {
                    newValue = value - Math.Abs(increment);
                }
                return newValue;
            }

            // Rounds the value to the nearest grid point.
            static private double Round(double value, double gridOffset, double gridSpacing)
            {
                // The remainder is taken only to test whether value is on the grid. The grid point
                // itself comes from the rounded count below.
                double mod = (value - gridOffset) % gridSpacing;

                // If value doesn't fall on the grid, we need to shift
                // it by an appropriate amount.
                if (mod != 0)
                {
                    double temp = value - gridOffset;
                    // count is the number of grid steps from gridOffset to the nearest grid point.
                    // With offset 0 and spacing 0.25, 0.74 gives a count of round(2.96) = 3.
                    double count = MathInternal.Round(temp / gridSpacing);
                    int scalingCount = 0;
                    // Scales the spacing by powers of ten until MathInternal.Round leaves it
                    // unchanged, such as 0.25 to 25 after two passes. The product is then formed
                    // with a whole-number spacing and divided once.
                    while (MathInternal.Round(gridSpacing) != gridSpacing)
                    {
                        gridSpacing *= 10;
                        scalingCount++;
                    }
                    // Continuing the example, 3 * 25 / 10^2 + 0 = 0.75.
                    value = count * gridSpacing / Math.Pow(10, scalingCount) + gridOffset;
                }

                // If the value already falls on on the grid, we
                // don't need to do anything.
                return value;
            }

            #endregion
        }
        #endregion

        #region ToDivisionsImpl

        /// <summary>
        /// This subclass of NumericCoercionMode gives the
        /// coercion implementation of Divisions.
        /// 
        /// Spin Algorithm Summary:
        /// The algorithms return the next lower/higher value as a value in
        /// the division data.
        /// </summary>
        private class ToDivisionsImpl : NumericCoercionMode
        {
            #region Properties

            /// <summary>
            /// The name of this instance of NumericCoercionMode.
            /// </summary>
            public override string Name
            {
                get { return "ToDivisions"; }
            }

            #endregion

            #region Methods - Spinning

            /// <summary>
            /// The next lower value is the greatest division value that is less than
            /// the current value.  This may change as the division values change.
            /// </summary>
            /// <param name="context">The control that will get the new value.</param>
            /// <param name="args">The value to start from.</param>
            /// <returns>The next lower division value.</returns>
            public override double GetPreviousValue(INumericControl context, NumericCoercionModeArgs args)
            {
                // All three ToDivisions methods assume GetDivisionData returns values sorted
                // ascending, because Array.BinarySearch and the index arithmetic below depend on
                // that order.
                ValidateArgs(context, args);
                double newValue = double.NaN;
                IDivisionDataProvider divisionDataProvider = context.GetService(
                    typeof(IDivisionDataProvider)) as IDivisionDataProvider;
                // This mode needs an IDivisionDataProvider from the control. Without one, every
                // call throws rather than falling back to another mode.
                if (divisionDataProvider == null)
                {
                    throw Internal.ExceptionBuilder.ToDivisionsCoercionModeNotSupported();
                }

                double[] divisionData = divisionDataProvider.GetDivisionData();
                // With no divisions there is nothing to snap to, so the value is returned as is.
                if (divisionData.Length > 0)
                {
                    // Returns the (non-negative) index of the new value if successful.
                    int index = Array.BinarySearch(divisionData, args.Value);
                    // A negative result is the complement of the index of the first element larger
                    // than Value. With {0, 5, 10}, 7 gives ~2, so the previous value is 5. An
                    // exact hit on 5 gives index 1, so the previous value is 0.
                    if (index < 0)
                    {
                        // Exact value not found so use bitwise complement to find nearest
                        // larger value.  One less than that index is the previous lower value.
                        index = ~index;
                    }

                    // Below or at the first division, the first division is returned even though
                    // it is not lower than Value. Double comparison orders NaN before all numbers,
                    // so NaN also maps here.
                    if (index == 0
                        // A NaN value goes to the first division.
                        || double.IsNaN(args.Value))
                    {
                        newValue = divisionData[0];
                    }
                    else  // Take the division before the one we're on.
                    {
                        newValue = divisionData[index - 1];
                    }
                }
                else
                {
                    newValue = args.Value;
                }
                return newValue;
            }

            /// <summary>
            /// The next higher value is the least division value that is greater than
            /// the current value.  This may change as the division values change.
            /// </summary>
            /// <param name="context">The control that will get the new value.</param>
            /// <param name="args">The value to start from.</param>
            /// <returns>The next higher division value.</returns>
            public override double GetNextValue(INumericControl context, NumericCoercionModeArgs args)
            {
                ValidateArgs(context, args);
                double newValue = double.NaN;
                IDivisionDataProvider divisionDataProvider = context.GetService(
                    typeof(IDivisionDataProvider)) as IDivisionDataProvider;
                if (divisionDataProvider == null)
                {
                    throw Internal.ExceptionBuilder.ToDivisionsCoercionModeNotSupported();
                }
                double[] divisionData = divisionDataProvider.GetDivisionData();
                if (divisionData.Length > 0)
                {
                    // Returns the (non-negative) index of the new value if successful.
                    int index = Array.BinarySearch(divisionData, args.Value);
                    // After the decrement, index names the last division at or below Value, and it
                    // is -1 when Value is below all divisions. With {0, 5, 10}, 7 gives 1, so the
                    // next value is 10, and -3 gives -1, so the next value is 0.
                    if (index < 0)
                    {
                        // Exact value not found so use bitwise complement to find nearest
                        // larger value, then step back to the nearest lower one.
                        index = ~index;
                        index--;
                    }

                    // At or past the last division, the last division is returned. This means a
                    // value above the maximum, such as 12 with {0, 5, 10}, moves down to 10.
                    if (index >= divisionData.Length - 1)
                    {
                        // Basically, Found == Max.
                        newValue = divisionData[divisionData.Length - 1];
                    }
                    else if (double.IsNaN(args.Value))
                    {
                        // A NaN value goes to the first division.
                        newValue = divisionData[0];
                    }
                    else  // Take the division after the one we're on.
                    {
                        newValue = divisionData[index + 1];
                    }
                }
                else
                {
                    newValue = args.Value;
                }
                return newValue;
            }

            #endregion

            #region Methods - Coercion

            /// <summary>
            /// Coerces the input value to the closest division value in the
            /// collection returned by IDivisionDataProvider.GetDivisionData.
            /// </summary>
            /// <param name="context">The control that will get the new value.</param>
            /// <param name="args">The value to coerce.</param>
            /// <returns>The closest division value.</returns>
            public override double CoerceValue(INumericControl context, NumericCoercionModeArgs args)
            {
                ValidateArgs(context, args);
                double newValue = double.NaN;
                IDivisionDataProvider divisionDataProvider =
                    context.GetService(typeof(IDivisionDataProvider)) as IDivisionDataProvider;
                if (divisionDataProvider == null)
                {
                    throw Internal.ExceptionBuilder.ToDivisionsCoercionModeNotSupported();
                }

                double[] divisionData = divisionDataProvider.GetDivisionData();
                if (divisionData.Length > 0)
                {
                    // Returns the (non-negative) index of the new value if successful.
                    int index = Array.BinarySearch(divisionData, args.Value);

                    // A value outside the divisions clamps to the nearest end. A value between two
                    // divisions goes to the nearer one.
                    if (index < 0)
                    {
                        // Exact value not found so use bitwise complement to find nearest
                        // larger value.
                        index = ~index;
                        if (index == 0)
                        {
                            newValue = divisionData[0];
                        }
                        else if (index >= divisionData.Length)
                        {
                            newValue = divisionData[divisionData.Length - 1];
                        }
                        else
                        {
                            // Pick the division that is nearest to the set value.
                            double upper = divisionData[index];
                            double lower = divisionData[index - 1];
                            double mid = (upper + lower) / 2;
                            // A tie at the exact midpoint goes to the upper division. With {0, 5,
                            // 10}, 7.5 gives 10 and 7 gives 5.
                            if (args.Value >= mid)
                            {
                                newValue = upper;
                            }
                            else
                            {
                                newValue = lower;
                            }
                        }
                    }
                    else if (double.IsNaN(args.Value))
                    {
                        // A NaN value goes to the first division.
                        newValue = divisionData[0];
                    }
                    else // Exact match
                    {
                        newValue = divisionData[index];
                    }
                }
                else
                {
                    newValue = args.Value;
                }
                return newValue;
            }

            #endregion
        }
        #endregion
    }
    #endregion

    #region NumericCoercionModeArgs

    /// <summary>
    /// A simple immutable struct-like class used to provide information to NumericCoercionModes
    /// through the coercion methods.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("\\{Value={Value}}")]
    public class NumericCoercionModeArgs
    {
        /// <summary>
        /// Constructs a small immutable struct-like object to provide extra information
        /// to the NumericCoercionMode for use in computing coercions.
        /// </summary>
        /// <param name="value">The value used during the coercion algorithm.</param>
        public NumericCoercionModeArgs(double value)
        {
            // The value is set only here and has no setter, so the args cannot change during a
            // coercion call.
            _value = value;
        }

        /// <summary>
        /// Gets the value used by the coercion algorithm.  Normally, this value is
        /// the current value in the numeric control.
        /// </summary>
        public double Value
        {
            get { return _value; }
        }
        private double _value;
    }

    #endregion
}
