/*
 * Holds the name strings "x" and "x+1" as constants on a sealed class that cannot be instantiated.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Primitives.Naming
{
    public sealed class Increment
    {
        public const string XPlusOne = "x+1";
        /// <summary>
        /// The input.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "X", Justification = "TODO")]
        public const string X = "x";

        /// <summary>
        /// Private, so no instance exists.
        /// </summary>
        private Increment()
        {
        }
    }
}
