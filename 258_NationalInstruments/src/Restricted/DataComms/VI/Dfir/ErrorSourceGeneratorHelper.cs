using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Wrapper class which embeds all the required structures to allow embedding all the necessary pieces of a CLR method node together in a DFIR for an error source expression
    /// </summary>
    class ErrorSourceGeneratorHelper
    {
        /// <summary>
        /// This is the only terminal with a public setter, and it is the outer selector, so its
        /// status decides which branch runs.
        /// </summary>
        public Terminal ErrorInTerminal { get; set; }
        public Terminal ErrorInNodeTerminal { get; private set; }
        public Terminal ErrorOutTerminal { get; private set; }

        private ErrorSourceGeneratorHelper()
        {
        }

        /// <summary>
        /// Builds two nested case structures. If ErrorInTerminal carries an error, that error
        /// reaches ErrorOutTerminal unchanged. Otherwise the error on ErrorInNodeTerminal is
        /// checked. If it is an error with an empty source, its source becomes nodeName + " in " +
        /// the call chain joined by "-&gt;". A non-empty source is kept.
        /// </summary>
        public static ErrorSourceGeneratorHelper Create(Diagram diagram, string nodeName)
        {
            ErrorSourceGeneratorHelper errGeneratorHelper = new ErrorSourceGeneratorHelper();

            // Create case structure to select on the method node error ref output
            var methodOutErrorCase = CaseStructure.Create(diagram);
            methodOutErrorCase.CreateDiagram();

            // A case structure on an error cluster selects on status, so diagram 0 runs for status
            // true and diagram 1 for status false.
            Diagram methodErrorRefIsValidRefToSomeEndpoint = methodOutErrorCase.Diagrams[0];
            Diagram methodErrorRefNotValidRef = methodOutErrorCase.Diagrams[1];

            methodOutErrorCase.Selector.SetDataType(PFTypes.Error);
            methodOutErrorCase.Selector.CreateRange(methodErrorRefIsValidRefToSomeEndpoint.Index, DataRange.CreateSingleValueRange(true));
            methodOutErrorCase.Selector.CreateRange(methodErrorRefNotValidRef.Index, DataRange.CreateSingleValueRange(false));

            // Create tunnels which connect the method node error ref to an error out tunnel and the method node error input to another error out tunnel
            var methodNodeErrOut = methodOutErrorCase.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);
            var methodNodeErrIn = methodOutErrorCase.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);

            // Wire error in to method error output tunnel
            WiringHelpers.WireTogether(methodOutErrorCase.Selector.GetInnerTerminal(0, 0), methodNodeErrOut.GetInnerTerminal(0));

            // Create case structure to select on the method node error ref in
            var methodInErrorCase = CaseStructure.Create(methodErrorRefNotValidRef);
            methodInErrorCase.CreateDiagram();

            // Inside the no-upstream-error branch, diagram 0 handles a method node error (status
            // true) and diagram 1 passes a non-error through.
            Diagram methodInErrorNotValidRef = methodInErrorCase.Diagrams[0];
            Diagram methodInErrorIsValidRefToSomeEndpoint = methodInErrorCase.Diagrams[1];

            methodInErrorCase.Selector.SetDataType(PFTypes.Error);
            methodInErrorCase.Selector.CreateRange(methodInErrorNotValidRef.Index, DataRange.CreateSingleValueRange(true));
            methodInErrorCase.Selector.CreateRange(methodInErrorIsValidRefToSomeEndpoint.Index, DataRange.CreateSingleValueRange(false));

            // Wire method node error input tunnel so it is not a valid error ref
            WiringHelpers.WireTogether(methodNodeErrIn.GetInnerTerminal(1),
                                                      methodInErrorCase.Selector.GetOuterTerminal(0));

            var errorFalseOutTunnel = methodInErrorCase.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);

            // Wire error output tunnel in the case where the error ref is not valid to the method error output tunnel.
            WiringHelpers.WireTogether(methodInErrorCase.Selector.GetInnerTerminal(1, 0),
                                                      errorFalseOutTunnel.GetInnerTerminal(1));

            WiringHelpers.WireTogether(errorFalseOutTunnel.GetOuterTerminal(),
                                                      methodNodeErrOut.GetInnerTerminal(1));

            // Create a callchain which generates a string the shows how the wires are connected
            var generatorCallChain = new CallChain(methodInErrorNotValidRef);
            var spreadsheetStringPrimitive = ArrayToSpreadsheetStringPrimitive.Create(methodInErrorNotValidRef);
            spreadsheetStringPrimitive.ArrayTerminal.DataType = PFTypes.StringArray1D;

            // "%s" writes each call chain entry as text, and "->" separates the entries.
            WiringHelpers.WireTogether(Constant.Create(methodInErrorNotValidRef, "%s", PFTypes.String).OutputTerminal, spreadsheetStringPrimitive.FormatStringTerminal);
            generatorCallChain.OutputTerminal.DataType = PFTypes.StringArray1D;
            WiringHelpers.WireTogether(generatorCallChain.OutputTerminal, spreadsheetStringPrimitive.ArrayTerminal);
            WiringHelpers.WireTogether(Constant.Create(methodInErrorNotValidRef, "->", PFTypes.String).OutputTerminal, spreadsheetStringPrimitive.DelimiterTerminal);

            // Array To Spreadsheet String ends its output with a line ending, and subtracting the
            // length of "\r\n" drops it. Example: entries A and B give "A->B\r\n", length 6; 6
            // minus 2 is 4, so the subset is "A->B".
            var stringLengthCall = StringLengthPrimitive.Create(methodInErrorNotValidRef);
            WiringHelpers.WireTogether(spreadsheetStringPrimitive.SpreadsheetStringTerminal, stringLengthCall.StringTerminal);

            var arrowLengthCall = StringLengthPrimitive.Create(methodInErrorNotValidRef);
            WiringHelpers.WireTogether(Constant.Create(methodInErrorNotValidRef, "\r\n", PFTypes.String).OutputTerminal, arrowLengthCall.StringTerminal);

            var subtractCall = SubtractPrimitive.Create(methodInErrorNotValidRef);
            WiringHelpers.WireTogether(stringLengthCall.LengthTerminal, subtractCall.XTerminal);
            WiringHelpers.WireTogether(arrowLengthCall.LengthTerminal, subtractCall.YTerminal);

            // Offset is left unwired, so the subset starts at the first character.
            var arrowExtractCall = StringSubsetPrimitive.Create(methodInErrorNotValidRef);
            WiringHelpers.WireTogether(spreadsheetStringPrimitive.SpreadsheetStringTerminal, arrowExtractCall.StringTerminal);
            WiringHelpers.WireTogether(subtractCall.XMinusYTerminal, arrowExtractCall.LengthTerminal);

            var concatenateCall = ConcatenateNode.Create(methodInErrorNotValidRef, 2);
            // Example: nodeName "Write" with entries A and B yields "Write in A->B".
            var input0Const = Constant.Create(methodInErrorNotValidRef, nodeName + " in ", PFTypes.String);
            WiringHelpers.WireTogether(input0Const.OutputTerminal, concatenateCall.GetInputTerminal(0));
            WiringHelpers.WireTogether(arrowExtractCall.SubstringTerminal, concatenateCall.GetInputTerminal(1));

            // Get the source property from the method node error input
            var getEmbeddedStringPropNode = PropertyNode.Create(methodInErrorNotValidRef, PFTypes.Error);
            WiringHelpers.WireTogether(methodInErrorCase.Selector.GetInnerTerminal(0, 0), getEmbeddedStringPropNode.InstanceInTerminal);
            var getURLPropTerm = getEmbeddedStringPropNode.AddPropertyItem(NIFieldAccessPolicies.ReadOnly, PFTypes.String, "source").Terminal;
            var isEmptyStringOrPathPrimitive = IsEmptyStringOrPathPrimitive.Create(methodInErrorNotValidRef);
            WiringHelpers.WireTogether(getURLPropTerm, isEmptyStringOrPathPrimitive.StringOrPathTerminal);

            // If the URL is empty, take the callchain string, otherwise, take the URL string
            var selectStrCall = SelectPrimitive.Create(methodInErrorNotValidRef);
            WiringHelpers.WireTogether(isEmptyStringOrPathPrimitive.IsEmptyTerminal, selectStrCall.STerminal);
            WiringHelpers.WireTogether(concatenateCall.StringOutTerminal, selectStrCall.TTerminal);
            WiringHelpers.WireTogether(getURLPropTerm, selectStrCall.FTerminal);

            // Set the new URL on the method node error sourcing value ref
            var setEmbeddedStringPropNode = PropertyNode.Create(methodInErrorNotValidRef, PFTypes.Error);
            // Chained from the read node's instance output, so the new source is written onto the
            // same error value that was read.
            WiringHelpers.WireTogether(getEmbeddedStringPropNode.InstanceOutTerminal, setEmbeddedStringPropNode.InstanceInTerminal);
            var setURLPropTerm = setEmbeddedStringPropNode.AddPropertyItem(NIFieldAccessPolicies.Write, PFTypes.String, "source").Terminal;
            WiringHelpers.WireTogether(selectStrCall.SelectTrueOrFalseTerminal, setURLPropTerm);

            // Wire the output of the set URL node to the error false output tunnel
            WiringHelpers.WireTogether(setEmbeddedStringPropNode.InstanceOutTerminal, errorFalseOutTunnel.GetInnerTerminal(0));

            errGeneratorHelper.ErrorInTerminal = methodOutErrorCase.Selector.GetOuterTerminal(0);
            errGeneratorHelper.ErrorInNodeTerminal = methodNodeErrIn.GetOuterTerminal();
            errGeneratorHelper.ErrorOutTerminal = methodNodeErrOut.GetOuterTerminal();

            return errGeneratorHelper;
        }
    }
}
