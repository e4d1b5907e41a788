/*
 * Scripts a non-blocking endpoint write on a diagram. A refnum-to-session converter and a static
 * tag registration wrapper share one refnum input, and the registered session feeds parameter 0.
 * When hasTimestampTerminal is true, a timestamped write replaces the plain one and adds
 * generate-timestamp and timestamp terminals. Either way, a default UInt16 state is fed in and the
 * updated state is exposed as StateOutTerminal. The error path runs from registration into the
 * write, and the write's return value and error output go to an ErrorHandlingHelper that provides
 * ErrorOutTerminal.
 */
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using System.Linq;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class WriteEndpointPrimitiveWrapper
    {
        private WriteEndpointPrimitiveWrapper()
        {
        }
        /// <summary>
        /// When hasTimestampTerminal is false, GenerateTimestampTerminal and TimestampTerminal are
        /// never assigned, so they stay null.
        /// </summary>
        public static WriteEndpointPrimitiveWrapper Create(Diagram diagram, ValriTor refType, bool hasTimestampTerminal)
        {
            var result = new WriteEndpointPrimitiveWrapper();

            var refToSession = RefnumToSessionPrimitive.Create(diagram);
            refToSession.ReferenceInTerminal.DataType = refType;
            var registerStaticTagCallWrapper = RegisterStaticTagCallWrapper.Create(diagram, refType);

            // One wire joins the converter input and RefObj. The branch taken from it is the
            // single refnum terminal exposed to callers.
            var combinedRefnumWire = Wire.Create(diagram, refToSession.ReferenceInTerminal, registerStaticTagCallWrapper.RefObj);
            result.RefInTerminal = combinedRefnumWire.CreateBranch();
            result.RefInTerminal.DataType = refType;
            result.RefInTerminal.Direction = Direction.Input;

            WiringHelpers.WireTogether(refToSession.SessionOutTerminal, registerStaticTagCallWrapper.SessionIn);

            ValriTor nativeWrite;
            MethodCall writeCall = null;
            if (hasTimestampTerminal)
                writeCall = result.ScriptWriteWithTimestampCallAndWireTimestampSpecificTerminals(diagram, out nativeWrite);
            else
            {
                // In the plain write, parameter 2 is the state. In the timestamped write the state
                // is parameter 4, so each path wires its own index.
                writeCall = DataCommsMethodCallHelper.WriteEndpointMethodCallForExecution(diagram, out nativeWrite);

                // LowLevelComm WriteEndpoint takes a state and returns an updated state.
                WiringHelpers.WireTogether(Constant.Create(diagram, PFTypes.UInt16.CreateDefaultValue(), PFTypes.UInt16).OutputTerminal,
                    writeCall.GetTerminalInfo(nativeWrite.GetParameters().ElementAt(2)).First);
                result.StateOutTerminal = writeCall.GetTerminalInfo(nativeWrite.GetParameters().ElementAt(2)).Second;
            }

            // In both variants, parameters 0 and 1 are the session and the data.
            WiringHelpers.WireTogether(registerStaticTagCallWrapper.SessionOut, writeCall.GetTerminalInfo(nativeWrite.GetParameters().ElementAt(0)).First);

            result.DataTerminal = writeCall.GetTerminalInfo(nativeWrite.GetParameters().ElementAt(1)).First;


            

            // The write's return value and error output are combined by ErrorHandlingHelper, and
            // ErrorOutTerminal is the helper's output rather than the call's own error terminal.
            var errorHandling = ErrorHandlingHelper.Create(diagram, false);
            WiringHelpers.WireTogether(writeCall.GetTerminalInfo(nativeWrite.GetReturnType()).First, errorHandling.MethodReturnTerm);
            WiringHelpers.WireTogether(writeCall.ErrorOutTerminal, errorHandling.MethodErrorOutTerm);
            // The error input enters at registration, and registration's error output feeds the
            // write. This orders registration ahead of the write.
            result.ErrorInTerminal = registerStaticTagCallWrapper.ErrorIn;
            WiringHelpers.WireTogether(registerStaticTagCallWrapper.ErrorOut, writeCall.ErrorInTerminal);
            result.ErrorOutTerminal = errorHandling.ErrorOutTerm;

            return result;
        }

        /// <summary>
        /// This sets GenerateTimestampTerminal, TimestampTerminal and StateOutTerminal on this
        /// instance as a side effect and returns the call, so Create can finish wiring the shared
        /// parameters 0 and 1.
        /// </summary>
        private MethodCall ScriptWriteWithTimestampCallAndWireTimestampSpecificTerminals (Diagram diagram, out ValriTor nativeMethod)
        {
            var writeCall = DataCommsMethodCallHelper.WriteWithTimestampEndpointMethodCallForExecution(diagram, out nativeMethod);
            GenerateTimestampTerminal = writeCall.GetTerminalInfo(nativeMethod.GetParameters().ElementAt(2)).First;
            TimestampTerminal = writeCall.GetTerminalInfo(nativeMethod.GetParameters().ElementAt(3)).First;
            // A default UInt16 is fed into the state parameter, index 4, and its updated value
            // becomes StateOutTerminal.
            WiringHelpers.WireTogether(Constant.Create(diagram, PFTypes.UInt16.CreateDefaultValue(), PFTypes.UInt16).OutputTerminal,
            writeCall.GetTerminalInfo(nativeMethod.GetParameters().ElementAt(4)).First);
            StateOutTerminal = writeCall.GetTerminalInfo(nativeMethod.GetParameters().ElementAt(4)).Second;

            return writeCall;
        }

        public Terminal RefInTerminal { get; private set; }
        public Terminal DataTerminal { get; private set; }
        public Terminal GenerateTimestampTerminal { get; private set; }
        public Terminal TimestampTerminal { get; private set; }
        public Terminal ErrorInTerminal { get; private set; }
        public Terminal ErrorOutTerminal { get; private set; }
        public Terminal StateOutTerminal { get; private set; }
    }
}
