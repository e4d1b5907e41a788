using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// This class is used by the Exe Runtime to get information like NativeRepresentation for a UDR type required to
    /// call a native dep. This class was not needed for legacy DCT i.e. DDT.
    /// Note: The import/export for refnum native helpers only support one type of helper each, while UDR could have
    /// multiple (e.g. serializer and type converter), so the UdrNativeExecutionHelper class needs to be instantiated
    /// via MEF in CachedUdrNativeExecutionHelper.
    /// </summary>
    [Export(typeof(IRefnumNativeExecutionJsonSerializerHelper))]
    [Export(typeof(UdrNativeExecutionHelper))]
    [Export(typeof(IRefnumNativeDataTypeToValriTorExecutionHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class UdrNativeExecutionHelper : IRefnumNativeExecutionJsonSerializerHelper, IRefnumNativeDataTypeToValriTorExecutionHelper
    {
        /// <summary>
        /// Adds a UDR class to the set searched by HandlesRefnumType and GetValriTor; adding the same
        /// instance twice has no effect because the set is a HashSet.
        /// </summary>
        public void RegisterUdr(UdrClass udrClass)
        {
            _registeredUdrs.Add(udrClass);
        }

        /// <summary>
        /// Removing a class that was never registered does nothing; once removed, lookups for its
        /// names return nothing.
        /// </summary>
        public void UnregisterUdr(UdrClass udrClass)
        {
            _registeredUdrs.Remove(udrClass);
        }

        /// <summary>
        /// True only when the refnum type carries both a UDR namespace and a class attribute and a
        /// registered class matches both names.
        /// </summary>
        public bool HandlesRefnumType(ValriTor refnumType)
        {
            if (!refnumType.HasRefnumUdrNamespaceAndClassAttributes())
            {
                return false;
            }

            var udrNamespaceName = refnumType.GetRefnumUdrNamespace();
            var udrClassName = refnumType.GetRefnumUdrClass();
            var udrClass = FindUdrClassFromNamespaceAndClassNames(udrNamespaceName, udrClassName);
            return udrClass != null;
        }

        /// <summary>
        /// Matches on the last part of the class name and on the exact namespace; if several
        /// registered classes match, whichever the set yields first wins, and null is returned when
        /// none match.
        /// </summary>
        private UdrClass FindUdrClassFromNamespaceAndClassNames(string udrNamespaceName, string udrClassName)
        {
            return _registeredUdrs.FirstOrDefault(c => c.Name.Last == udrClassName && c.UdrNamespace == udrNamespaceName);
        }

        /// <summary>
        /// All three cases pass the same namespace and class names and differ only in which factory
        /// is called; TagRef and any unknown value both take the default branch.
        /// </summary>
        public RefnumNativeExecutionInformation GetNativeExecutionInformation(ValriTor refnumType)
        {
            switch (refnumType.GetRefnumOrTag())
            {
                case RefnumOrTag.RefnumRef:
                    return RefnumNativeExecutionInformation.FormRefnumInfoForGenericClassTag(
                        refnumType.GetRefnumUdrNamespace(), refnumType.GetRefnumUdrClass());
                case RefnumOrTag.TypedRefnumRef:
                    return RefnumNativeExecutionInformation.FormRefnumInfoForTagRefnum(
                        refnumType.GetRefnumUdrNamespace(), refnumType.GetRefnumUdrClass());
                case RefnumOrTag.TagRef:
                default:
                    return RefnumNativeExecutionInformation.FormRefnumInfoForGenericClassRefnum(
                        refnumType.GetRefnumUdrNamespace(), refnumType.GetRefnumUdrClass());
            }
        }

        /// <summary>
        /// Only TypedRefnumRef looks at isFlattenType; an unknown value is reported as an internal
        /// error and still falls back to ClassTypedef, so callers always get a kind back.
        /// </summary>
        internal static RefnumKind ObjectTypeToCGUdrKind(RefnumOrTag refnumOrTag, bool isFlattenType)
        {
            switch (refnumOrTag)
            {
                case RefnumOrTag.TypedRefnumRef:
                    return isFlattenType ? RefnumKind.ClassTypeUDRef : RefnumKind.ClassTypedef;
                case RefnumOrTag.TagRef:
                    return RefnumKind.TaggedRef;
                case RefnumOrTag.RefnumRef:
                    return RefnumKind.HybridRef;
                default:
                    Log.ReportErrorInternal(1178367637u, $"Unknown object type:{refnumOrTag}");
                    return RefnumKind.ClassTypedef;
            }
        }

        /// <summary>
        /// Only the three class flavors are mapped; any other native type, or a UDR whose class is
        /// not registered here, gives ValriTor.Unset rather than an exception.
        /// </summary>
        public ValriTor GetValriTor(NativeDataType nativeDataType, IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor)
        {
            // Create a refnum type a UDR
            if ((nativeDataType.RefnumFlavor == NativeDataLibrary.RefnumFlavor.ClassTypedef) ||
                (nativeDataType.RefnumFlavor == NativeDataLibrary.RefnumFlavor.ClassTypeRef) ||
                (nativeDataType.RefnumFlavor == NativeDataLibrary.RefnumFlavor.ClassTypeUdref))
            {
                string udrClassName;
                string udrNamespaceName;
                ((NativeDataLibrary)NativeRuntimeExecutionLibrary.Instance).GetRefnumTypeAndClassNames(nativeDataType, out udrNamespaceName, out udrClassName);
                // The assert only reports; execution continues, and empty names simply find no
                // registered class.
                Log.Assert(3301147905u, !string.IsNullOrEmpty(udrNamespaceName) && !string.IsNullOrEmpty(udrClassName), "nativeDataType of udr should contain a typename and classname");
                var udrClass = FindUdrClassFromNamespaceAndClassNames(udrNamespaceName, udrClassName);
                return udrClass == null ? ValriTor.Unset : udrClass.GetDataTypeFromCacheOrCreate();
            }
            return ValriTor.Unset;
        }

        private readonly HashSet<UdrClass> _registeredUdrs = new HashSet<UdrClass>(); // contains the registered UDR Class definitions
    }
}
