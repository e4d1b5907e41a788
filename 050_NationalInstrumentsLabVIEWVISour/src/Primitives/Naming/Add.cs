/*
 * Holds the name strings "x", "y" and "x+y" as constants. The class is sealed and has only a
 * private constructor, so it is used only through these constants.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Primitives.Naming
{
    public sealed class Add
    {
        public const string XPlusY = "x+y";
        /// <summary>
        /// The input.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "X", Justification = "TODO")]
        public const string X = "x";
        /// <summary>
        /// The input value.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Y", Justification = "TODO")]
        public const string Y = "y";

        /// <summary>
        /// Private, so no instance can be created.
        /// </summary>
        private Add()
        {
        }
    }
}
