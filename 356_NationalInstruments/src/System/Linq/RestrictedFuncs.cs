/*
 * Declares a minimal internal Enumerable.Empty and two generic Func delegates with zero or one
 * argument.
 */
namespace System.Linq
{
    using System;
    using System.Collections.Generic;

    internal static class Enumerable
    {
        public static IEnumerable<T> Empty<T>()
        {
            // Each call allocates a new zero-length array, so returned sequences are never shared.
            return new T[0];
        }
    }
}
namespace NationalInstruments.Restricted
{
    using System;

    public delegate TResult Func<T, TResult>(T arg);

    public delegate TResult Func<TResult>();

}
