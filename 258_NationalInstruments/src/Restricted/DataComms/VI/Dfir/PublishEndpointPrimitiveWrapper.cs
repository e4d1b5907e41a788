/*
 * Builds the diagram fragment behind a publish-endpoint primitive. The incoming reference passes
 * through RefnumToSessionPrimitive, then RegisterStaticTagCallWrapper, then the publish-endpoint
 * method call, with session and error handed on from stage to stage. The outer error in enters at
 * the conversion node, so the whole chain shares one error path. The call's return value and error
 * out are merged by an ErrorHandlingHelper whose error out becomes ErrorOutTerm. The call's
 * second, third and fourth parameter inputs become the name, scope and allow-remote-writes
 * terminals.
 */
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class PublishEndpointPrimitiveWrapper
    {
        public Terminal RefInTerm { get; private set; }
        public Terminal NameInTerm { get; private set; }
        public Terminal ScopeInTerm { get; private set; }
        public Terminal AllowRemoteWritesInTerm { get; private set; }
        public Terminal ErrorInTerm { get; private set; }
        public Terminal ErrorOutTerm { get; private set; }

        private PublishEndpointPrimitiveWrapper()
        {
        }

        public static PublishEndpointPrimitiveWrapper Create(Diagram diagram, ValriTor refType, ValriTor scopeType)
        {
            var publishEndpointPrimitiveWrapper = new PublishEndpointPrimitiveWrapper();


            var refnum2SessionNode = RefnumToSessionPrimitive.Create(diagram);
            refnum2SessionNode.ReferenceInTerminal.DataType = refType;
            publishEndpointPrimitiveWrapper.ErrorInTerm = refnum2SessionNode.ErrorInTerminal;

            var registerStaticTagCall = RegisterStaticTagCallWrapper.Create(diagram, refType);

            // One wire carries the same reference to the conversion node and the register call.
            // Its branch becomes RefInTerm, with refType and an Output direction set explicitly.
            var refnumWire = Wire.Create(diagram, refnum2SessionNode.ReferenceInTerminal, registerStaticTagCall.RefObj);
            publishEndpointPrimitiveWrapper.RefInTerm = refnumWire.CreateBranch();
            publishEndpointPrimitiveWrapper.RefInTerm.DataType = refType;
            publishEndpointPrimitiveWrapper.RefInTerm.Direction = Direction.Output;

            WiringHelpers.WireTogether(refnum2SessionNode.SessionOutTerminal, registerStaticTagCall.SessionIn);
            WiringHelpers.WireTogether(refnum2SessionNode.ErrorOutTerminal, registerStaticTagCall.ErrorIn);

            ValriTor methodSignature;
            var publishStreamMethodCall = DataCommsMethodCallHelper.PublishEndpointMethodCallForExecution(diagram,
                out methodSignature);

            WiringHelpers.WireTogether(registerStaticTagCall.SessionOut,
                publishStreamMethodCall.GetTerminalInfo(methodSignature.GetParameters().ElementAt(0)).First);
            // Parameter 1 is reached through a wire whose branch is exposed as NameInTerm, and
            // parameter 2 likewise as ScopeInTerm. Parameter 3's input is exposed directly,
            // without a wire.
            var scopeWire = Wire.Create(diagram,
                publishStreamMethodCall.GetTerminalInfo(methodSignature.GetParameters().ElementAt(1)).First);
            publishEndpointPrimitiveWrapper.NameInTerm = scopeWire.CreateBranch();
            publishEndpointPrimitiveWrapper.NameInTerm.Direction = Direction.Output;

            var tagWire = Wire.Create(diagram,
                publishStreamMethodCall.GetTerminalInfo(methodSignature.GetParameters().ElementAt(2)).First);
            publishEndpointPrimitiveWrapper.ScopeInTerm = tagWire.CreateBranch();
            publishEndpointPrimitiveWrapper.ScopeInTerm.Direction = Direction.Output;
            publishEndpointPrimitiveWrapper.AllowRemoteWritesInTerm =
                publishStreamMethodCall.GetTerminalInfo(methodSignature.GetParameters().ElementAt(3)).First;
            // The register call's error out becomes the publish call's error in, which also orders
            // publishing after registration in the dataflow.
            WiringHelpers.WireTogether(registerStaticTagCall.ErrorOut, publishStreamMethodCall.ErrorInTerminal);

            var tagErrorWires = ErrorHandlingHelper.Create(diagram, false);

            WiringHelpers.WireTogether(
                publishStreamMethodCall.GetTerminalInfo(methodSignature.GetReturnType()).First,
                tagErrorWires.MethodReturnTerm);
            WiringHelpers.WireTogether(publishStreamMethodCall.ErrorOutTerminal, tagErrorWires.MethodErrorOutTerm);
            publishEndpointPrimitiveWrapper.ErrorOutTerm = tagErrorWires.ErrorOutTerm;

            return publishEndpointPrimitiveWrapper;
        }
    }
}
