/*
 * Holds how a resource name resolved together with the name or names it produced. The single-name
 * constructor wraps its name as a one-item sequence, so callers read ConvertedNames the same way
 * in both cases.
 */
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Converters
{
    public class ResourceNameConversionResult
    {
        public ResourceNameResolutionResult Result { get; }
        public IEnumerable<string> ConvertedNames { get; }

        public ResourceNameConversionResult(ResourceNameResolutionResult result, IEnumerable<string> convertedNames)
        {
            this.Result = result;
            this.ConvertedNames = convertedNames;
        }

        public ResourceNameConversionResult(ResourceNameResolutionResult result, string convertedName)
        {
            this.Result = result;
            this.ConvertedNames = convertedName.ToEnumerable();
        }
    }
}
