using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A helper class for <see cref="DfirRoot"/>s that represent type definitions.
    /// </summary>
    public static class TypeDefinitionHelper
    {
        /// <summary>
        /// Each token name is a fixed string key on the DfirRoot; renaming one makes values stored
        /// under the old name unreachable through these helpers.
        /// </summary>
        private static readonly AttributeDescriptor _typeTokenName = new AttributeDescriptor("NationalInstruments.Dfir.TypeDefinitionHelper.Type", false);
        private static readonly AttributeDescriptor _isValidTokenName = new AttributeDescriptor("NationalInstruments.Dfir.TypeDefinitionHelper.IsValid", false);
        private static readonly AttributeDescriptor _parentCompileSpecificationTokenName = new AttributeDescriptor("NationalInstruments.Dfir.TypeDefinitionHelper.ParentCompileSpecification", false);
        private static readonly AttributeDescriptor _defaultValueTokenName = new AttributeDescriptor("NationalInstruments.Dfir.TypeDefinitionHelper.DefaultValue", false);
        private static readonly AttributeDescriptor _functionsTokenName = new AttributeDescriptor("NationalInstruments.Dfir.TypeDefinitionHelper.Functions", false);

        /// <summary>
        /// Gets the type that this <paramref name="dfirRoot"/> presents.
        /// </summary>
        /// <param name="dfirRoot">The root of this <see cref="DfirRoot"/>.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="dfirRoot"/> is null.</exception>
        /// <exception cref="InvalidOperationException">The <paramref name="dfirRoot"/> does not have its <see cref="DfirRoot.RuntimeType"/> set to <see cref="DfirRootRuntimeType.TypeType"/>.</exception>
        /// <returns>The value of the <see cref="DfirRoot"/>'s <see cref="_typeTokenName"/>.</returns>
        public static ValriTor GetTypeDefinitionDfirRootType(this DfirRoot dfirRoot)
        {
            // Every accessor checks the runtime type first, so a non-type DfirRoot throws before
            // any attribute token is created on it.
            dfirRoot.VerifyRuntimeTypeIsTypeType();
            // GetOrCreate means reading before any set still registers the token and yields the
            // attribute's default rather than failing.
            return dfirRoot.GetOrCreateNamedAttributeToken<ValriTor>(_typeTokenName).GetAttribute(dfirRoot);
        }

        /// <summary>
        /// Sets the type that this <paramref name="dfirRoot"/> presents.
        /// </summary>
        /// <param name="dfirRoot">The root of this <see cref="DfirRoot"/>.</param>
        /// <param name="type">The value to which to set the <see cref="DfirRoot"/>'s <see cref="_typeTokenName"/>.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="dfirRoot"/> is null.</exception>
        /// <exception cref="InvalidOperationException">The <paramref name="dfirRoot"/> does not have its <see cref="DfirRoot.RuntimeType"/> set to <see cref="DfirRootRuntimeType.TypeType"/>.</exception>
        public static void SetTypeDefinitionDfirRootType(this DfirRoot dfirRoot, ValriTor type)
        {
            dfirRoot.VerifyRuntimeTypeIsTypeType();
            dfirRoot.GetOrCreateNamedAttributeToken<ValriTor>(_typeTokenName).SetAttribute(dfirRoot, type);
        }

        /// <summary>
        /// Gets whether the type <paramref name="dfirRoot"/> represents is valid.
        /// </summary>
        /// <param name="dfirRoot">The root of this <see cref="DfirRoot"/>.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="dfirRoot"/> is null.</exception>
        /// <exception cref="InvalidOperationException">The <paramref name="dfirRoot"/> does not have its <see cref="DfirRoot.RuntimeType"/> set to <see cref="DfirRootRuntimeType.TypeType"/>.</exception>
        /// <returns>The value of the <see cref="DfirRoot"/>'s <see cref="_isValidTokenName"/>.</returns>
        public static bool IsTypeDefinitionTypeValid(this DfirRoot dfirRoot)
        {
            dfirRoot.VerifyRuntimeTypeIsTypeType();
            // Reading before SetIsTypeDefinitionTypeValid returns the token's default instead of
            // throwing.
            return dfirRoot.GetOrCreateNamedAttributeToken<bool>(_isValidTokenName).GetAttribute(dfirRoot);
        }

        /// <summary>
        /// Sets whether the type that this <paramref name="dfirRoot"/> presents is valid.
        /// </summary>
        /// <param name="dfirRoot">The root of this <see cref="DfirRoot"/>.</param>
        /// <param name="isValid">The value to which to set the <see cref="DfirRoot"/>'s <see cref="_isValidTokenName"/>.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="dfirRoot"/> is null.</exception>
        /// <exception cref="InvalidOperationException">The <paramref name="dfirRoot"/> does not have its <see cref="DfirRoot.RuntimeType"/> set to <see cref="DfirRootRuntimeType.TypeType"/>.</exception>
        public static void SetIsTypeDefinitionTypeValid(this DfirRoot dfirRoot, bool isValid)
        {
            dfirRoot.VerifyRuntimeTypeIsTypeType();
            dfirRoot.GetOrCreateNamedAttributeToken<bool>(_isValidTokenName).SetAttribute(dfirRoot, isValid);
        }

        /// <summary>
        /// Gets the parent class <see cref="CompileSpecification"/> of the class or typedef this <paramref name="dfirRoot"/> presents.
        /// </summary>
        /// <param name="dfirRoot">The root of this <see cref="DfirRoot"/>.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="dfirRoot"/> is null.</exception>
        /// <exception cref="InvalidOperationException">The <paramref name="dfirRoot"/> does not have its <see cref="DfirRoot.RuntimeType"/> set to <see cref="DfirRootRuntimeType.TypeType"/>.</exception>
        /// <returns>The value of the <see cref="DfirRoot"/>'s <see cref="_parentCompileSpecificationTokenName"/>.</returns>
        public static CompileSpecification GetParentClassCompileSpecification(this DfirRoot dfirRoot)
        {
            dfirRoot.VerifyRuntimeTypeIsTypeType();
            // The CompileSpecification is stored inside a CompileSpecificationWrapper, so the
            // getter unwraps it with Value and the setter must wrap it in the same type.
            return dfirRoot.GetOrCreateNamedAttributeToken<CompileSpecificationWrapper>(_parentCompileSpecificationTokenName).GetAttribute(dfirRoot).Value;
        }

        /// <summary>
        /// Sets the parent class <see cref="CompileSpecification"/> of the class or typedef this <paramref name="dfirRoot"/> presents.
        /// </summary>
        /// <param name="dfirRoot">The root of this <see cref="DfirRoot"/>.</param>
        /// <param name="parentCompileSpecification">The value to which to set the <see cref="DfirRoot"/>'s <see cref="_parentCompileSpecificationTokenName"/>.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="dfirRoot"/> is null.</exception>
        /// <exception cref="InvalidOperationException">The <paramref name="dfirRoot"/> does not have its <see cref="DfirRoot.RuntimeType"/> set to <see cref="DfirRootRuntimeType.TypeType"/>.</exception>
        public static void SetParentClassCompileSpecification(this DfirRoot dfirRoot, CompileSpecification parentCompileSpecification)
        {
            dfirRoot.VerifyRuntimeTypeIsTypeType();
            // A new wrapper is made on each set; the token is typed as the wrapper, so storing a
            // bare CompileSpecification here would not match the getter.
            dfirRoot.GetOrCreateNamedAttributeToken<CompileSpecificationWrapper>(_parentCompileSpecificationTokenName).SetAttribute(dfirRoot, new CompileSpecificationWrapper(parentCompileSpecification));
        }

        /// <summary>
        /// Gets the default value of the type this <paramref name="dfirRoot"/> presents.
        /// Note that this will be null if the <paramref name="dfirRoot"/> does not have a default
        /// </summary>
        /// <param name="dfirRoot">The root of this <see cref="DfirRoot"/>.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="dfirRoot"/> is null.</exception>
        /// <exception cref="InvalidOperationException">The <paramref name="dfirRoot"/> does not have its <see cref="DfirRoot.RuntimeType"/> set to <see cref="DfirRootRuntimeType.TypeType"/>.</exception>
        /// <returns>The value of the <see cref="DfirRoot"/>'s <see cref="_defaultValueTokenName"/>.</returns>
        public static object GetTypeDefinitionDefaultValue(this DfirRoot dfirRoot)
        {
            dfirRoot.VerifyRuntimeTypeIsTypeType();
            // The default value uses a Has check instead of GetOrCreate, so reading never
            // registers the token on a root that was never given a default.
            if (dfirRoot.HasNamedBaseAttributeToken(_defaultValueTokenName))
            {
                return dfirRoot.GetNamedAttributeToken<object>(_defaultValueTokenName).GetAttribute(dfirRoot);
            }
            // Null here means no default was ever set, which callers cannot tell apart from a
            // default explicitly set to null.
            return null;
        }

        /// <summary>
        /// Sets the default value of the type this <paramref name="dfirRoot"/> presents.
        /// </summary>
        /// <param name="dfirRoot">The root of this <see cref="DfirRoot"/>.</param>
        /// <param name="defaultValue">The value to which to set the <see cref="DfirRoot"/>'s <see cref="_defaultValueTokenName"/>.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="dfirRoot"/> is null.</exception>
        /// <exception cref="InvalidOperationException">The <paramref name="dfirRoot"/> does not have its <see cref="DfirRoot.RuntimeType"/> set to <see cref="DfirRootRuntimeType.TypeType"/>.</exception>
        public static void SetTypeDefinitionDefaultValue(this DfirRoot dfirRoot, object defaultValue)
        {
            dfirRoot.VerifyRuntimeTypeIsTypeType();
            dfirRoot.GetOrCreateNamedAttributeToken<object>(_defaultValueTokenName).SetAttribute(dfirRoot, defaultValue);
        }

        /// <summary>
        /// Gets all the functions defined by this <paramref name="dfirRoot"/>. The dictionary maps name to <see cref="ValriTor"/>. Note that these are not the method types, but the types the owning LabVIEW class expects to find on those methods.
        /// Note that this will be an empty dictionary, never null, if the library does not declare any functions, which is the common case.
        /// </summary>
        /// <param name="dfirRoot">The root of this <see cref="DfirRoot"/>.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="dfirRoot"/> is null.</exception>
        /// <exception cref="InvalidOperationException">The <paramref name="dfirRoot"/> does not have its <see cref="DfirRoot.RuntimeType"/> set to <see cref="DfirRootRuntimeType.TypeType"/>.</exception>
        /// <returns>The value of the <see cref="DfirRoot"/>'s <see cref="_functionsTokenName"/>.</returns>
        public static Dictionary<string, ValriTor> GetTypeDefinitionFunctions(this DfirRoot dfirRoot)
        {
            dfirRoot.VerifyRuntimeTypeIsTypeType();
            // As with the default value, a read does not create the token, so roots with no
            // functions stay without one.
            if (dfirRoot.HasNamedBaseAttributeToken(_functionsTokenName))
            {
                return dfirRoot.GetNamedAttributeToken<Dictionary<string, ValriTor>>(_functionsTokenName).GetAttribute(dfirRoot);
            }
            // A fresh empty dictionary is returned on each call when none was stored; adding to it
            // does not store anything on the root.
            return new Dictionary<string, ValriTor>();
        }

        /// <summary>
        /// Sets the functions defined by this <paramref name="dfirRoot"/>. The <paramref name="functions"/> dictionary maps name to <see cref="ValriTor"/>. Note that these are not the method types, but the types the owning LabVIEW class expects to find on those methods.
        /// </summary>
        /// <param name="dfirRoot">The root of this <see cref="DfirRoot"/>.</param>
        /// <param name="functions">The value to which to set the <see cref="DfirRoot"/>'s <see cref="_functionsTokenName"/>.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="dfirRoot"/> is null.</exception>
        /// <exception cref="InvalidOperationException">The <paramref name="dfirRoot"/> does not have its <see cref="DfirRoot.RuntimeType"/> set to <see cref="DfirRootRuntimeType.TypeType"/>.</exception>
        public static void SetTypeDefinitionFunctions(this DfirRoot dfirRoot, Dictionary<string, ValriTor> functions)
        {
            dfirRoot.VerifyRuntimeTypeIsTypeType();
            // The dictionary instance is stored as given, so changes the caller makes to it
            // afterwards are visible through the getter.
            dfirRoot.GetOrCreateNamedAttributeToken<Dictionary<string, ValriTor>>(_functionsTokenName).SetAttribute(dfirRoot, functions);
        }

        /// <summary>
        /// Creates a method type that will be used for a property access poser expected by the type in its property access
        /// </summary>
        /// <param name="methodCallTargetName">The <see cref="CompilableDefinitionName"/> representing this poser.</param>
        /// <param name="instanceDataType">The data type of the instance that owns this property or method.</param>
        /// <param name="propertyType">The type of the data being read or written from the property.</param>
        /// <param name="fieldAccess">Whether the owner allows read access, write access, or both.</param>
        public static ValriTor CreatePlaceholderMethodTypeForPropertyAccess(
            this CompilableDefinitionName methodCallTargetName,
            ValriTor instanceDataType,
            ValriTor propertyType,
            NIFieldAccessPolicies fieldAccess)
        {
            // The parameter list is built first because the method type is created from it
            // together with the instance type.
            IReadOnlyList<CompileSignatureParameter> signatureParameters = CreateDefaultPropertyAccessorParameters(instanceDataType, propertyType, fieldAccess);
            return DfirMethodType.CreateDfirMethodType(methodCallTargetName, signatureParameters, instanceDataType);
        }

        private static void VerifyRuntimeTypeIsTypeType(this DfirRoot dfirRoot)
        {
            // The instance is passed to Verify as the checked value, so a null dfirRoot throws
            // when RuntimeType is read for the condition.
            Verifier.Verify(dfirRoot, dfirRoot.RuntimeType == DfirRootRuntimeType.TypeType, ExceptionGenerator.InvalidOperation, $"{nameof(dfirRoot)} does not have its {nameof(DfirRoot.RuntimeType)} " +
                $"set to {nameof(DfirRootRuntimeType.TypeType)}.");
        }

        /// <summary>
        /// The five parameters get connector indices 0 to 4 in list order through the shared
        /// running index, so reordering the entries renumbers them.
        /// </summary>
        private static IReadOnlyList<CompileSignatureParameter> CreateDefaultPropertyAccessorParameters(ValriTor classInstanceType, ValriTor fieldType, NIFieldAccessPolicies fieldAccess)
        {
            // Starts at 0 and is advanced by each Define call, one per parameter.
            int idx = 0;
            // Layout: instance in and out on side index 0, the field on side index 1, error in and
            // out on side index 3.
            return new[] {
                    DefineInput(0, classInstanceType, NIParameterPassingRule.Required, ref idx),
                    DefineOutput(0, classInstanceType, NIParameterPassingRule.Recommended, ref idx),
                    DefineFieldDataAccessParameter(1, fieldType, fieldAccess, ref idx),
                    DefineInput(3, SolvaNia.Error, NIParameterPassingRule.Recommended, ref idx),
                    DefineOutput(3, SolvaNia.Error, NIParameterPassingRule.Recommended, ref idx),
                };
        }

        private static CompileSignatureParameter DefineFieldDataAccessParameter(int sideIndex, ValriTor fieldType, NIFieldAccessPolicies fieldAccess, ref int runningIndex)
        {
            // Only exactly Write becomes an input; Read and any other policy value, including
            // combined read-write, become an output.
            bool isWrite = fieldAccess == NIFieldAccessPolicies.Write;

            // A written field must be wired, so it is Required; a read field output is only
            // Recommended.
            var passingRule = fieldAccess == NIFieldAccessPolicies.Write ? NIParameterPassingRule.Required : NIParameterPassingRule.Recommended;

            return isWrite ? DefineInput(sideIndex, fieldType, passingRule, ref runningIndex) : DefineOutput(sideIndex, fieldType, passingRule, ref runningIndex);
        }


        private static CompileSignatureParameter DefineInput(
            int sideIndex,
            ValriTor type,
            NIParameterPassingRule rule,
            ref int runningIndex)
        {
            // The side and index string serves as both the name and the identifier of the
            // parameter.
            string terminalIdentifier = new SideIndex(TerminalSide.Left, sideIndex).ToString();

            // Inputs take the given rule for input use and never allow output use.
            return new CompileSignatureParameter(
                terminalIdentifier,
                terminalIdentifier,
                type,
                rule,
                NIParameterPassingRule.NotAllowed,
                runningIndex++);
        }


        private static CompileSignatureParameter DefineOutput(
            int sideIndex,
            ValriTor type,
            NIParameterPassingRule rule,
            ref int runningIndex)
        {
            // Outputs use the side and index string as both name and identifier, like inputs.
            string terminalIdentifier = new SideIndex(TerminalSide.Right, sideIndex).ToString();

            // The rule argument is ignored here: outputs always get NotAllowed for input use and
            // Recommended for output use.
            return new CompileSignatureParameter(
                terminalIdentifier,
                terminalIdentifier,
                type,
                NIParameterPassingRule.NotAllowed,
                NIParameterPassingRule.Recommended,
                runningIndex++);
        }
    }
}
