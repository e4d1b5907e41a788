using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The copy rules of type propagation: how a value of a source type copies into a place of a destination type (a
    /// wire's source into a sink terminal), as a <see cref="CopyCompareResult"/> (the same, a coercion shown as a
    /// coercion dot, or an error that breaks the wire).
    /// </summary>
    public static class CompareDataTypes
    {
        /// <summary>
        /// Compares <paramref name="sourceType"/> with <paramref name="destinationType"/> for a copy:
        /// <list type="bullet">
        /// <item>equal types (also once a type definition or an ephemeral guess is taken off) are <see cref="CopyCompareResult.Equal"/>;
        /// a type not known yet (unset or void source) is <see cref="CopyCompareResult.NotOriented"/>;</item>
        /// <item>numbers copy with a coercion: <see cref="CopyCompareResult.ImplicitWidening"/> when the destination holds every
        /// value, else the kind of narrowing (integer, fixed-point, floating-point, other numeric); two enumerations of different
        /// items conflict, and a complex number doesn't copy into a real one;</item>
        /// <item>anything copies into a variant with a coercion;</item>
        /// <item>arrays copy element by element when their ranks match (a fixed size into a different one is a size mismatch, a
        /// fixed size into a variable one or back is equivalent); a scalar doesn't copy into an array;</item>
        /// <item>clusters copy field by field when they have as many fields;</item>
        /// <item>a class copies into one of its ancestors; other classes are incompatible;</item>
        /// <item>other different types mismatch.</item>
        /// </list>
        /// </summary>
        /// <param name="sourceType">The type of the value.</param>
        /// <param name="destinationType">The type of the place it goes.</param>
        /// <returns>The result.</returns>
        public static CopyCompareResult CompareTypesForCopy(ValriTor sourceType, ValriTor destinationType)
        {
            if (sourceType.Equals(destinationType))
            {
                return CopyCompareResult.Equal;
            }
            if (sourceType.IsUnset() || destinationType.IsUnset())
            {
                return CopyCompareResult.NotOriented;
            }

            var source = sourceType.RemoveEphemeralIfIsEphemeral();
            var destination = destinationType.RemoveEphemeralIfIsEphemeral();
            if (source.Equals(destination))
            {
                return CopyCompareResult.Equal;
            }

            if (destination.IsVoid())
            {
                return source.IsVoid() ? CopyCompareResult.Equal : CopyCompareResult.TypeConflictRequiredTypeVoid;
            }
            if (source.IsVoid())
            {
                return CopyCompareResult.NotOriented;
            }

            // A type definition copies as the type it names.
            if (source.IsTypedef() || destination.IsTypedef())
            {
                var underlyingSource = source.GetUnderlyingTypeIfTypeDefinition();
                var underlyingDestination = destination.GetUnderlyingTypeIfTypeDefinition();
                if (!underlyingSource.Equals(source) || !underlyingDestination.Equals(destination))
                {
                    return CompareTypesForCopy(underlyingSource, underlyingDestination);
                }
            }

            if (destination.IsVariant())
            {
                return CopyCompareResult.ImplicitWidening;
            }

            if (source.IsArray() || destination.IsArray())
            {
                return CompareArraysForCopy(source, destination);
            }

            if (source.IsCluster() && destination.IsCluster())
            {
                return CompareClustersForCopy(source, destination);
            }

            if (IsScalarNumber(source) && IsScalarNumber(destination))
            {
                return CompareNumbersForCopy(source, destination);
            }

            if (source.IsClassOrInterface() && destination.IsClassOrInterface())
            {
                return source.GetAllAncestorInterfacesAndClasses().Contains(destination)
                    ? CopyCompareResult.ImplicitClassWidening
                    : CopyCompareResult.Incompatible;
            }

            return CopyCompareResult.TypeMismatch;
        }

        /// <summary>
        /// Gets whether the CLR type <paramref name="sourceType"/> converts implicitly into <paramref name="destinationType"/>:
        /// an implicit conversion operator declared on either type takes exactly a <paramref name="sourceType"/> and
        /// returns a <paramref name="destinationType"/>.
        /// </summary>
        /// <param name="sourceType">The type converted.</param>
        /// <param name="destinationType">The type converted to.</param>
        /// <returns>Whether such an operator exists.</returns>
        public static bool ImplicitConversionExists(Type sourceType, Type destinationType)
        {
            if (sourceType == null || destinationType == null)
            {
                return false;
            }
            return HasImplicitOperator(sourceType, sourceType, destinationType)
                || HasImplicitOperator(destinationType, sourceType, destinationType);
        }

        /// <summary>
        /// Gets whether two user-defined classes of the same type definition are equivalent: the same fields (names and
        /// types, in order) and the same ancestors.
        /// </summary>
        /// <param name="type1">One class.</param>
        /// <param name="type2">The other class.</param>
        /// <returns>Whether they are equivalent.</returns>
        public static bool CompareUserDefinedClassesForEquivalence(ValriTor type1, ValriTor type2)
        {
            if (type1.Equals(type2))
            {
                return true;
            }
            if (type1.IsUnset() || type2.IsUnset())
            {
                return false;
            }
            var fields1 = type1.GetFields().ToList();
            var fields2 = type2.GetFields().ToList();
            if (fields1.Count != fields2.Count)
            {
                return false;
            }
            for (int i = 0; i < fields1.Count; ++i)
            {
                if (fields1[i].GetName() != fields2[i].GetName() || !fields1[i].GetDataType().Equals(fields2[i].GetDataType()))
                {
                    return false;
                }
            }
            var ancestors1 = type1.GetAllAncestorInterfacesAndClasses().Select(ancestor => ancestor.GetTypeDefinitionQualifiedName());
            var ancestors2 = type2.GetAllAncestorInterfacesAndClasses().Select(ancestor => ancestor.GetTypeDefinitionQualifiedName());
            return ancestors1.SequenceEqual(ancestors2);
        }

        private static bool HasImplicitOperator(Type declaringType, Type sourceType, Type destinationType)
        {
            foreach (MethodInfo methodInfo in declaringType.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if (methodInfo.Name == "op_Implicit" && methodInfo.ReturnType == destinationType)
                {
                    var parameters = methodInfo.GetParameters();
                    if (parameters.Length == 1 && parameters[0].ParameterType == sourceType)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static CopyCompareResult CompareArraysForCopy(ValriTor source, ValriTor destination)
        {
            if (!destination.IsArray())
            {
                return CopyCompareResult.TypeMismatch;
            }
            if (!source.IsArray())
            {
                return CopyCompareResult.ScalarToArray;
            }
            if (source.GetRank() != destination.GetRank())
            {
                return CopyCompareResult.DimensionMismatch;
            }

            var elementResult = CompareTypesForCopy(source.GetElementType(), destination.GetElementType());
            if (elementResult.IsError())
            {
                return elementResult;
            }

            bool sourceFixed = source.IsFixedSizeArray();
            bool destinationFixed = destination.IsFixedSizeArray();
            if (sourceFixed && destinationFixed && !source.GetRankSizes().SequenceEqual(destination.GetRankSizes()))
            {
                return CopyCompareResult.SizeMismatch;
            }
            if (elementResult.IsWarning())
            {
                // The elements need a coercion each: the arrays are equal once their elements are coerced.
                return sourceFixed == destinationFixed ? CopyCompareResult.TypesOnlyEqualWhenCoerced : CopyCompareResult.TypesEquivalentWhenCoerced;
            }
            if (sourceFixed != destinationFixed)
            {
                return CopyCompareResult.TypesEquivalent;
            }
            return elementResult == CopyCompareResult.Equal ? CopyCompareResult.Equal : elementResult;
        }

        private static CopyCompareResult CompareClustersForCopy(ValriTor source, ValriTor destination)
        {
            var sourceFields = source.GetFields().ToList();
            var destinationFields = destination.GetFields().ToList();
            if (sourceFields.Count != destinationFields.Count)
            {
                return CopyCompareResult.ClusterSizeMismatch;
            }

            var highest = CopyCompareResult.Equal;
            for (int i = 0; i < sourceFields.Count; ++i)
            {
                var fieldResult = CompareTypesForCopy(sourceFields[i].GetDataType(), destinationFields[i].GetDataType());
                if (fieldResult.IsError())
                {
                    return CopyCompareResult.ClusterTypesConflict;
                }
                highest = highest.SelectHighestSeverity(fieldResult);
            }
            if (highest.IsWarning())
            {
                return CopyCompareResult.TypesOnlyEqualWhenCoerced;
            }
            // Same field types under other names or another identity hold the same data.
            return highest == CopyCompareResult.Equal ? CopyCompareResult.TypesEquivalent : highest;
        }

        private static CopyCompareResult CompareNumbersForCopy(ValriTor source, ValriTor destination)
        {
            if (source.IsEnumeration() && destination.IsEnumeration())
            {
                return source.GetEnumerationNames().SequenceEqual(destination.GetEnumerationNames())
                    && source.GetSizeOfTypeInBits() == destination.GetSizeOfTypeInBits()
                    ? CopyCompareResult.Equal
                    : CopyCompareResult.EnumConflict;
            }
            if (source.IsComplex() && !destination.IsComplex())
            {
                return CopyCompareResult.TypeMismatch;
            }

            var realSource = source.IsComplex() ? source.DemoteComplexToReal() : source;
            var realDestination = destination.IsComplex() ? destination.DemoteComplexToReal() : destination;
            bool sourceIsFloat = realSource.IsFloatingPoint();
            bool destinationIsFloat = realDestination.IsFloatingPoint();

            if (sourceIsFloat && destinationIsFloat)
            {
                return realSource.GetSizeOfTypeInBits() <= realDestination.GetSizeOfTypeInBits()
                    ? CopyCompareResult.ImplicitWidening
                    : CopyCompareResult.NonWideningNumericConversion;
            }
            if (sourceIsFloat || destinationIsFloat)
            {
                return CopyCompareResult.FloatingPointConversion;
            }

            // Integers, enumerations and fixed-point numbers: compare the integer and fractional bits they hold.
            GetBits(realSource, out bool sourceSigned, out int sourceLeft, out int sourceRight);
            GetBits(realDestination, out bool destinationSigned, out int destinationLeft, out int destinationRight);
            bool holdsAll = (!sourceSigned || destinationSigned)
                && destinationLeft >= sourceLeft + (!sourceSigned && destinationSigned ? 1 : 0)
                && destinationRight >= sourceRight;
            if (holdsAll)
            {
                return CopyCompareResult.ImplicitWidening;
            }
            if (realDestination.IsAnyFixedPoint())
            {
                return CopyCompareResult.NonWideningFixedPointConversion;
            }
            if (realSource.IsAnyFixedPoint())
            {
                return CopyCompareResult.NonWideningNumericConversion;
            }
            return CopyCompareResult.NonWideningIntegerConversion;
        }

        private static void GetBits(ValriTor type, out bool signed, out int left, out int right)
        {
            signed = type.IsSigned();
            if (type.IsAnyFixedPoint())
            {
                left = type.GetLeft();
                right = type.GetRight();
            }
            else
            {
                left = type.GetSizeOfTypeInBits();
                right = 0;
            }
        }

        private static bool IsScalarNumber(ValriTor type)
        {
            return type.IsNumeric() && !type.IsArray() && !type.IsCluster();
        }
    }
}
