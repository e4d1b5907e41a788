using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler
{
    /// <summary>
    /// Contains helper methods for the back end compiler
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal static class CompilerHelper
    {
        /// <summary>
        /// A mapping between signed math opcodes and unsigned ones
        /// </summary>
        private static readonly Dictionary<OpCode, OpCode> _signedToUnsignedOpCodeMap;

        /// <summary>
        /// Initializes the _signedToUnsignedOpCodeMap_static field
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static CompilerHelper()
        {
            // Filled once per process, before any use of GetUnsignedOpCodeIfNeeded.
            _signedToUnsignedOpCodeMap = new Dictionary<OpCode, OpCode>(26);

            // The way we do this is wrong, but the opcode class doesn't provide a
            // nice mechanism to get a new OpCode from an 8 byte value and its pretty
            // unlikely that the OpCode class will change 
            FieldInfo[] opCodePropertyInfos = typeof(OpCodes).GetFields();

            // Attach the UnsignedSuffix to get the unsigned property infos
            const string unsignedSuffix = "_Un";

            foreach (FieldInfo propertyInfo in opCodePropertyInfos)
            {
                // An opcode field whose name contains "_Un" is paired with the field of the same
                // name without it, e.g. Div_Un with Div and Conv_Ovf_I1_Un with Conv_Ovf_I1.
                int unsignedSuffixIndex = propertyInfo.Name.IndexOf(unsignedSuffix, StringComparison.Ordinal);
                if (unsignedSuffixIndex >= 0)
                {
                    string signedOpName = propertyInfo.Name.Remove(unsignedSuffixIndex, unsignedSuffix.Length);

                    FieldInfo signedInfo = opCodePropertyInfos.FirstOrDefault(x => x.Name.Equals(signedOpName));
                    // A "_Un" field with no signed counterpart is skipped.
                    if (signedInfo != null)
                    {
                        OpCode signedOpCode = (OpCode)signedInfo.GetValue(null);
                        OpCode unsignedOpCode = (OpCode)propertyInfo.GetValue(null);

                        // Add throws on a duplicate key; each signed name arises from only one
                        // "_Un" name, so no duplicates occur.
                        _signedToUnsignedOpCodeMap.Add(signedOpCode, unsignedOpCode);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the roots of the given diagram
        /// </summary>
        /// <param name="diagram">The diagram whose roots need to be found</param>
        /// <returns>A collection of nodes that are roots</returns>
        internal static IEnumerable<Node> FindRoots(Diagram diagram)
        {
            Verifier.VerifyArgumentIsNotNull(diagram, "diagram");

            List<Node> roots = new List<Node>();
            foreach (Node node in diagram.Nodes)
            {
                // A node is a root when none of its input terminals is wired, including nodes with
                // no inputs at all.
                if (node.InputTerminals.Count(terminal => terminal.IsInputWired) == 0)
                {
                    roots.Add(node);
                }
            }

            return roots;
        }

        /// <summary>
        /// Creates an ILGeneratorWrapper from an ILGenerator
        /// </summary>
        /// <param name="generator">The generator to be wrapped</param>
        /// <param name="backEndModelElement">An element within the back end model that has the
        /// xaml generator.</param>
        /// <returns>The ILGeneratorWrapper</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        internal static ILGeneratorWrapper CreateILGeneratorWrapper(ILGenerator generator, Element backEndModelElement)
        {
            // First, we need to get to the root and get the XAML generator
            for (; !(backEndModelElement is Namespace); backEndModelElement = backEndModelElement.Parent)
            {
                /* Null statement */
            }

            IXamlGenerator xamlGenerator = ((Namespace)backEndModelElement).XamlGenerator;

            // Now create the wrapper
            return CreateILGeneratorWrapper(generator, xamlGenerator);
        }

        /// <summary>
        /// Creates an ILGeneratorWrapper from an ILGeneratro
        /// </summary>
        /// <param name="generator">The generator to be wrapped</param>
        /// <param name="xamlGenerator">The xaml generator to use for xaml attribute instantiation</param>
        /// <returns>The wrapped ILGenerator</returns>
        internal static ILGeneratorWrapper CreateILGeneratorWrapper(ILGenerator generator, IXamlGenerator xamlGenerator)
        {
            return new ILGeneratorWrapper(generator, xamlGenerator);
        }

        /// <summary>
        /// Gets the unsigned version of the opcode if needed in the given data type
        /// </summary>
        /// <param name="opcode">The opcoode</param>
        /// <param name="type">The type</param>
        /// <returns>The signed or unsigned op code</returns>
        internal static OpCode GetUnsignedOpCodeIfNeeded(this OpCode opcode, IDataType type)
        {
            OpCode result;
            // The opcode is swapped only for unsigned integer types that have a mapped form; all
            // others are returned unchanged.
            if (NumericDataTypeHelper.IsUnsignedInteger(type) && _signedToUnsignedOpCodeMap.TryGetValue(opcode, out result))
            {
                return result;
            }

            return opcode;
        }
    }
}
