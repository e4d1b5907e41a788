using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>Represents a dependency on the accessor dependee.</summary>
    public abstract class PropertyAccessorDependencyBase : CompileInvalidationDfirDependency
    {
        // constructor is protected so derived class can use it, but external code can't create PropertyAccessorDependencyBase directly, you must use a derived class
        /// <summary>For use by derived constructors only. Construct an instance of <see cref='PropertyAccessorDependencyBase'/>.</summary>
        /// <param name="dependeeName">The name that the dependency resolves to.</param>
        /// <param name="signature">A signature for the Accessor at the time of the dependency.</param>
        /// <param name="mustBeDeployed">Whether or not this dependency signifies that this dependeeName must be deployed.</param>
        protected PropertyAccessorDependencyBase(DfirDependencyName dependeeName, ValriTor signature, bool mustBeDeployed)
            : base(dependeeName, signature, mustBeDeployed)
        {
        }

        /// <summary>Determines whether the first signature is equivalent to the second signature. Two signatures are equivalent if their parameters all match in type, and their declaring types match.</summary>
        /// <param name="firstSignature">The signature to check for equality.</param>
        /// <param name="secondSignature">The signature for comparing against.</param>
        /// <param name="checkThrallMap">Whether or not to check the ThrallMapper for equality.</param>
        /// <returns>True if the signatures match. False otherwise.</returns>
        protected static bool AreSignaturesEquivalent(ValriTor firstSignature, ValriTor secondSignature, bool checkThrallMap)
        {
            // When neither side is a function there are no parameters or declaring types to
            // compare, so any two non-function signatures count as equivalent.
            if (!firstSignature.IsFunction() && !secondSignature.IsFunction())
            {
                // Signature is valid if both are non-function, used for Constants.
                return true;
            }

            // Exactly one side is a function here, so the shapes differ and no further comparison
            // makes sense.
            if (firstSignature.IsFunction() != secondSignature.IsFunction())
            {
                return false;
            }

            var leftParameterTypes = firstSignature.GetParameters();
            var rightParameterTypes = secondSignature.GetParameters();

            // First check to see if the signature has the right number of parameters.
            if (leftParameterTypes.Count != rightParameterTypes.Count)
            {
                return false;
            }

            // Compares the first signature parameter types against the second signature.
            var secondeParamTypesEnumerator = rightParameterTypes.GetEnumerator();
            // Parameters are compared by position; a reordering of otherwise identical parameter
            // types makes the signatures differ.
            foreach (var leftParameterType in leftParameterTypes)
            {
                // Because we checked the count, we know the right parameter types
                // enumerator will be in sync with the left loop
                secondeParamTypesEnumerator.MoveNext();

                if (!MatchesByTypedefQualifiedNameOrType(leftParameterType, secondeParamTypesEnumerator.Current))
                {
                    return false;
                }     
            }

            // The declaring type is compared with the same typedef-aware rule, so a moved or
            // retyped owner breaks equivalence even when every parameter matches.
            if (!MatchesByTypedefQualifiedNameOrType(firstSignature.GetDeclaringType(), secondSignature.GetDeclaringType()))
            {
                return false;
            }

            // The thrall map is only compared on request, so callers that pass false accept
            // signatures differing only in that attribute.
            if (checkThrallMap && firstSignature.GetThrallMapAttribute() != secondSignature.GetThrallMapAttribute())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Two user-defined classes or objects match when their types are equal or they share a
        /// type definition qualified name, so two type instances of one definition still match; any
        /// other pair must be exactly equal.
        /// </summary>
        private static bool MatchesByTypedefQualifiedNameOrType(ValriTor first, ValriTor second)
        {
            if (first.IsUserDefinedClassOrGObject() && second.IsUserDefinedClassOrGObject())
            {
                return first == second || first.GetTypeDefinitionQualifiedName() == second.GetTypeDefinitionQualifiedName();
            }
            return first == second;
        }

        /// <inheritdoc />
        public override InvalidationProperties InvalidationProperties => InvalidationProperties.FrontPanel;
    }

    /// <summary>
    /// A static class containing extension methods used to implement restricted reference semantic analysis.
    /// </summary>
    public static class RestrictedReferencesSemanticAnalysisHelper
    {
        /// <summary>
        /// Checks to see if a restricted reference is being created or deleted using the specified <see cref="Terminal"/>,
        /// and if so adds an error message to the terminal.
        /// </summary>
        /// <param name="inputTerminal">The <see cref="Terminal"/> to check.</param>
        public static void CheckForRestrictedReferenceCreationOrDeletion(this Terminal inputTerminal)
        {
            // A data value reference to a class is treated like the class itself, so wrapping a
            // restricted class in a reference does not avoid the check.
            var dataType = inputTerminal.DataType;

            if (dataType.IsDataValueReference())
            {
                dataType = dataType.GetElementType();
            }

            if (dataType.IsUserDefinedClass())
            {
                var classRestrictingReferences = GetClassThatIsRestrictingReferences(dataType);
                // Only the class that restricts references may create or delete them; a terminal
                // in that class's own code is allowed, any other location gets the message.
                if (!classRestrictingReferences.IsUnset() && (classRestrictingReferences != DeclaringTypeHelper.GetDeclaringType(inputTerminal.DfirRoot)))
                {
                    DfirMessageHelper.SetDfirMessage(inputTerminal, TypeDefinitionUserMessages.RestrictedReference);
                }
            }
        }

        /// <summary>
        /// Gets the class that is restricting references of the provided class. If a base class restricts references of its derived types,
        /// the most distant such base class is returned; otherwise the provided class is returned if it restricts its own references, else Unset.
        /// </summary>
        /// <param name="dataValueType">The data value type to get the class restricting references of.</param>
        /// <returns>The class that is restricting references of the provided class.</returns>
        public static ValriTor GetClassThatIsRestrictingReferences(ValriTor dataValueType)
        {
            if (!dataValueType.IsClass())
            {
                return ValriTor.Unset;
            }

            var firstClassRestrictingReferences = ValriTor.Unset;
            // The walk starts at the base type and stops at the first type that is not a
            // user-defined class, so the provided class itself is never tested here.
            for (var currentClass = dataValueType.GetBaseType(); currentClass.IsUserDefinedClass(); currentClass = currentClass.GetBaseType())
            {
                // Later hits overwrite earlier ones, so the result is the most distant restricting
                // ancestor, e.g. for C : B : A with both A and B restricting derived types, A
                // wins.
                if (currentClass.AreReferencesOfDerivedTypesRestricted())
                {
                    firstClassRestrictingReferences = currentClass;
                }
            }

            // An ancestor restricting derived types takes precedence over the class restricting
            // its own references.
            if (!firstClassRestrictingReferences.IsUnset())
            {
                return firstClassRestrictingReferences;
            }

            if (dataValueType.AreReferencesOfThisClassRestricted())
            {
                return dataValueType;
            }
            else
            {
                return ValriTor.Unset;
            }
        }
    }
}
