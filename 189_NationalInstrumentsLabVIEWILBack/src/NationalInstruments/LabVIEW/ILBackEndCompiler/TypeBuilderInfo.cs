/*
 * Wraps a TypeBuilder defined in a module, along with a static-constructor IL generator that is
 * created on first use and a list of method names already taken on the type. Callers pick a name
 * with NextMethodName and then record it with AddMethodName, because NextMethodName records
 * nothing itself. Once all members are emitted, CreateType closes the static constructor and
 * finalizes the type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class TypeBuilderInfo
    {
        internal TypeBuilderInfo(ModuleBuilder moduleBuilder, string name, TypeAttributes attributes)
        {
            Verifier.VerifyArgumentIsNotNull(moduleBuilder, "moduleBuilder");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            Verifier.VerifyArgumentIsValidEnumValue(attributes, "attributes");

            MethodNames = new List<string>();
            // The type is defined in the module here, at construction, not when CreateType runs.
            TypeBuilder = moduleBuilder.DefineType(name, attributes);
        }

        internal TypeBuilder TypeBuilder { get; set; }

        /// <summary>
        /// Holds every name passed to AddMethodName; NextMethodName reads it to avoid reusing a
        /// name.
        /// </summary>
        System.Collections.Generic.IList<System.String> MethodNames { get; set; }

        ILGenerator _staticConstructorILGenerator;
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification= "This may be called in the future")]
        internal ILGenerator StaticConstructorILGenerator
        {
            get
            {
                // The type initializer is defined only on the first get, and later gets return the
                // same generator, so all static initialization code lands in one body.
                if (_staticConstructorILGenerator == null)
                {
                    var constructorInfo = TypeBuilder.DefineConstructor(
                        MethodAttributes.Static,
                        CallingConventions.Standard,
                        new System.Type[0]);
                    _staticConstructorILGenerator = constructorInfo.GetILGenerator();
                }

                return _staticConstructorILGenerator;

            }
            set
            {
                _staticConstructorILGenerator = value;
            }
        }


        /// <summary>
        /// Creates a new <see cref="Type"/>.
        /// </summary>
        internal void CreateType()
        {
            // The static constructor body is left open for callers to append to, so its closing
            // ret is emitted only here, just before the type is finalized; if the getter was never
            // used, no type initializer exists.
            if (_staticConstructorILGenerator != null)
            {
                _staticConstructorILGenerator.Emit(OpCodes.Ret);
            }
            TypeBuilder.CreateType();
        }

        internal string NextMethodName(string methodName)
        {
            Verifier.VerifyArgumentIsNotNull(methodName, "methodName");
            // Find methodName overloads that have same name and number of parameters
            int suffix = 0;
            foreach (string checkMethodName in MethodNames)
            {
                // Counts every recorded name that begins with methodName. Example: with "Add" and
                // "Add_2" recorded, a request for "Add" gets suffix 1 from "Add"; then "Add_2"
                // parses as 2, so suffix becomes max(2,1)+1 = 3, and the result is "Add_3".
                if (String.CompareOrdinal(methodName, 0, checkMethodName, 0, methodName.Length) == 0)
                {
                    int checkSuffix = 0;
                    // Handle the case where we have overloads and the matched method has a suffix
                    if (checkMethodName.Length > methodName.Length + 1 && checkMethodName[methodName.Length] == '_')
                    {
                        // A suffix that fails to parse leaves checkSuffix at 0, so such a match
                        // still adds one.
                        int.TryParse(checkMethodName.Substring(methodName.Length + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out checkSuffix);
                    }
                    suffix = System.Math.Max(checkSuffix, suffix);
                    suffix++;
                }
            }

            // With no match, the name is returned unchanged.
            if (suffix > 0)
            {
                methodName += "_" + suffix;
            }

            return methodName;
        }

        internal void AddMethodName(string methodName)
        {
            MethodNames.Add(methodName);
        }
    }
}
