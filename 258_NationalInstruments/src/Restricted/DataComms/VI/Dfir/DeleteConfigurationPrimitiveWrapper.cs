/*
 * Builds a small diagram that deletes a configuration through its session and then unregisters
 * that session, exposing only reference-in, error-in and error-out terminals. Create converts the
 * incoming reference to a session, passes the session to the delete method call, and branches the
 * same reference wire to an unregister node. Errors flow from the delete call into the unregister
 * node, and from there into an error-handling helper that produces the wrapper's error out.
 */
using System.Linq;

using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.VI.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class DeleteConfigurationPrimitiveWrapper
    {
        #region Properties

        public Terminal ReferenceInTerminal
        {
            get;
            private set;
        }

        public Terminal ErrorInTerminal
        {
            get;
            private set;
        }

        public Terminal ErrorOutTerminal
        {
            get;
            private set;
        }

        #endregion

        #region Constructors

        private DeleteConfigurationPrimitiveWrapper()
        {
        }

        /// <summary>
        /// Callers wire to the three returned terminals. Every node built here is placed on the
        /// given diagram.
        /// </summary>
        public static DeleteConfigurationPrimitiveWrapper Create(Diagram diagram, ValriTor refType)
        {
            var deleteConfigurationWrapper = new DeleteConfigurationPrimitiveWrapper();
            ValriTor deleteMethodDataType;
            // The out parameter carries the method's signature: its first parameter receives the
            // session and its return type feeds error handling.
            var deleteMethodCall = DataCommsMethodCallHelper.DeleteConfigurationMethodCallForExecution(diagram, out deleteMethodDataType);

            var session = RefnumToSessionPrimitive.Create(diagram);
            session.ReferenceInTerminal.DataType = refType;
            var refInWire = Wire.Create(diagram, session.ReferenceInTerminal);
            // Branching the session's reference wire gives the wrapper's reference terminal, so
            // the same reference also reaches the unregister node below.
            deleteConfigurationWrapper.ReferenceInTerminal = refInWire.CreateBranch();
            // The branch is forced to Input so that outside code wires into it rather than reading
            // from it.
            deleteConfigurationWrapper.ReferenceInTerminal.Direction = Direction.Input;

            // Wire Session as the input to delete method to pass Session to delete method.
            WiringHelpers.WireTogether(session.SessionOutTerminal, deleteMethodCall.GetTerminalInfo(deleteMethodDataType.GetParameters().ElementAt(0)).First);

            var unregisterSessionNode = UnregisterSessionNode.Create(diagram);
            WiringHelpers.WireTogether(refInWire.CreateBranch(), unregisterSessionNode.ReferenceInTerminal);

            // This chains the delete call's error into the unregister node, so unregistering runs
            // after the delete.
            WiringHelpers.WireTogether(deleteMethodCall.ErrorOutTerminal, unregisterSessionNode.ErrorInTerminal);

            // The helper is created with true, and the wrapper's error in is taken from its
            // always-execute error terminal.
            var errorHelper = ErrorHandlingHelper.Create(diagram, true);
            deleteConfigurationWrapper.ErrorInTerminal = errorHelper.ErrorInWhenAlwaysExecuteTerm;

            // The method's return value and the unregister node's error out are both handed to the
            // helper, which combines them into the final error out.
            WiringHelpers.WireTogether(deleteMethodCall.GetTerminalInfo(deleteMethodDataType.GetReturnType()).First, errorHelper.MethodReturnTerm);
            WiringHelpers.WireTogether(unregisterSessionNode.ErrorOutTerminal, errorHelper.MethodErrorOutTerm);

            deleteConfigurationWrapper.ErrorOutTerminal = errorHelper.ErrorOutTerm;

            return deleteConfigurationWrapper;
        }

        #endregion
    }
}
