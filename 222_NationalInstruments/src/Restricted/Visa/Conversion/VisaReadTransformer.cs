/*
 * Converts a classic VISA Read primitive into a method call on the diagram, choosing the
 * asynchronous or synchronous target from the primitive's async I/O flag. When the classic
 * return-count terminal carries a signal, it also adds a String Length node and feeds it the
 * call's read-buffer output. It then redirects the return-count signal to that node's output, so
 * the count comes from the length of the buffer read.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Visa.Conversion
{
    internal class VisaReadTransformer : IPrimitiveTransformer
    {
        /// <summary>
        /// Position of the return-count terminal in the classic primitive's terminal list; a signal
        /// here switches on the String Length path.
        /// </summary>
        private const int CGReturnCountTerminalIndex = 1;
        private const string NGReadBufferTerminalId = "R2";

        private readonly QualifiedName _asyncTarget;
        private readonly QualifiedName _syncTarget;

        private readonly INodeTerminalMapper _terminalMapper;

        public VisaReadTransformer(string asyncPath, string syncPath, params string[] terminals)
        {
            _asyncTarget = new QualifiedName("NI", "VISA", asyncPath);
            _syncTarget = new QualifiedName("NI", "VISA", syncPath);

            _terminalMapper = new PersistedNameTerminalMapper(terminals);
        }

        /// <summary>
        /// An unset PrimAsyncIOMask flag gives the synchronous path and a set flag the asynchronous
        /// one. ObjectDependencies makes the same choice, so the declared dependency matches the
        /// created call.
        /// </summary>
        private QualifiedName Target(BasicObject obj)
        {
            if (!obj.GetFlag(BasicObjectFlag.PrimAsyncIOMask))
            {
                return _syncTarget;
            }

            return _asyncTarget;
        }

        /// <summary>
        /// The node is placed at the primitive's bounds before the method call exists, so it is
        /// already on the diagram when the wiring step runs.
        /// </summary>
        private StringLength CreateStringLength(Primitive obj, BasicObjectConversionContext context)
        {
            var stringLength = context.VirtualInstrument.CreateNode<StringLength>();
            context.VirtualInstrument.AddNode(stringLength, obj.Bounds);
            return stringLength;
        }

        private void WireStringLengthNodeAfterTerminalResolved(Primitive obj, BasicObjectConversionContext context, StringLength stringLength, MethodCall methodCall)
        {
            // give time for signal to be resolved to terminal
            var stringLengthInputTerminal = stringLength.InputTerminals.First();
            var stringLengthOutputTerminal = stringLength.OutputTerminals.First();
            var readBufferTerminal = methodCall.Terminals.First(t => t.TerminalIdentifier == NGReadBufferTerminalId);

            // The wire is made inside a transaction run through TransactWhenPossible, while the
            // terminal mapping below is recorded at once.
            methodCall.TransactionManager.TransactWhenPossible("Wire read buffer to string length", TransactionPurpose.Convert,
                () => methodCall.OwningDiagram.WireWithin(readBufferTerminal, stringLengthInputTerminal));
            // Maps the classic return-count terminal to String Length's output, so the signal
            // attached there connects to the computed length.
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals[CGReturnCountTerminalIndex], stringLengthOutputTerminal);
        }

        public async Task TransformAsync(NationalInstruments.Conversion.Classic.Heap.Primitive obj, BasicObjectConversionContext context)
        {
            if (obj.Terminals[CGReturnCountTerminalIndex].OwnerSignal != null)
            {
                // add stringlength
                var stringLength = CreateStringLength(obj, context);

                // add the primitive as usual and wire the node after
                MethodCall methodCall = await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context, obj, this.Target(obj), _terminalMapper);
                // A null result means no method call was added; the wiring step is then skipped
                // and the String Length node stays unwired.
                if (methodCall != null)
                {
                    WireStringLengthNodeAfterTerminalResolved(obj, context, stringLength, methodCall);
                }
            }
            else
            {
                await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context, obj, this.Target(obj), _terminalMapper);
            }
        }

        public IEnumerable<QualifiedName> ObjectDependencies(BasicObject obj)
        {
            yield return Target(obj);
        }
    }
}
