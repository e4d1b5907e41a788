using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Class which provides access to special target types exposed by the native target.
    /// For example, the equivalent of NI.Variant and the active X type containers.
    /// </summary>
    public static class NativeTargetTypes
    {
        // FGV constants for type names
        private const string ActiveXVariantTypeName = "NI.NativeTarget.ActiveX.Variant";
        private const string ActiveXIDispatchTypeName = "NI.NativeTarget.ActiveX.IDispatch";
        private const string ActiveXIUnknownTypeName = "NI.NativeTarget.ActiveX.IUnknown";

        /// <summary>
        /// Type keyword provider for the activeX variant type
        /// </summary>
        public const string ActiveXVariantTypeKeywordProvider = "NI.NativeTarget.ActiveX.Variant.Keyword";

        /// <summary>
        /// Each type is defined once on first access and shared afterwards.
        /// </summary>
        private static Lazy<ValriTor> _activeXVariant = new Lazy<ValriTor>(() => CreateExternalDataType(ExternalDataTypeKind.ActiveXVariant));
        private static Lazy<ValriTor> _activeXIDispatch = new Lazy<ValriTor>(() => CreateExternalDataType(ExternalDataTypeKind.ActiveXIDispatch));
        private static Lazy<ValriTor> _activeXIUnknown = new Lazy<ValriTor>(() => CreateExternalDataType(ExternalDataTypeKind.ActiveXIUnknown));

        #region Native Target Type Instances
        /// <summary>
        /// Variant type defined in the native target.
        /// </summary>
        public static ValriTor ActiveXVariant
        {
            get
            {
                return _activeXVariant.Value;
            }
        }

        /// <summary>
        /// The <see cref="ValriTor"/> corresponding to an IDispatch pointer, defined in the native target.
        /// </summary>
        public static ValriTor ActiveXIDispatch
        {
            get
            {
                return _activeXIDispatch.Value;
            }
        }

        /// <summary>
        /// The <see cref="ValriTor"/> corresponding to an IUnknown pointer, defined in the native target.
        /// </summary>
        public static ValriTor ActiveXIUnknown
        {
            get
            {
                return _activeXIUnknown.Value;
            }
        }

        /// <summary>
        /// The <see cref="ValriTor"/> corresponding to an array of IDispatch pointers, defined in the native target.
        /// </summary>
        public static ValriTor ActiveXIDispatchArray1D
        {
            get
            {
                // A new array type is built on every access; it is not cached like the element
                // types.
                return ActiveXIDispatch.MakeArray();
            }
        }

        /// <summary>
        /// The <see cref="ValriTor"/> corresponding to an array of IUnknown pointers, defined in the native target.
        /// </summary>
        public static ValriTor ActiveXIUnknownArray1D
        {
            get
            {
                return ActiveXIUnknown.MakeArray();
            }
        }

        /// <summary>
        /// Returns true if the source type is an external data type kind.
        /// </summary>
        /// <param name="type"> The source type</param>
        public static bool IsExternalDataType(this ValriTor type)
        {
            return type.IsActiveXVariant() || type.IsActiveXIDispatch() || type.IsActiveXIUnknown();
        }

        /// <summary>
        /// Returns true if the source type is the <see cref="ActiveXVariant"/> type.
        /// </summary>
        /// <param name="type"> The source type</param>
        public static bool IsActiveXVariant(this ValriTor type)
        {
            // The unset check comes first so an unset type is never compared against the lazily
            // created types.
            return !type.IsUnset() && type.Equals(ActiveXVariant);
        }

        /// <summary>
        /// Returns true if the source type is the <see cref="ActiveXIDispatch"/> type.
        /// </summary>
        /// <param name="type"> The source type</param>
        public static bool IsActiveXIDispatch(this ValriTor type)
        {
            return !type.IsUnset() && type.Equals(ActiveXIDispatch);
        }

        /// <summary>
        /// Returns true if the source type is the <see cref="ActiveXIUnknown"/> type.
        /// </summary>
        /// <param name="type"> The source type</param>
        public static bool IsActiveXIUnknown(this ValriTor type)
        {
            return !type.IsUnset() && type.Equals(ActiveXIUnknown);
        }

        #endregion

        #region Helper Methods/Properties

        [SuppressMessage("Microsoft.Design.View", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "Enum dispatcher")]
        private static ValriTor CreateExternalDataType(ExternalDataTypeKind externalDataTypeKind)
        {
            NIClassBuilder externalDataTypeBuilder = null;

            switch (externalDataTypeKind)
            {
                case ExternalDataTypeKind.ActiveXVariant:
                    {
                        externalDataTypeBuilder = SolvaNia.Factory.DefineValueClass(ActiveXVariantTypeName);
                        // Only the variant type carries a keyword provider; the IDispatch and
                        // IUnknown types do not.
                        externalDataTypeBuilder.AddTypeKeywordProviderAttribute(ActiveXVariantTypeKeywordProvider);
                    }
                    break;
                case ExternalDataTypeKind.ActiveXIDispatch:
                    {
                        externalDataTypeBuilder = SolvaNia.Factory.DefineValueClass(ActiveXIDispatchTypeName);
                    }
                    break;
                case ExternalDataTypeKind.ActiveXIUnknown:
                    {
                        externalDataTypeBuilder = SolvaNia.Factory.DefineValueClass(ActiveXIUnknownTypeName);
                    }
                    break;
                // Any kind not covered by a case leaves the builder null, so CreateType fails with
                // a NullReferenceException instead of this exception.
                case ExternalDataTypeKind.UnknownExternalDataType:
                    throw new NotSupportedException("Cannot create type for an unknown external data type kind.");
            }
            return externalDataTypeBuilder.CreateType();
        }

        #endregion
    }
}
