using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.LabVIEW.StringUtilities;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// The Search and Replace String primitive searches an input string for the specified string and replaces the target substring with another string.
    /// </summary>
    public class SearchAndReplaceString : Primitive, IHasErrorTerminals
    {
        /// <summary>
        /// Initializes a new instance of the SearchAndReplaceString class.
        /// </summary>
        /// <param name="parent">The Element to which the Node is matched.</param>
        /// <param name="id">Numerical identifier used to map the Node to its corresponding Node.</param>
        public SearchAndReplaceString(Element parent, int id) : base(parent, id, "SearchAndReplaceString")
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
        /// Gets this node's error input Terminal.
        /// </summary>
        public Terminal ErrorInputTerminal
        {
            get
            {
                return InputTerminals.ElementAt(0);
            }
        }

        /// <summary>
        /// Gets this node's error output Terminal.
        /// </summary>
        public Terminal ErrorOutputTerminal
        {
            get
            {
                return OutputTerminals.ElementAt(0);
            }
        }

        /// <summary>
        /// Compiles the node.
        /// </summary>
        /// <param name="generator">Used to generate the Intermediate Language code.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // Eight inputs and four outputs; the names below bind by position, and error in and
            // error out are at index 0.
            LogicException.Assert(InputTerminals.Count() == 8);
            LogicException.Assert(OutputTerminals.Count() == 4);

            Terminal resultString = InputTerminals.ElementAt(7);
            Terminal ignoreCase = InputTerminals.ElementAt(6);
            Terminal outLength = InputTerminals.ElementAt(5);
            Terminal offset = InputTerminals.ElementAt(4);
            Terminal numReplaced = OutputTerminals.ElementAt(3);
            Terminal replacementString = InputTerminals.ElementAt(3);
            Terminal searchString = InputTerminals.ElementAt(2);
            Terminal outString = OutputTerminals.ElementAt(2);
            Terminal inString = InputTerminals.ElementAt(1);
            Terminal outOffset = OutputTerminals.ElementAt(1);
            Terminal errorIn = InputTerminals.ElementAt(0);
            Terminal errorOut = OutputTerminals.ElementAt(0);

            ErrorHandlingCodeGenerator ehg = new ErrorHandlingCodeGenerator(generator, this);

            // Emits the error preamble before the call so an incoming error is handled ahead of
            // the work.
            ehg.GenerateErrorHandlingPreamble(true);

            // The order here must match the runtime Invoke signature, which differs from the
            // terminal order.
            List<IStackObject> invokeMethodParamsList = new List<IStackObject>()
            {
                resultString, ignoreCase, outLength,
                offset,
                numReplaced, replacementString,
                searchString, outString,
                inString, outOffset, errorIn
            };

            //Get the static invoke method and emit the method call
            IMethodInfo invokeMethod = BuiltinMethodInfo
                .FromMethodInfo(typeof(SearchAndReplace).GetMethod("Invoke"));

            generator.EmitMethodCall(invokeMethod, null, invokeMethodParamsList, false);

            // The error code is always stored as the default value, so the postamble sees no error
            // from this call.
            LocalStackObject funcParamError = new LocalStackObject(typeof(RuntimeErrorCode), generator);
            generator.LoadConstantOnTheStack(default(RuntimeErrorCode));
            funcParamError.StoreFromStack(generator);

            ehg.GenerateErrorHandlingPostamble(funcParamError);

            Compiled = true;
        }
    }
}
