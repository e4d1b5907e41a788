/*
 * Builds a DFIR fragment that turns an Int32 method return code into an error cluster and merges
 * it with the method's own error output. Callers wire the return value to MethodReturnTerm and the
 * method error to MethodErrorOutTerm, optionally an upstream error to
 * ErrorInWhenAlwaysExecuteTerm, and read the merged result from ErrorOutTerm.
 */
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Linq;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    class ErrorHandlingHelper
    {
        public Terminal ErrorInWhenAlwaysExecuteTerm { get; private set; }
        public Terminal ErrorOutTerm { get; private set; }

        public Terminal MethodErrorOutTerm { get; private set; }
        public Terminal MethodReturnTerm { get; private set; }

        private ErrorHandlingHelper()
        {

        }

        /// <summary>
        /// Creates the normal MergeErrors node always used to merge errors together
        /// </summary>
        /// <param name="diagram">The diagram where the error handling node will be created</param>
        public static ErrorHandlingHelper Create(Diagram diagram, bool alwaysExecute)
        {
            ErrorHandlingHelper errorHandler = new ErrorHandlingHelper();

            var isLessThan0Node = IsLessThan0Primitive.Create(diagram);
            isLessThan0Node.XTerminal.DataType = PFTypes.Int32;
            isLessThan0Node.IsXLessThan0Terminal.DataType = PFTypes.Boolean;
            var w = Wire.Create(diagram, isLessThan0Node.XTerminal);
            // The branch is made an input so the caller's return value enters this wire and
            // reaches both the IsLessThan0 test and the code field.
            errorHandler.MethodReturnTerm = w.CreateBranch();
            errorHandler.MethodReturnTerm.Direction = Direction.Input;

            var propNode = PropertyNode.Create(diagram, PFTypes.Error);

            // Set status to true if return code < 0
            var statusProperty = propNode.AddPropertyItem(NIFieldAccessPolicies.Write, PFTypes.Boolean, "status").Terminal;

            // Set code
            var codeProperty = propNode.AddPropertyItem(NIFieldAccessPolicies.Write, PFTypes.Int32, "code").Terminal;

            // Set error struct to no error
            var noError = PFTypes.Error.CreateDefaultValue();
            // Status and code are written onto a default no-error cluster; a return of -5 gives
            // status true and code -5, and 0 gives status false and code 0.
            var errorByVal = Constant.Create(diagram, noError, PFTypes.Error);
            WiringHelpers.WireTogether(errorByVal.OutputTerminal, propNode.InstanceInTerminal);
            WiringHelpers.WireTogether(isLessThan0Node.IsXLessThan0Terminal, statusProperty);
            WiringHelpers.WireTogether(w.CreateBranch(), codeProperty);

            // Typed only after every branch exists, so each terminal on the wire becomes Int32.
            w.SetAllDataTypes(PFTypes.Int32);

            MergeErrorsNode merge;
            // With alwaysExecute the upstream error takes input 0 and the method error input 1;
            // otherwise the method error is input 0, and the built error is last either way.
            if (alwaysExecute)
            {
                merge = MergeErrorsNode.Create(diagram, 3);

                errorHandler.ErrorInWhenAlwaysExecuteTerm = merge.InputTerminals.ElementAt(0);
                errorHandler.MethodErrorOutTerm = merge.InputTerminals.ElementAt(1);

                WiringHelpers.WireTogether(propNode.InstanceOutTerminal, merge.InputTerminals.ElementAt(2));
            }
            else
            {
                merge = MergeErrorsNode.Create(diagram, 2);
                errorHandler.MethodErrorOutTerm = merge.InputTerminals.ElementAt(0);

                WiringHelpers.WireTogether(propNode.InstanceOutTerminal, merge.InputTerminals.ElementAt(1));
            }
            errorHandler.ErrorOutTerm = merge.ErrorOutTerminal;

            return errorHandler;
        }
    }
}
