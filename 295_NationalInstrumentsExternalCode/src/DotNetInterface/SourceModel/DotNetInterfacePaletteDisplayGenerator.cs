using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.ExternalCode.DotNetInterface.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    /// <summary>
    /// Class that implements the generation of the DotNetInterface functions display name.
    /// </summary>
    static class DotNetInterfacePaletteDisplayGenerator
    {
        /// <summary>
        /// Gets the DotNetInterface entry point display name.
        /// </summary>
        /// <param name="entryPointModel">The DotNet entry point model.</param>
        /// <returns>The display name for the passed in DotNet entry point model.</returns>
        public static string GetEntryPointDisplayName(DotNetEntryPoint entryPointModel)
        {
            DotNetEntryPointTypeWalker typeWalker = new DotNetEntryPointTypeWalker();

            var parameterDisplayNames = new List<string>();

            // The return parameter is left out of the signature, and OfType skips parameters of
            // any other model type.
            foreach (DotNetEntryPointParameter parameter in entryPointModel.Parameters.OfType<DotNetEntryPointParameter>().Where(p => !p.IsReturnParameter))
            {
                parameterDisplayNames.Add(typeWalker.GetEntryPointParameterDisplayName(parameter));
            }

            string paramaterString = string.Join(", ", parameterDisplayNames);

            // With no non-return parameters this gives "Name()". Otherwise, for example,
            // "Read(Byte[] buffer, SByte& flag)".
            return entryPointModel.Symbol + "(" + paramaterString + ")";
        }

        private class DotNetEntryPointTypeWalker : RecursiveTypeSafeWalker
        {
            /// <summary>
            /// The walker instance is shared by every parameter of one entry point. Leaf visits
            /// assign Result rather than append to it, so each parameter starts from its own type
            /// name.
            /// </summary>
            private string Result { get; set; }

            private const string Int8TypeName = "SByte";
            private const string ByRefOrOutParameterSuffix = "&";
            private const string UInt8TypeName = "Byte";
            private const string VariableArraySuffix = "[]";
            
            /// <summary>
            /// Gets the entry point parameter display name.
            /// </summary>
            /// <param name="entryPointParameter">The entry point parameter.</param>
            /// <returns>The display name of the passed in entry point pararmeter.</returns>
            public string GetEntryPointParameterDisplayName(DotNetEntryPointParameter entryPointParameter)
            {
                ValriTor parameterType = entryPointParameter.ParameterDataType.DiagramParameterType();
                var enumTypeParameter = entryPointParameter.ParameterDataType as DotNetEnumParameterDataType;
                if (enumTypeParameter != null)
                {
                    // Enum parameters are walked through their enum type, so VisitTypedef can show
                    // the enumeration's own name.
                    parameterType = enumTypeParameter.ParameterEnumType;
                }

                // We still use DispatchToType directly instead of calling Walk because we want to avoid the
                //      visitor automatically collapsing a typedef to its underlying type.
                DispatchToType(new VisitedValriTor(parameterType));
                
                // Any passing rule other than NotUsed counts as by-reference or output. The marker
                // goes on the type, before the parameter name.
                if (IsPassByRefOrOutParameter(entryPointParameter))
                {
                    Result += ByRefOrOutParameterSuffix;
                }

                Result += " " + entryPointParameter.Name;

                return Result;
            }

            /// <summary>
            /// Composite parameter - This returns the last segment of the composite type name.
            /// </summary>
            /// <param name="type">The type to display.</param>
            public override void VisitComposite(VisitedValriTor type)
            {
                // Only the last dotted segment is kept, so a type name such as "A.B.C" shows as
                // "C".
                this.Result = type.VisitedType.ToString().Split('.').Last();
            }

            /// <summary>
            /// Int8 parameter.
            /// </summary>
            /// <param name="type">The type to display.</param>
            public override void VisitInt8(VisitedValriTor type)
            {
                this.Result = Int8TypeName;
            }

            /// <summary>
            /// Visit Types that have no additional type-specific data.
            /// </summary>
            /// <param name="type">The type to display.</param>
            override protected void VisitKindWithNoTypeProperties(VisitedValriTor type)
            {
                this.Result = type.VisitedType.ToString();
            }

            /// <summary>
            /// Sized Array parameter.
            /// </summary>
            /// <param name="type">The type to display.</param>
            public override void VisitSizedArray(VisitedValriTor type)
            {
                // The base visit sets Result to the element type's name first. Appending the
                // suffix before this call would be overwritten.
                base.VisitSizedArray(type);

                // Sized arrays get the same "[]" suffix as variable arrays, so no size is shown.
                this.Result += VariableArraySuffix;
            }

            public override void VisitUInt8(VisitedValriTor type)
            {
                this.Result = UInt8TypeName;
            }

            /// <summary>
            /// This function is for parsing a variable-length array.
            /// </summary>
            /// <param name="type">The type to display.</param>
            public override void VisitVariableArray(VisitedValriTor type)
            {
                base.VisitVariableArray(type);
                
                this.Result += VariableArraySuffix;
            }

            /// <summary>
            /// Visits a typedef, in this case changing the display to the typedef name instead of the underlying type.
            /// </summary>
            /// <param name="type">The type.</param>
            public override void VisitTypedef(VisitedValriTor type)
            {
                // Only enumeration typedefs show the typedef name. Every other typedef goes to the
                // base visit.
                if (type.VisitedType.GetUnderlyingType().IsEnumeration())
                {
                    this.Result = type.VisitedType.GetTypedefName();
                }
                else
                {
                    base.VisitTypedef(type);
                }
            }

            private bool IsPassByRefOrOutParameter(DotNetEntryPointParameter parameter)
            {
                return parameter.OutputPassingRule != NIParameterPassingRule.NotAllowed;
            }
        }
    }
}
