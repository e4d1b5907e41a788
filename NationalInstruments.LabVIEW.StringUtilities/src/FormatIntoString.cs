using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.CoreRuntime;

// Written new (see the project file).
namespace NationalInstruments.LabVIEW.StringUtilities
{
    /// <summary>
    /// Runtime support of the compiled Format Into String node.
    /// </summary>
    public static class FormatIntoString
    {
        /// <summary>
        /// Checks that <paramref name="format"/> names each of the <paramref name="argumentCount"/> values and no
        /// other, before the compiled code hands both to String.Format.
        /// </summary>
        public static RuntimeErrorCode VerifyFormatStringCardinality(string format, int argumentCount)
        {
            List<object> segments;
            if (!CompositeFormat.TryParse(format ?? string.Empty, out segments))
            {
                return RuntimeErrorCode.FormatInvalidSpecifier;
            }
            var indices = segments.OfType<int>().Distinct().ToList();
            if (indices.Any(index => index >= argumentCount))
            {
                // A specifier with no value to format.
                return RuntimeErrorCode.FormatTooManySpecifiers;
            }
            if (indices.Count < argumentCount)
            {
                // A value that no specifier formats.
                return RuntimeErrorCode.FormatTooFewSpecifiers;
            }
            return RuntimeErrorCode.None;
        }
    }
}
