using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Contains extensions methods for the Value constraint info system
    /// </summary>
    public static class TerminalConstraintsExtensions
    {
        /// <summary>
        /// Sets the constraint on a terminal to the same constraint as on another one
        /// If no constraint is available on terminalProvidingValue, does nothing and returns false
        /// Otherwise returns true
        /// </summary>
        public static bool TryPropagateValue(this ITerminalConstraintCoordinator coordinator, Terminal terminalProvidingValue, Terminal terminalReceivingValue)
        {
            IValueConstraint valueOnTerminal;
            // A missing constraint leaves the receiving terminal unchanged, so any constraint it
            // already has stays in place.
            if (!coordinator.TryGetValueOnTerminal(terminalProvidingValue, out valueOnTerminal))
            {
                return false;
            }

            coordinator.SetConstraintOnTerminal(terminalReceivingValue, valueOnTerminal);
            return true;
        }

        /// <summary>
        /// Tries to get a value (i.e. an IValueConstraint) on a terminal from a provider. Returns false with no output if anything goes wrong.
        /// </summary>
        public static bool TryGetValueOnTerminal(this ITerminalConstraintProvider provider, Terminal terminal, out IValueConstraint valueConstraint)
        {
            valueConstraint = null;
            // A null terminal gives false rather than throwing, so callers may pass unconnected
            // endpoints.
            if (terminal == null)
            {
                return false;
            }
            IConstraint constraint;
            if (provider.TryGetConstraintOnTerminal(terminal, out constraint))
            {
                // A constraint of another kind, such as an array size, is reported as no value.
                valueConstraint = constraint as IValueConstraint;
                return (valueConstraint != null);
            }
            return false;
        }

        /// <summary>
        /// Tries to get an array size constraint (a.k.a. an IArraySizeConstraint) on a terminal.
        /// </summary>
        public static bool TryGetArraySizeOnTerminal(this ITerminalConstraintProvider provider, Terminal terminal, out IArraySizeConstraint sizeConstraint)
        {
            sizeConstraint = null;

            if (terminal == null)
            {
                return false;
            }

            // A fixed-size array type already states its sizes, so the type is used before any
            // stored constraint is consulted.
            if (terminal.DataType.IsFixedSizeArray())
            {
                sizeConstraint = new ArraySizeConstraint(terminal.DataType.GetRankSizes(), terminal.DataType);
                return true;
            }

            IConstraint constraint;
            if (provider.TryGetConstraintOnTerminal(terminal, out constraint))
            {
                sizeConstraint = constraint as IArraySizeConstraint;
                return (sizeConstraint != null);
            }
            return false;
        }

        /// <summary>
        /// Returns a size constraint given a terminal
        /// Throws when there is no size, but doesn't check whether the returned size constraint is of a valid type
        /// </summary>
        public static IArraySizeConstraint GetArraySizeOnTerminal(this ITerminalConstraintProvider provider, Terminal terminal)
        {
            IArraySizeConstraint sizeConstraint;
            if (provider.TryGetArraySizeOnTerminal(terminal, out sizeConstraint))
            {
                return sizeConstraint;
            }
            else
            {
                // Reached for a null terminal too, since the Try method returns false for it.
                throw new InvalidStateException("There is no size constraint on the requested terminal");
            }
        }

        /// <summary>
        /// Does a provider have a value constraint (i.e. a IContraint of type IValueConstraint on the requested terminal)
        /// Returns false when the constraint isn't of valid IValueConstraint type
        /// </summary>
        public static bool HasValueForTerminal(this ITerminalConstraintProvider provider, Terminal terminal)
        {
            IValueConstraint temp;
            return provider.TryGetValueOnTerminal(terminal, out temp);
        }

        /// <summary>
        /// Sets an array size constraint on a terminal
        /// </summary>
        public static void SetArraySizeOnTerminal(this ITerminalConstraintCoordinator coordinator, Terminal terminal, IEnumerable<long> sizes)
        {
            coordinator.SetConstraintOnTerminal(terminal, new ArraySizeConstraint(sizes, terminal.DataType));
        }

        /// <summary>
        /// Tries to get a constant constraint
        /// Variants of value constraint such as ValueEqualsConstraint will also return true
        /// </summary>
        public static bool TryGetConstantOnTerminal(this ITerminalConstraintProvider provider, Terminal terminal, out IValueConstraint result)
        {
            result = null;
            IValueConstraint valueOnTerminal;
            if (!provider.TryGetValueOnTerminal(terminal, out valueOnTerminal))
            {
                return false;
            }

            // A known value that is neither a Number nor a bool is returned unchanged, so any
            // known value counts as a constant.
            result = valueOnTerminal.TryGetValueAsConstant();

            return (result != null);
        }

        /// <summary>
        /// Tries to get a constant value from a terminal. If there is none, returns false.
        /// </summary>
        public static bool TryGetConstantValueOnTerminal<T>(this ITerminalConstraintProvider provider, Terminal terminal, out T result)
        {
            result = default(T);
            IValueConstraint constantOnTerminal;
            if (!provider.TryGetConstantOnTerminal(terminal, out constantOnTerminal))
            {
                return false;
            }
            object wrappedResult = constantOnTerminal.Value;
            // A value of another type yields false with result left at default(T), not a
            // conversion.
            if (!(wrappedResult is T))
            {
                return false;
            }
            result = (T)wrappedResult;

            return true;
        }

        /// <summary>
        /// Tries to get a number range on from a terminal
        /// </summary>
        public static bool TryGetRangeOnTerminal(this ITerminalConstraintProvider provider, Terminal terminal, out NumberRangeConstraint result)
        {
            result = null;
            IValueConstraint valueOnTerminal;
            if (!provider.TryGetValueOnTerminal(terminal, out valueOnTerminal))
            {
                return false;
            }

            result = valueOnTerminal.TryGetValueAsRange();

            return (result != null);
        }

        /// <summary>
        /// Returns the value as a constant if possible, otherwise returns null.
        /// </summary>
        public static IValueConstraint TryGetValueAsConstant(this IValueConstraint value)
        {
            // An unknown value cannot be a constant, so null is returned even when a constraint
            // exists.
            if (value == null || !value.ValueIsKnown)
            {
                return null;
            }

            if (value.Value is NationalInstruments.DataValues.Number)
            {
                // Rewraps a known Number or bool as an exact-equality constraint, e.g. a range
                // whose known value is 5 becomes "equals 5".
                return new ValueEqualsConstraint<NationalInstruments.DataValues.Number>(value.Value as NationalInstruments.DataValues.Number);
            }

            if (value.Value is bool)
            {
                return new ValueEqualsConstraint<bool>((bool)value.Value);
            }

            return value;
        }

        /// <summary>
        /// Converts the value to a constant if possible
        /// </summary>
        public static bool TryGetValueAsConstant(this IValueConstraint value, out IValueConstraint constraintValue)
        {
            // Calls the null-safe overload, so a null value gives false rather than throwing.
            constraintValue = value.TryGetValueAsConstant();
            return constraintValue != null;
        }

        /// <summary>
        /// Returns the value as a number range if possible, otherwise returns null.
        /// </summary>
        public static NumberRangeConstraint TryGetValueAsRange(this IValueConstraint value)
        {
            // A single Number is turned into a degenerate range whose three bounds are all that
            // number.
            if (value is ValueEqualsConstraint
                && ((ConstantConstraint)(value as ValueEqualsConstraint)).Value is NationalInstruments.DataValues.Number)
            {
                NationalInstruments.DataValues.Number numberValue = ((ConstantConstraint)(value as ValueEqualsConstraint)).Value as NationalInstruments.DataValues.Number;
                // For a value of 3 this gives a range built from (3, 3, 3).
                return NumberRangeConstraint.Create(numberValue, numberValue, numberValue);
            }

            // Other value constraints, such as an equality on a bool, give null.
            if (value is NumberRangeConstraint)
            {
                return value as NumberRangeConstraint;
            }

            return null;
        }

        /// <summary>
        /// Converts the value to a NumberRange if possible
        /// </summary>
        public static bool TryGetValueAsRange(this IValueConstraint value, out NumberRangeConstraint range)
        {
            range = value.TryGetValueAsRange();
            return range != null;
        }
    }
}
