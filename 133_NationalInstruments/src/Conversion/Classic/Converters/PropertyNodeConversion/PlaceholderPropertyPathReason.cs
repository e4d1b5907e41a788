/*
 * Lists why a property path may be a placeholder; None is the zero default.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Converters.PropertyNodeConversion
{
    internal enum PlaceholderPropertyPathReason
    {
        None,
        NotSupported,
        StrictReferenceOnly
    }
}
