using NationalInstruments.Core;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.LabVIEW.StringUtilities;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// The Scan Value VI scans the input string, starting at the specified offset, for a value in the format specified by a floating-point, integer, Boolean, or string type constant. You cannot rewire the Error Output and Remaining String outputs of this primitive.
    /// </summary>
    public class ScanValue : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the ScanValue class.
        /// </summary>
        /// <param name="parent">The Element to which the Node is matched.</param>
        /// <param name="id">Numerical identifier used to map the Node to its corresponding Node.</param>
        public ScanValue(Element parent, int id) : base(parent, id, "ScanValue")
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
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // Fixed layout: scan string, type or format string, default scanned value; outputs are
            // remaining string then scanned value.
            LogicException.Assert(InputTerminals.Count() == 3);
            LogicException.Assert(OutputTerminals.Count() == 2);

            Terminal inputScanString = InputTerminals.ElementAt(0);
            Terminal inputTypeString = InputTerminals.ElementAt(1);
            Terminal inputScanned = InputTerminals.ElementAt(2);
            Terminal outputReturn = OutputTerminals.ElementAt(0);
            Terminal outputScanned = OutputTerminals.ElementAt(1);

            // With no output wired, no code is emitted at all, so the scan and any exception it
            // could raise are skipped.
            if (AnyOutputWired())
            {
                IStackObject returnStackObject;

                if (outputScanned.IsOutputWired)
                {
                    // Writing directly into the wired output avoids a copy; otherwise a local
                    // absorbs the TryParse result.
                    returnStackObject = (IStackObject)outputScanned;
                }
                else
                {
                    returnStackObject = new LocalStackObject(outputScanned.TerminalType);
                }

                // Looked up on the default input's type with an out parameter of the output type;
                // only used in the unwired-format branch below.
                MethodInfo tryMethod = inputScanned.GetStackType().CompiledType.GetMethod("TryParse", new Type[] { typeof(string), outputScanned.TerminalType.CompiledType.MakeByRefType() });
                if (inputTypeString.IsInputWired)
                {
                    // Use the invoke method because there is a process to read from the format string.

                    IDataType dataTypeObject = BuiltinDataType.FromType(typeof(object[]));
                    LocalStackObject funcParamFormatSpecifiers = new LocalStackObject(dataTypeObject);

                    LocalStackObject funcParamValues = new LocalStackObject(dataTypeObject);
                    // The scan always starts at offset 0 here; the node has no offset input.
                    ConstantStackObject funcParamOffset = new ConstantStackObject(0);
                    LocalStackObject funcParamRemainingString = new LocalStackObject(BuiltinDataType.Int32);
                    // A fresh error value is passed in, so Invoke never sees an incoming error
                    // from the diagram.
                    ConstantStackObject funcParamScanError = new ConstantStackObject(new NationalInstruments.LabVIEW.CoreRuntime.Error());
                    LocalStackObject funcParamErrorCode = new LocalStackObject(BuiltinDataType.FromType(typeof(RuntimeErrorCode)));

                    // create an array of objects that we'll pass in to func call
                    generator.EmitAllocateArray(funcParamFormatSpecifiers, new ConstantStackObject(1));

                    funcParamFormatSpecifiers.LoadOnStack(generator);
                    // Index 0 of the one-element array, pushed before the value for the array
                    // store.
                    generator.Emit(OpCodes.Ldc_I4_0);

                    if (inputScanned.IsInputWired)
                    {
                        inputScanned.LoadOnStack(generator);
                    }
                    else
                    {
                        generator.EmitLoadDefaultValue(inputScanned.TerminalType);
                    }
                    generator.ConvertStackValue(inputScanned.TerminalType, BuiltinDataType.Object);
                    generator.EmitArrayStore(dataTypeObject);

                    // Put all the method parameters into a list.
                    List<IStackObject> invokeMethodParamsList = new List<IStackObject>()
                    {
                       inputScanString, inputTypeString, funcParamOffset, funcParamFormatSpecifiers,
                       outputReturn, funcParamRemainingString, funcParamValues,
                       funcParamScanError, funcParamErrorCode
                    };

                    //Get the static invoke method and emit the method call
                    IMethodInfo invokeMethod = BuiltinMethodInfo
                        .FromMethodInfo(typeof(NationalInstruments.LabVIEW.StringUtilities.ScanFromString).GetMethod("Invoke"));

                    // Same runtime Invoke as Scan From String, so the argument order must follow
                    // its signature.
                    generator.EmitMethodCall(invokeMethod, null, invokeMethodParamsList, false);

                    if (outputScanned.IsOutputWired)
                    {
                        // Slot 0 holds the single scanned value.
                        generator.EmitArrayLoadAndIndex(funcParamValues, new IStackObject[] { new ConstantStackObject(0) });
                        generator.ConvertStackValue(BuiltinDataType.Object, outputScanned.TerminalType);
                        outputScanned.StoreFromStack(generator);
                    }
                }
                else
                {
                    // Without a format string the type's own TryParse does the scan.
                    Label scanFailLabel = generator.DefineLabel();
                    Label doneLabel = generator.DefineLabel();

                    inputScanString.LoadOnStack(generator);
                    returnStackObject.LoadReferenceOnStack(generator);
                    generator.EmitCall(tryMethod);

                    // TryParse returns false on failure, which jumps to the fallback that keeps
                    // the default value.
                    generator.Emit(OpCodes.Brfalse, scanFailLabel);

                    if (outputReturn.IsOutputWired)
                    {
                        // On success the remaining string output is null, as the whole string was
                        // consumed.
                        generator.Emit(OpCodes.Ldnull);
                        outputReturn.StoreFromStack(generator);
                    }

                    generator.Emit(OpCodes.Br, doneLabel);

                    generator.MarkLabel(scanFailLabel);

                    if (outputScanned.IsOutputWired)
                    {
                        if (inputScanned.IsInputWired)
                        {
                            // On failure the scanned output falls back to the default input, or
                            // the type default when unwired.
                            inputScanned.LoadOnStack(generator);
                        }
                        else
                        {
                            generator.EmitLoadDefaultValue(outputScanned.GetStackType());
                        }

                        outputScanned.StoreFromStack(generator);
                    }

                    if (outputReturn.IsOutputWired)
                    {
                        // On failure the whole input string is passed through as the remaining
                        // string.
                        inputScanString.LoadOnStack(generator);
                        outputReturn.StoreFromStack(generator);
                    }

                    generator.MarkLabel(doneLabel);
                }
            }

            Compiled = true;
        }
    }
}
