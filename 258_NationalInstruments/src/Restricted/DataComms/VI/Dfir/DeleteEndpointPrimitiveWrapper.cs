/*
 * Builds the diagram fragment behind a delete-endpoint primitive as a chain. The incoming
 * reference is turned into a session by RefnumToSessionPrimitive, passed through
 * RegisterStaticTagCallWrapper, and handed to the delete-endpoint method call, with session and
 * error passed from each stage to the next. The delete call's return value and error out are
 * merged by an ErrorHandlingHelper. It is created with true, where the create, define and publish
 * wrappers pass false, and it supplies both outer error terminals.
 */
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class DeleteEndpointPrimitiveWrapper
    {
        public Terminal RefInTerm { get; private set; }
        public Terminal ErrorInTerm { get; private set; }
        public Terminal ErrorOutTerm { get; private set; }

        private DeleteEndpointPrimitiveWrapper()
        {
        }

        public static DeleteEndpointPrimitiveWrapper Create(Diagram diagram, ValriTor refType)
        {
            var deleteEndpointPrimitiveWrapper = new DeleteEndpointPrimitiveWrapper();


            var refnum2SessionNode = RefnumToSessionPrimitive.Create(diagram);
            refnum2SessionNode.ReferenceInTerminal.DataType = refType;

            var registerStaticTagCall = RegisterStaticTagCallWrapper.Create(diagram, refType);

            // One wire joins the conversion node's reference input and the register call's RefObj.
            // Its new branch becomes the wrapper's RefInTerm, so a single outside reference
            // reaches both nodes. The branch gets refType and an Output direction explicitly.
            var refnumWire = Wire.Create(diagram, refnum2SessionNode.ReferenceInTerminal, registerStaticTagCall.RefObj);
            deleteEndpointPrimitiveWrapper.RefInTerm = refnumWire.CreateBranch();
            deleteEndpointPrimitiveWrapper.RefInTerm.DataType = refType;
            deleteEndpointPrimitiveWrapper.RefInTerm.Direction = Direction.Output;

            // The conversion node's session and error both feed the register call, so in the
            // dataflow the registration waits on the conversion.
            WiringHelpers.WireTogether(refnum2SessionNode.SessionOutTerminal, registerStaticTagCall.SessionIn);
            WiringHelpers.WireTogether(refnum2SessionNode.ErrorOutTerminal, registerStaticTagCall.ErrorIn);

            ValriTor methodSignature;
            var deleteStreamMethodCall = DataCommsMethodCallHelper.DeleteEndpointMethodCallForExecution(diagram,
                out methodSignature);

            WiringHelpers.WireTogether(registerStaticTagCall.SessionOut,
                deleteStreamMethodCall.GetTerminalInfo(methodSignature.GetParameters().First()).First);

            WiringHelpers.WireTogether(registerStaticTagCall.ErrorOut, deleteStreamMethodCall.ErrorInTerminal);

            var deleteCustomErrorInfo = ErrorHandlingHelper.Create(diagram, true);

            WiringHelpers.WireTogether(
                deleteStreamMethodCall.GetTerminalInfo(methodSignature.GetReturnType()).First,
                deleteCustomErrorInfo.MethodReturnTerm);
            WiringHelpers.WireTogether(deleteStreamMethodCall.ErrorOutTerminal,
                deleteCustomErrorInfo.MethodErrorOutTerm);
            // The register call's error out reaches the helper through the delete call. The outer
            // error in is the always-execute input, so the delete runs whatever error comes in.
            deleteEndpointPrimitiveWrapper.ErrorInTerm = deleteCustomErrorInfo.ErrorInWhenAlwaysExecuteTerm;
            deleteEndpointPrimitiveWrapper.ErrorOutTerm = deleteCustomErrorInfo.ErrorOutTerm;

            return deleteEndpointPrimitiveWrapper;
        }
    }
}
