/*
 * Places a call to the configured VISA routine and changes nothing else, passing the routine name
 * and terminal list straight to the base class and using the overload that has no post-resolve
 * callback.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Restricted.Visa.Conversion
{
    /// <summary>
    /// Direct method call with no additional changes.
    /// </summary>
    internal class DirectPrimitiveTransformer : BasePrimitiveTransformer
    {
        public DirectPrimitiveTransformer(string path, params string[] terminals)
            : base(path, terminals)
        { }

        /// <inheritdoc />
        public override Task TransformAsync(Primitive obj, BasicObjectConversionContext context)
        {
            return AddVIMethodCallToDiagramAsync(obj, context);
        }
    }
}
