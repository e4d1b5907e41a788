/*
 * Contract for converting a classic heap primitive: TransformAsync adds its replacement under a
 * conversion context, and ObjectDependencies yields the qualified names it relies on.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Visa.Conversion
{
    internal interface IPrimitiveTransformer
    {
        Task TransformAsync(Primitive obj, BasicObjectConversionContext context);
        IEnumerable<QualifiedName> ObjectDependencies(BasicObject obj);
    }
}
