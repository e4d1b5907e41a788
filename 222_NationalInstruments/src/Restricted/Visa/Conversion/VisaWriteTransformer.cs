/*
 * Converts a classic VISA Write primitive into a single method call with no extra nodes, picking
 * the asynchronous or synchronous VISA target from the primitive's async I/O flag.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Visa.Conversion
{
    internal class VisaWriteTransformer : IPrimitiveTransformer
    {
        private readonly QualifiedName _asyncTarget;
        private readonly QualifiedName _syncTarget;

        private readonly INodeTerminalMapper _terminalMapper;

        public VisaWriteTransformer(string asyncPath, string syncPath, params string[] terminals)
        {
            _asyncTarget = new QualifiedName("NI", "VISA", asyncPath);
            _syncTarget = new QualifiedName("NI", "VISA", syncPath);

            _terminalMapper = new PersistedNameTerminalMapper(terminals);
        }

        /// <summary>
        /// An unset PrimAsyncIOMask flag selects the synchronous path; a set flag selects the
        /// asynchronous one.
        /// </summary>
        private QualifiedName Target(BasicObject obj)
        {
            if (!obj.GetFlag(BasicObjectFlag.PrimAsyncIOMask))
            {
                return _syncTarget;
            }

            return _asyncTarget;
        }

        public Task TransformAsync(Primitive obj, BasicObjectConversionContext context)
        {
            return ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context, obj, this.Target(obj), _terminalMapper);
        }

        /// <summary>
        /// Reports the same target that TransformAsync calls, so dependency resolution and
        /// conversion agree for a given flag value.
        /// </summary>
        public IEnumerable<QualifiedName> ObjectDependencies(BasicObject obj)
        {
            yield return Target(obj);
        }
    }
}
