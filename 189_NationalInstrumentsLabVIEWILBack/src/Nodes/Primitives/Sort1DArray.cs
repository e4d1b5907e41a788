using System;
using System.Linq;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.LabVIEW.Math;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Sorts the elements of an array. If the input array contains duplicate elements, this primitive sorts them in no particular order.
    /// </summary>
    public class Sort1DArray : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the Sort1DArray class.
        /// </summary>
        /// <param name="parent">The Element to which the Node is matched.</param>
        /// <param name="id">Numerical identifier used to map the Node to its corresponding Node.</param>
        public Sort1DArray(Element parent, int id) : base(parent, id, "Sort1DArray")
        {
        }

        /// <summary>
        /// Compiles the node.
        /// </summary>
        /// <param name="generator">Used to generate the Intermediate Language code.</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "IComparable", Justification = "TODO")]
        internal override void Compile(ILGeneratorWrapper generator)
        {
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);

            Terminal outputSortedArray = OutputTerminals.First();

            if (outputSortedArray.IsOutputWired)
            {
                Terminal inputArray = InputTerminals.First();
                IDataType dataType = inputArray.TerminalType;

                IDataType arrayElementType = dataType.GetElementType();

                Label sortLabel = generator.DefineLabel();

                // A null input skips the clone and sort and yields a null output.
                inputArray.LoadOnStack(generator);
                generator.Emit(OpCodes.Brfalse, sortLabel);

                // The sort works on a clone, so the input array is left unchanged.
                generator.EmitArrayClone(inputArray);
                outputSortedArray.StoreFromStack(generator);

                // The clone is loaded as the first argument to Sort.
                outputSortedArray.LoadOnStack(generator);

                // Strings are sorted with the generic Array.Sort and an ordinal comparer.
                // Element types implementing IComparable<T> use the generic Array.Sort<T>.
                // Element types implementing only IComparable use the non-generic Array.Sort.
                // Any other element type cannot be sorted.

                MethodInfo sortMethod = null;
                // Strings use an ordinal comparer, so ordering is case-sensitive and does not
                // depend on culture.
                if (arrayElementType.CompiledType == typeof(String))
                {
                    // Handle as special-case to make sorts case-sensitive.
                    MethodInfo ordinalComparerFromType = typeof(StringComparer).GetProperty("Ordinal").GetGetMethod();
                    // The comparer is pushed after the array, matching the order of Sort's
                    // parameters.
                    generator.EmitCall(ordinalComparerFromType);

                    Type[] sortMethodParams = new Type[] { typeof(string[]), typeof(IComparer<string>) };

                    // Find the generic Sort overload that takes the array and a comparer.
                    foreach (MethodInfo mi in from m in typeof(Array).GetMethods(BindingFlags.Static | BindingFlags.Public)
                                         where m.Name == "Sort"
                                         where m.GetParameters().Count() == 2
                                         where m.IsGenericMethodDefinition
                                         where m.GetGenericArguments().Length == 1
                                         select m)
                    {
                        Boolean isSortMethod = true;
                        sortMethod = mi.MakeGenericMethod(arrayElementType.CompiledType);
                        var sortMethodParamInfo = sortMethod.GetParameters();
                        // Keeps only the overload whose parameters are exactly the array and
                        // IComparer<string>.
                        for (int i = 0; i < sortMethodParams.Length; i++)
                        {
                            if (sortMethodParamInfo[i].ParameterType != sortMethodParams[i])
                            {
                                isSortMethod = false;
                                break;
                            }
                        }
                        if (isSortMethod)
                        {
                            break;
                        }
                    }
                }
                else if (arrayElementType.GetInterface("IComparable`1", false) != null)
                {
                    // The one-parameter generic Sort is taken as the first match.
                    sortMethod = (from m in typeof(Array).GetMethods(BindingFlags.Public | BindingFlags.Static)
                                  where m.Name == "Sort"
                                  where m.GetParameters().Count() == 1
                                  where m.IsGenericMethodDefinition
                                  select m).First();
                    sortMethod = sortMethod.MakeGenericMethod(arrayElementType.CompiledType);
                }
                else if (arrayElementType.GetInterface("IComparable", false) != null)
                {
                    Type[] sortMethodParams = { dataType.CompiledType };
                    // Non-generic Sort is resolved by the array's own type as the parameter type.
                    sortMethod = typeof(Array).GetMethod("Sort", sortMethodParams);
                }
                else
                {
                    // Any other element type fails at compile time rather than at run time.
                    throw new CompileException("Attempting to compare type " + arrayElementType.CompiledType.FullName + " that does not implement IComparable.");
                }

                generator.EmitCall(sortMethod);

                Label doneLabel = generator.DefineLabel();
                generator.Emit(OpCodes.Br_S, doneLabel);

                generator.MarkLabel(sortLabel);
                // Reached only for a null input.
                generator.Emit(OpCodes.Ldnull);
                outputSortedArray.StoreFromStack(generator);

                generator.MarkLabel(doneLabel);
            }

            Compiled = true;
        }
    }
}
