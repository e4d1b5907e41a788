using System;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    /// <summary>
    /// Interface that associates an IConstraintExpression with a value and units.
    /// </summary>
    /// <remarks>
    /// This can be used with a count or throughput of a physical resource (IO, LUTs, etc.)? at a
    /// a specific clock rate or multiple clock rates. This can be an actual hard constraint i.e.
    /// a physical resource with constant size or a data bound constraint based upon the size of a CLIP for example.
    /// </remarks>
    /// <typeparam name="TValue">Type of the underlying constraint value/amount</typeparam>
    /// <typeparam name="TUnits">Type of the units for the constraint.</typeparam>
    public interface IConstraint<TValue, TUnits> : IValueUnitPair<TValue, TUnits>
    {
        /// <summary>
        /// Expression is a settable sum of value-unit pairs, separate from the single Value and
        /// Units inherited from IValueUnitPair.
        /// </summary>
        IConstraintExpression<TValue, TUnits> Expression { get; set; }
    }
}
