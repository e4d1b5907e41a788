/*
 * Classifies function parameters by the flag bits of their call direction and sorts them into a
 * canonical order. The four predicates test the direction against flag masks. The rank method
 * builds on two of them, and the ordering sorts by that rank and then by side index.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.CommonModel
{
    public static class FunctionParameterExtensions
    {
        public static bool IsIn(this IFunctionParameter functionParameter)
        {
            // Keeps only the Passthrough bits and requires exactly Input, so a direction that also
            // has Output within that mask is rejected.
            return (functionParameter.CallDirection & ParameterCallDirection.Passthrough) == ParameterCallDirection.Input;
        }

        public static bool IsInOrInOut(this IFunctionParameter functionParameter)
        {
            // Tests only the Input bit; any other bits are ignored.
            return (functionParameter.CallDirection & ParameterCallDirection.Input) == ParameterCallDirection.Input;
        }

        public static bool IsOut(this IFunctionParameter functionParameter)
        {
            return (functionParameter.CallDirection & ParameterCallDirection.Passthrough) == ParameterCallDirection.Output;
        }

        public static bool IsOutOrInOut(this IFunctionParameter functionParameter)
        {
            return (functionParameter.CallDirection & ParameterCallDirection.Output) == ParameterCallDirection.Output;
        }

        internal static int FunctionParameterDirectionOrder(this IFunctionParameter functionParameter)
        {
            // Checked first so in/out parameters rank with inputs rather than outputs.
            if (functionParameter.IsInOrInOut())
            {
                return 1;
            }
            else if (functionParameter.IsOut())
            {
                return 2;
            }
            else
            {
                // Directions with neither the Input bit nor an output-only value, such as no flags
                // at all, sort last.
                return 3;
            }
        }

        /// <summary>
        /// Get the right canonical order (inputs and in/outs, then outputs, each by side index)
        /// </summary>
        public static IEnumerable<T> CanonicalFunctionParameterOrder<T>(this IEnumerable<T> functionParameters)
        where T : IFunctionParameter
        {
            // An output at side index 0 and an input at side index 5 yield the input first,
            // because rank 1 precedes rank 2 before side index is compared.
            return functionParameters.OrderBy(fp => fp.FunctionParameterDirectionOrder()).ThenBy(fp => fp.SideIndex);
        }
    }
}
