/*
 * Builds a blocking read of an endpoint as a set of connected diagram nodes, and returns handles
 * to the terminals callers wire to. Create starts from a blocking loop and places the read method
 * call on the loop's inner diagram. The incoming refnum goes through a refnum-to-session primitive
 * on the outer diagram, and the resulting session feeds the call's first parameter. The loop's
 * occurrence, blocking, error and return terminals are threaded through the call. The timeout and
 * error terminals exposed to callers are the loop's own.
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI;
using NationalInstruments.VI.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Readendpoint blocking primitive wrapper
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "These Primitive Wrappers are a legacy construct leftover from LV"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Suppress violation for FxCop 2010 version only.")]
    internal class ReadEndpointBlockingPrimitiveWrapper
    {
        /// <summary>
        /// Input for the refnum. Create types it with the caller's refType, and it feeds the
        /// session conversion rather than the method call directly.
        /// </summary>
        public Terminal RefInTerminal { get; private set; }

        public Terminal ErrorInTerminal { get; private set; }

        public Terminal ErrorOutTerminal { get; private set; }

        /// <summary>
        /// Input tunnel into the loop, bound to the input side of the method call's parameter 1 and
        /// typed as Variant.
        /// </summary>
        public Terminal DataTypeTerminal { get; private set; }

        public Terminal DataOutTerminal { get; private set; }

        /// <summary>
        /// Same terminal object as the blocking loop's TimeoutTerm; it is not created separately
        /// here.
        /// </summary>
        public Terminal TimeoutTerminal { get; private set; }

        public Terminal TimedOutTerminal { get; private set; }

        /// <summary>
        /// Prevents a default instance of the <see cref="ReadEndpointBlockingPrimitiveWrapper"/> class from being created.
        /// </summary>
        private ReadEndpointBlockingPrimitiveWrapper()
        {
        }

        /// <summary>
        /// Creates the specified diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="refType">Type of the reference.</param>
        /// <returns>ReadEndpointBlockingPrimitiveWrapper</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This complexity is inherited from the pre-DFIR overhaul.")]
        public static ReadEndpointBlockingPrimitiveWrapper Create(Diagram diagram, ValriTor refType)
        {
            ReadEndpointBlockingPrimitiveWrapper wrapper = new ReadEndpointBlockingPrimitiveWrapper();
            //Get just the basic blocking node(Loop) functionality without wrappers to start from.
            BlockingNodeWrapper blockingNodeWrapper = BlockingNodeWrapper.Create(diagram);

            // The read call goes on this inner diagram, not the outer one, so that its terminals
            // can be wired to the loop's internal method-call terminals.
            Diagram diagramInLoop = blockingNodeWrapper.Loop.Diagram;

            //Create the method call to the input endpoint
            ValriTor typeOfObjectFromMethodCall;
            // The returned signature is read by position below. Each parameter maps to a terminal
            // pair: First is the input side and Second is the output side.
            MethodCall objectRead = DataCommsMethodCallHelper.ReadEndpointBlockingMethodCallForExecution(diagramInLoop, out typeOfObjectFromMethodCall);

            // Wrap the refnum with session
            var refnumToSessionPrimitive = RefnumToSessionPrimitive.Create(diagram);
            wrapper.RefInTerminal = refnumToSessionPrimitive.ReferenceInTerminal;
            // Only the refnum input is typed explicitly; the session output keeps whatever type
            // the primitive gives it.
            wrapper.RefInTerminal.DataType = refType;
            //wire the object that is pointing to the correct refnum obj attribute
            WiringHelpers.WireTogether(refnumToSessionPrimitive.SessionOutTerminal, objectRead.GetTerminalInfo(typeOfObjectFromMethodCall.GetParameters().ElementAt(0)).First);

            //Wire up the tunnel stuff
            wrapper.DataTypeTerminal = DataCommsMethodCallHelper.CreateTunnelForMethodCallTerminal(
                blockingNodeWrapper.Loop,
                Direction.Input,
                PFTypes.Variant,
                typeOfObjectFromMethodCall,
                objectRead,
                1);
            // Uses the same parameter index 1 as the input tunnel, so data entering through
            // DataTypeTerminal passes through the call's in/out pair and leaves through this
            // tunnel.
            wrapper.DataOutTerminal = DataCommsMethodCallHelper.CreateTunnelForMethodCallTerminal(
                blockingNodeWrapper.Loop,
                Direction.Output,
                PFTypes.Variant,
                typeOfObjectFromMethodCall,
                objectRead,
                1);
            // The loop's occurrence enters through parameter 2's input, and the output side of
            // that same parameter is routed back to the loop.
            WiringHelpers.WireTogether(blockingNodeWrapper.MethodCallOccurrenceInTerm, objectRead.GetTerminalInfo(typeOfObjectFromMethodCall.GetParameters().ElementAt(2)).First);
            WiringHelpers.WireTogether(objectRead.GetTerminalInfo(typeOfObjectFromMethodCall.GetParameters().ElementAt(2)).Second, blockingNodeWrapper.MethodCallOccurrenceOutTerm);

            // A constant false feeds parameter 3. The call's output for that parameter, not the
            // constant, drives the loop's blocking terminal.
            WiringHelpers.WireTogether(Constant.Create(diagramInLoop, false).OutputTerminal, objectRead.GetTerminalInfo(typeOfObjectFromMethodCall.GetParameters().ElementAt(3)).First);
            WiringHelpers.WireTogether(objectRead.GetTerminalInfo(typeOfObjectFromMethodCall.GetParameters().ElementAt(3)).Second, blockingNodeWrapper.MethodCallBlockingOutTerm);

            // Exposed timeout, timed-out and error terminals belong to the loop. The method call's
            // error path connects only to the loop's internal error terminals below.
            wrapper.TimeoutTerminal = blockingNodeWrapper.TimeoutTerm;
            wrapper.TimedOutTerminal = blockingNodeWrapper.TimedOutTerm;
            wrapper.ErrorInTerminal = blockingNodeWrapper.ErrorInTerm;
            wrapper.ErrorOutTerminal = blockingNodeWrapper.ErrorOutTerm;
            WiringHelpers.WireTogether(blockingNodeWrapper.MethodCallErrorInTerm, objectRead.ErrorInTerminal);
            // The call's return value goes to the loop's MethodCallReturnTerm.
            WiringHelpers.WireTogether(objectRead.GetTerminalInfo(typeOfObjectFromMethodCall.GetReturnType()).First, blockingNodeWrapper.MethodCallReturnTerm);
            WiringHelpers.WireTogether(objectRead.ErrorOutTerminal, blockingNodeWrapper.MethodCallErrorOutTerm);

            return wrapper;
        }
    }
}
