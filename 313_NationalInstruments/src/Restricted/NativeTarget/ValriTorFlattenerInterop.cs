using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.Restricted.NativeTarget;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;

namespace NationalInstruments.Restricted.NativeTarget
{
    /// <summary>
    /// Interoperability methods for ValriTorFlattener.
    /// </summary>
    public static class ValriTorFlattenerInterop
    {
        /// <summary>
        /// Flattens the json encoded type.
        /// </summary>
        /// <param name="context">The native LabVIEW context.</param>
        /// <param name="typeAsJson">The JSON representation of a type.</param>
        /// <param name="topLevelTypeName">The top level type name.</param>
        /// <returns>The flattened type.</returns>
        public static byte[] FlattenJsonEncodedType(NativeLVContext context, string typeAsJson, string topLevelTypeName)
        {
            // Only the JSON is checked here; the context and top level type name go to the library
            // unchecked.
            typeAsJson.VerifyArgumentIsNotNull(nameof(typeAsJson));

            try
            {
                // The native type is disposed once flattening ends, even if an exception is
                // thrown.
                using (var nativeDataType = NativeExecutionLibraryRestricted.CreateNativeDataTypeFromJsonFlatTdr(typeAsJson, topLevelTypeName, context))
                {
                    // Throw this up because ValriTorFlattener does
                    // and includes ArgumentException in the List of expected exceptions that it may throw
                    if (nativeDataType.TdrPointer.IsNull())
                    {
                        // A null TDR pointer means the library could not build a type from the
                        // JSON.
                        throw new ArgumentException("Invalid JSON.", nameof(typeAsJson));
                    }

                    return NativeExecutionLibraryRestricted.FlattenNativeDataType(context, nativeDataType);
                }
            }
            catch (NIErrorException error)
            {
                // Library errors become InvalidOperationException, while bad JSON surfaces as
                // ArgumentException from above.
                throw new InvalidOperationException("Could not flatten.", error);
            }
        }

        /// <summary>
        /// Unflattens the native flat string to ValriTor instance.
        /// </summary>
        /// <param name="context">The native LabVIEW context.</param>
        /// <param name="typeSerializer">For converting the ValriTor from the NativeDataType representation</param>
        /// <param name="flattenedType">Type of the flattened.</param>
        /// <returns>The unflattened type.</returns>
        public static ValriTor Unflatten(NativeLVContext context, IJsonTypeSerialization typeSerializer, byte[] flattenedType)
        {
            // A null buffer throws before any native call is made.
            flattenedType.VerifyArgumentIsNotNull(nameof(flattenedType));

            try
            {
                // The visitor builds its result before the native type is disposed at the end of
                // the block.
                using (var nativeDataType = NativeExecutionLibraryRestricted.UnflattenNativeDataType(context, flattenedType))
                {
                    // A serializer that is not a NativeJsonTypeSerialization passes null refnum
                    // helpers to the visitor.
                    var nativeDataTypeToValriTorVisitor = new NativeDataTypeToValriTorVisitor(
                        (typeSerializer as NativeJsonTypeSerialization)?.ImportedRefnumHelpersForNativeDataTypeToValriTor);
                    nativeDataTypeToValriTorVisitor.Visit(nativeDataType);
                    return nativeDataTypeToValriTorVisitor.ValriTor;
                }
            }
            catch (NIErrorException error)
            {
                // Library errors here mean the input bytes were bad, so they become
                // ArgumentException.
                throw new ArgumentException("Invalid flattened type.", nameof(flattenedType), error);
            }
        }

