using NationalInstruments.Restricted.TextCode.SourceModel.Internal;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Common extensions for working with <see cref="IParseRequestDispatcher"/>.
    /// </summary>
    public static class ParseRequestDispatcherExtensions
    {
        /// <summary>
        /// Returns true if the <see cref="IParseRequestDispatcher"/> is the null case.
        /// </summary>
        /// <param name="dispatcher">The dispatcher to test.</param>
        /// <returns>True if the <see cref="IParseRequestDispatcher"/> is the null case.</returns>
        public static bool IsNullDispatcher(this IParseRequestDispatcher dispatcher)
        {
            // The null case is recognised by its concrete type, so a dispatcher that merely does
            // nothing is not counted as null.
            return dispatcher is NullParseRequestDispatcher;
        }
    }
}
