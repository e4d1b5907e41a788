using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Provides utility conversion methods.
    /// </summary>
    public static class ConversionUtilities
    {
        /// <summary>
        /// Casts the input to a list using <see cref="Enumerable.ToList{TSource}" /> if necessary.
        /// </summary>
        /// <typeparam name="T">Type of the source</typeparam>
        /// <param name="input">Source</param>
        /// <returns>The list</returns>
        public static IList<T> CastToList<T>(this IEnumerable<T> input)
        {
            // An input that is already a list is returned as the same instance, so changes to the
            // result change the input. Null stays null.
            IList<T> result = input as IList<T>;
            if (result != null)
            {
                return result;
            }

            return input != null ? input.ToList<T>() : null;
        }
    }
}
