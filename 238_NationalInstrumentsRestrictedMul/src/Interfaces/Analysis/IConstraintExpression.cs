using System.Collections.Generic;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    /// <summary>
    /// Interface that stores a summation of value, units pairs to create a constraint.
    /// </summary>
    /// <remarks>
    /// This will allows user to specify a constraints using simple addition like:
    ///
    /// new StaticIoConstraintValueUnit(20, StaticIoConstraintUnits.PortPerClockCycle) +
    /// new StaticIoConstraintValueUnit(2, StaticIoConstraintUnits.ElementPerClockCycle) +
    /// new StaticIoConstraintValueUnit(10, StaticIoConstraintUnits.FifoPortPerClockCycle)
    /// </remarks>
    public interface IConstraintExpression<TValue, TUnits>
    {
        /// <summary>
        /// Each entry is one term of the sum; the list is settable and mutable, so the expression
        /// can be replaced or edited in place.
        /// </summary>
        IList<IValueUnitPair<TValue, TUnits>> ConstraintExpression { get; set; }
    }
}
