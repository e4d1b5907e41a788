/*
 * Builds the palette display name for a .NET method type by walking its ValriTor with a recursive
 * visitor, and returns an empty string for anything that is not a method. The walker keeps one
 * Result string: each leaf visit overwrites it, and parameter and array visits append to it after
 * the base visit. The function visit collects each parameter's Result in turn, then replaces
 * Result with the method name and the joined list. For example, a method Read with a by-ref Byte
 * parameter named count and a parameter of kind-only type gives "Read(Byte& count, <type text>
 * <name>)".
 */
using NationalInstruments.DataTypes;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Provides methods to help in the generation of .NET Interface palette element display names
    /// </summary>
    public static class DotNetInterfacePaletteDisplayGenerator
    {
        /// <summary>
        /// Gets the palette display name for a .NET entrypoint represented by the type.
        /// </summary>
        /// <param name="type">The type to get the display name for.</param>
        /// <returns>The palette display name for the entrypoint.</returns>
        public static string GetEntryPointDisplayName(ValriTor type)
        {
            if (type.IsDotNetMethod())
            {
                // A new walker is created for each call because it keeps state in Result.
                var dotNetEntryPointTypeWalker = new DotNetEntryPointTypeWalker();
                return dotNetEntryPointTypeWalker.GetEntryPointDisplayName(type);
            }
            return string.Empty;
        }

        /// <summary>
        /// Generates a entry point display name from an entry point type signature without needing a model for the .NET entry point.
        /// The goal is to match the display name generated in DotNetEntryPointModel.GetTerseIdentifier.
        /// </summary>
        private class DotNetEntryPointTypeWalker : RecursiveTypeSafeWalker
        {
            private const string Int8TypeName = "SByte";
            private const string ByRefOrOutParameterSuffix = "&";
            private const string UInt8TypeName = "Byte";
            private const string VariableArraySuffix = "[]";

            /// <summary>
            /// Scratch value for the current visit, so it must be read right after each dispatch,
            /// before the next visit overwrites it.
            /// </summary>
            private string Result { get; set; }

            public string GetEntryPointDisplayName(ValriTor type)
            {
                DispatchToType(new VisitedValriTor(type));
                return Result;
            }

            public override void VisitComposite(VisitedValriTor type)
            {
                // Keeps only the text after the last '.', so "A.B.Widget" becomes "Widget".
                Result = type.VisitedType.ToString().Split('.').Last();
            }

            public override void VisitFunction(VisitedValriTor type)
            {
                // GetParametersRepresentation is lazy, so string.Join drives it: each parameter's
                // visit overwrites Result, which is then yielded before the next parameter is
                // visited.
                var parameterRepresentations = string.Join(", ", GetParametersRepresentation(type.VisitedType.GetParameters()));
                // Replaces the last parameter's text with "Name(p1, p2)", formatted with the
                // invariant culture.
                Result = string.Format(CultureInfo.InvariantCulture, "{0}({1})", type.VisitedType.GetUserDefinedName(), parameterRepresentations);
            }

            public override void VisitInt8(VisitedValriTor type)
            {
                Result = Int8TypeName;
            }

            protected override void VisitKindWithNoTypeProperties(VisitedValriTor type)
            {
                // Fallback for kinds with no type properties, which uses the type's ToString text.
                Result = type.VisitedType.ToString();
            }

            public override void VisitParameter(VisitedValriTor type)
            {
                // The base visit sets Result to the parameter's type text first; then the suffix
                // and name are appended, for example "Byte", then "Byte&", then "Byte& count".
                base.VisitParameter(type);
                if (IsPassByRefOrOutParameter(type))
                {
                    Result += ByRefOrOutParameterSuffix;
                }
                GenerateStringForParameterName(type);
            }

            public override void VisitSizedArray(VisitedValriTor type)
            {
                base.VisitSizedArray(type);
                // Appended after the base visit has written the element's text, so a sized array
                // of Byte shows as "Byte[]", the same as a variable array.
                Result += VariableArraySuffix;
            }

            public override void VisitUInt8(VisitedValriTor type)
            {
                Result = UInt8TypeName;
            }

            public override void VisitVariableArray(VisitedValriTor type)
            {
                base.VisitVariableArray(type);
                Result += VariableArraySuffix;
            }

            private IEnumerable<string> GetParametersRepresentation(IReadOnlyCollection<ValriTor> sequence)
            {
                foreach (var parameter in sequence)
                {
                    // Visits the parameter with this same walker, which sets Result through
                    // VisitParameter.
                    parameter.AcceptVisitor(this);
                    yield return Result;
                }
            }

            private void GenerateStringForParameterName(VisitedValriTor type)
            {
                var parameterName = type.VisitedType.GetName();
                Result = Result + " " + parameterName;
            }

            private bool IsPassByRefOrOutParameter(VisitedValriTor type)
            {
                var inputPassingRule = type.VisitedType.GetInputParameterPassingRule();
                var outputPassingRule = type.VisitedType.GetOutputParameterPassingRule();

                // Both rules must be set; a parameter with only an input rule or only an output
                // rule gets no "&".
                return (inputPassingRule != NIParameterPassingRule.None) && (outputPassingRule != NIParameterPassingRule.None);
            }
        }
    }
}