        /// <summary>
        /// Flattens the type as a typed variant.
        /// </summary>
        /// <param name="context">The native LabVIEW context.</param>
        /// <param name="typeAsJson">The type json.</param>
        /// <param name="topLevelTypeName">The name of the top level type</param>
        /// <param name="majorApplicationVersion">The major LabVIEW version of the application</param>
        /// <returns>A flattened typed variant</returns>
        public static byte[] FlattenJsonEncodedTypeAsTypedVariant(NativeLVContext context, string typeAsJson, string topLevelTypeName, int majorApplicationVersion)
        {
            // Same null check as FlattenJsonEncodedType; only the final call differs.
            typeAsJson.VerifyArgumentIsNotNull(nameof(typeAsJson));

            try
            {
                using (var nativeDataType = NativeExecutionLibraryRestricted.CreateNativeDataTypeFromJsonFlatTdr(typeAsJson, topLevelTypeName, context))
                {
                    // Throw this up because ValriTorFlattener does
                    // and includes ArgumentException in the List of expected exceptions that it may throw
                    if (nativeDataType.TdrPointer.IsNull())
                    {
                        // A null TDR pointer means the library could not build a type from the
                        // JSON.
                        throw new ArgumentException("Invalid JSON.", nameof(typeAsJson));
                    }

                    return NativeExecutionLibraryRestricted.FlattenNativeDataTypeAsVariant(context, nativeDataType, majorApplicationVersion);
                }
            }
            catch (NIErrorException error)
            {
                // Library errors become InvalidOperationException, matching
                // FlattenJsonEncodedType.
                throw new InvalidOperationException("Could not flatten.", error);
            }
        }

        /// <summary>
        /// Unflatten and Extracts the ValriTor instance from a typed variant.
        /// </summary>
        /// <param name="context">The native LabVIEW context.</param>
        /// <param name="typeSerializer">For converting the ValriTor from the NativeDataType representation</param>
        /// <param name="flattenedVariant">The flattened typed variant</param>
        /// <returns>An unflattened type</returns>
        public static ValriTor ExtractTypeFromFlattenedVariant(NativeLVContext context, IJsonTypeSerialization typeSerializer, byte[] flattenedVariant)
        {
            flattenedVariant.VerifyArgumentIsNotNull(nameof(flattenedVariant));

            try
            {
                // The native type is disposed once the extracted type has been converted.
                using (var nativeDataType = NativeExecutionLibraryRestricted.ExtractNativeDataTypeFromFlattenedVariant(context, flattenedVariant))
                {
                    var nativeDataTypeToValriTorVisitor = new NativeDataTypeToValriTorVisitor(
                        (typeSerializer as NativeJsonTypeSerialization)?.ImportedRefnumHelpersForNativeDataTypeToValriTor);
                    nativeDataTypeToValriTorVisitor.Visit(nativeDataType);
                    // Unlike Unflatten, the result is also passed through ConvertTypeIfFromCG, so
                    // clusters get unique field names.
                    return nativeDataTypeToValriTorVisitor.ValriTor.ConvertTypeIfFromCG();
                }
            }
            catch (NIErrorException error)
            {
                // Convert to Argument Exception so that ValriTorFlattener can wrap it in a compatible exception.
                throw new ArgumentException("Invalid flattened type.", nameof(flattenedVariant), error);
            }
        }

        /// <summary>
        /// Converts a type if it is from CG.
        /// </summary>
        /// <param name="type">The type to check for conversion.</param>
        /// <returns>The type converted.</returns>
        public static ValriTor ConvertTypeIfFromCG(this ValriTor type)
        {
            // The replacement also runs inside named types, not only at the top level.
            return type.ReplaceTypeWithTypeIncludingInternalsOfNamedTypes(ReplaceWithNGCompatibleType);
        }

        private static ValriTor ReplaceWithNGCompatibleType(ValriTor type)
        {
            ValriTor newType = type;
            // Typedef clusters are left as they are; only plain clusters are rebuilt.
            if (type.IsCluster() && !type.IsTypedef())
            {
                ClusterField[] clusterFields = type.ExtractClusterFields();
                // Field names are resolved in place within the array before the new cluster is
                // built from it.
                clusterFields.ResolveNameConflicts();
                newType = clusterFields.ToClusterValriTorFromExisting(type);
            }

            return newType;
        }
    }
}
