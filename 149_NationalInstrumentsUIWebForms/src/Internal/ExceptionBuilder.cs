/*
 * Builds the exception objects that the web controls report for invalid units, colors, plot
 * ownership, ranges and interaction modes. Each static method fixes its message text and hands it
 * to a helper inherited from ExceptionBuilderBase, then returns the resulting Exception. The
 * private constructor means the class is only used through its static members.
 */
using System;
using System.Security;
using System.Globalization;

using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WebForms.Internal
{
    /// <summary>
    /// Builder for exceptions that are scoped to the NationalInstruments.UI.WebForms namespace.
    /// </summary>
    internal sealed class ExceptionBuilder : ExceptionBuilderBase
    {
        /// <summary>
        /// A private constructor, so no instances can be created.
        /// </summary>
        private ExceptionBuilder()
        {
        }
        
        /// <summary>
        /// Passes the parameter name through so the ArgumentException records which argument was
        /// not in pixels.
        /// </summary>
        public static Exception UnitTypeMustBePixel(string paramName)
        {
            return Trace(new ArgumentException("The unit type is not in pixels.", paramName));
        }

        public static Exception TransparentBackColorNotSupported()
        {
            return NotSupported("The control does not support transparent background colors.");
        }

        public static Exception PlotOwnerMismatch()
        {
            return NotSupported("The plot belongs to a different graph.");
        }

        /// <summary>
        /// The name fills both placeholders. For "LogBase" the message reads "LogBase is less than
        /// or equal to zero, or LogBase is equal to 1.".
        /// </summary>
        public static Exception LogBaseOutOfRange(string argumentName)
        {
            return ArgumentOutOfRange(argumentName,
                string.Format(CultureInfo.InvariantCulture, "{0} is less than or equal to zero, or {0} is equal to 1.", argumentName));
        }

        public static Exception RangeDoesNotSupportSpecialValues(string argumentName)
        {
            return InvalidArgument(argumentName, "The range cannot have a lower bound of -infinity or an upper bound of +infinity.");
        }

        /// <summary>
        /// Used when zero is also rejected. ArgumentOutOfRangeNegative below allows zero.
        /// </summary>
        public static Exception ArgumentOutOfRangeNegativeOrZero(string argumentName)
        {
            return ArgumentOutOfRange(argumentName, 
                string.Format(CultureInfo.InvariantCulture, "{0} must be greater than zero.", argumentName));
        }

        public static Exception ArgumentOutOfRangeNegative(string argumentName)
        {
            return ArgumentOutOfRange(argumentName,
                string.Format(CultureInfo.InvariantCulture, "{0} must be greater than or equal to zero.", argumentName));
        }

        /// <summary>
        /// Reports the one pair of interaction modes that cannot both be set on the same value.
        /// </summary>
        public static Exception InteractionModeCannotBeZoomAroundPointAndPlotAreaClick(string argumentName)
        {
            return InvalidArgument(argumentName, "Interaction mode cannot simultaneously support ZoomAroundPoint and PlotAreaClick.");
        }
    }
}
