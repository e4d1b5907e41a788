using NationalInstruments.Core;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.LabVIEW.StringUtilities;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Converts data from the string to numeric, Boolean, or time stamp formats.
    /// </summary>
    public class ScanFromString : Primitive, IHasErrorTerminals
    {
        /// <summary>
        /// Initializes a new instance of the ScanFromString class.
        /// </summary>
        /// <param name="parent">The Element to which the Node is matched.</param>
        /// <param name="id">Numerical identifier used to map the Node to its corresponding Node.</param>
        public ScanFromString(Element parent, int id) : base(parent, id, "ScanFromString")
        {
        }

        /// <summary>
        /// Gets a value indicating whether the node uses the Input Terminal property.
        /// </summary>
        public override bool UsesReturnTerminal
        {
            get { return false; }
        }

        /// <summary>
        /// Compiles the node.
        /// </summary>
        /// <param name="generator">Used to generate the Intermediate Language code.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // Compile emits runtime IL; it does not evaluate anything, so every check below
            // becomes a branch in the generated code rather than a compile-time decision.
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            //the format string inputs
            LogicException.Assert(InputTerminals.Count() >= 5);

            //the scanned values and the error cluster, plus matched inputs
            LogicException.Assert(OutputTerminals.Count() >= 4);

            // Number of input arguments - 0 - format string
            //                           - 1 - input string
            //                           - 2 - initial scan location
            //                           - 3 - error in
            //                           - 4+- Optional default values

            int formatSpecifierInputCount = InputTerminals.Count() - 4;
            // The preamble and postamble bracket the call so the error chain skips or reports
            // around the emitted work.
            ErrorHandlingCodeGenerator ehg = new ErrorHandlingCodeGenerator(generator, this);

            ehg.GenerateErrorHandlingPreamble(true);

            // Receives the error code returned by the runtime Invoke and is handed to the
            // postamble, which decides the error output.
            LocalStackObject funcParamError = new LocalStackObject(typeof(RuntimeErrorCode), generator);

            //Next get input parameters from the node and put them onto the Local IL Stack.
            IEnumerator<Terminal> inputTerminalEnumerator = InputTerminals.GetEnumerator();
            // The enumerator is advanced in terminal order, so the first four inputs must stay
            // format string, input string, initial offset, error in; any reordering would silently
            // bind the wrong terminal.
            inputTerminalEnumerator.MoveNext();
            Terminal formatString = inputTerminalEnumerator.Current;
            inputTerminalEnumerator.MoveNext();
            Terminal inputString = inputTerminalEnumerator.Current;
            inputTerminalEnumerator.MoveNext();
            Terminal initialOffset = inputTerminalEnumerator.Current;
            inputTerminalEnumerator.MoveNext();
            Terminal errorInTerminal = inputTerminalEnumerator.Current;

            // Outputs are read in order as remaining string, offset past, then one more that is
            // skipped before the value loop.
            IEnumerator<Terminal> outputTerminalEnumerator = OutputTerminals.GetEnumerator();
            outputTerminalEnumerator.MoveNext();
            Terminal remainingString = outputTerminalEnumerator.Current;
            outputTerminalEnumerator.MoveNext();
            Terminal offsetPast = outputTerminalEnumerator.Current;
            // This skip matches the error output at index 2 (see ErrorOutputTerminal), so the loop
            // below starts at the first scanned value.
            outputTerminalEnumerator.MoveNext();

            // Get System.Object type and define a constant with the count of the array
            IDataType dataTypeObject = NationalInstruments.SourceModel.DataTypes.BuiltinDataType.FromType(typeof(object[]));

            // With 6 inputs this is 2: one array slot per optional default value beyond the four
            // fixed inputs.
            ConstantStackObject constantFormatSpecifierInputCount = new ConstantStackObject(formatSpecifierInputCount);
            LocalStackObject funcParamFormatSpecifiers = new LocalStackObject(dataTypeObject);
            LocalStackObject funcParamValues = new LocalStackObject(dataTypeObject);

            // create an array of objects that we'll pass in to func call
            generator.EmitAllocateArray(funcParamFormatSpecifiers, constantFormatSpecifierInputCount);
            // Slot index in the specifiers array; it counts every optional input, wired or not, so
            // slots stay aligned with terminal positions.
            int index = 0;
            while (inputTerminalEnumerator.MoveNext())
            {
                // create an array item
                funcParamFormatSpecifiers.LoadOnStack(generator);
                generator.LoadConstantOnTheStack(index);
                // An unwired default still fills its slot with the type's default value, so the
                // runtime always sees the full count.
                if (inputTerminalEnumerator.Current.IsInputWired)
                {
                    inputTerminalEnumerator.Current.LoadOnStack(generator);
                }
                else
                {
                    generator.EmitLoadDefaultValue(inputTerminalEnumerator.Current.GetStackType());
                }
                // Values are boxed to object because the array is object[].
                generator.ConvertStackValue(inputTerminalEnumerator.Current.GetStackType(), NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Object);
                generator.EmitArrayStore(dataTypeObject);
                index++;
            }

            // Put all the method parameters into a list.
            List<IStackObject> invokeMethodParamsList = new List<IStackObject>()
            {
                inputString, formatString, initialOffset,
                funcParamFormatSpecifiers,
                remainingString, offsetPast, funcParamValues,
                errorInTerminal,
                funcParamError
            };

            //Get the static invoke method and emit the method call
            IMethodInfo invokeMethod = NationalInstruments.SourceModel.DataTypes.BuiltinMethodInfo
                .FromMethodInfo(typeof(NationalInstruments.LabVIEW.StringUtilities.ScanFromString).GetMethod("Invoke"));


            // Invoke is static, so no instance is passed; arguments follow the list order above,
            // which must match the Invoke signature.
            generator.EmitMethodCall(invokeMethod, null, invokeMethodParamsList, false);

            // Once the invoke has been called, the output terminals need to be set to the new values.
            index = 0;
            // Continues from the first scanned-value output; index 0 here reads slot 0 of the
            // values array returned by Invoke.
            while (outputTerminalEnumerator.MoveNext())
            {
                Terminal outputTerminal = outputTerminalEnumerator.Current;
                if (outputTerminal.IsOutputWired)
                {
                    // Index advances even for unwired outputs so that output N still reads values
                    // slot N.
                    generator.EmitArrayLoadAndIndex(funcParamValues, new IStackObject[] { new ConstantStackObject(index) });
                    generator.ConvertStackValue(NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Object, outputTerminal.TerminalType);
                    outputTerminal.StoreFromStack(generator);
                }
                index++;
            }

            // The postamble reads funcParamError, so it must come after Invoke has written it.
            ehg.GenerateErrorHandlingPostamble(funcParamError);

            Compiled = true;
        }

        /// <summary>
        /// Gets this node's error input Terminal.
        /// </summary>
        public Terminal ErrorInputTerminal
        {
            get
            {
                // Must agree with the fixed input order read in Compile.
                return InputTerminals.ElementAt(3);
            }
        }

        /// <summary>
        /// Gets this node's error output Terminal.
        /// </summary>
        public Terminal ErrorOutputTerminal
        {
            get
            {
                // Output 2 is the one Compile skips before reading scanned values.
                return OutputTerminals.ElementAt(2);
            }
        }
    }
}
