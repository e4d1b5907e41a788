/*
 * Holds the shared machinery for transformers that replace a primitive with a call to one VISA
 * routine. The constructor fixes the routine's qualified name and terminal mapper, and
 * ObjectDependencies reports that single name. Subclasses call AddVIMethodCallToDiagramAsync from
 * TransformAsync to place the call, and can optionally adjust the resulting MethodCall afterwards.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Visa.Conversion
{
    /// <summary>
    /// Base class for primitive transformers that add a method call.
    /// </summary>
    internal abstract class BasePrimitiveTransformer : IPrimitiveTransformer
    {
        private readonly INodeTerminalMapper _terminalMapper;
        private readonly QualifiedName _target;

        /// <inheritdoc />
        public abstract Task TransformAsync(Primitive obj, BasicObjectConversionContext context);

        /// <summary>
        /// The name is a routine file name such as "Close (Alriren).gvi", qualified under NI and
        /// VISA.
        /// </summary>
        protected BasePrimitiveTransformer(string name, params string[] terminals)
        {
            // Every target sits under NI and VISA, so "Close (Alriren).gvi" becomes the qualified
            // name NI, VISA, Close (Alriren).gvi.
            _target = new QualifiedName("NI", "VISA", name);
            _terminalMapper = new PersistedNameTerminalMapper(terminals);
        }

        /// <inheritdoc />
        public IEnumerable<QualifiedName> ObjectDependencies(BasicObject obj)
        {
            // Yields exactly one name whatever obj is, since each transformer targets a single
            // routine.
            yield return _target;
        }

        protected Task AddVIMethodCallToDiagramAsync(Primitive obj, BasicObjectConversionContext context)
        {
            return AddVIMethodCallToDiagramAsync(obj, context, null);
        }

        protected async Task AddVIMethodCallToDiagramAsync(Primitive obj, BasicObjectConversionContext context, System.Action<MethodCall> invokeAfterResolve)
        {
            var methodCall = await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context, obj,
                _target, _terminalMapper);

            // The callback runs only when the helper produced a call; a null result skips it.
            if (methodCall != null && invokeAfterResolve != null)
            {
                invokeAfterResolve(methodCall);
            }
        }
    }
}
