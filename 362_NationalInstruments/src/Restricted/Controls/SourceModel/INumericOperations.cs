/*
 * Declares the numeric operations a TValue must supply: a zero, both infinities, tests for
 * infinite and defined values, and an Int32 comparison of two values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace NationalInstruments.Restricted.Controls.SourceModel
{
    internal interface INumericOperations<TValue>
    {
        TValue Infinity { get; }
        TValue NegativeInfinity { get; }
        Boolean IsInfinite(TValue value);
        Boolean IsDefined(TValue value);
        Int32 Compare(TValue left, TValue right);
        TValue Zero
        {
            get;
        }
    }
}
