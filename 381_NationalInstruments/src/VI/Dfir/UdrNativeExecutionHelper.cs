/*
 * Translates user-defined refnum types between the native runtime's data types and ValriTor types,
 * but only for classes registered with it. One shared instance per composition container keeps a
 * set of UdrClass objects, which register and unregister calls change. HandlesRefnumType and
 * GetValriTor search that set by matching the last segment of a class's name and namespace name
 * against names read from the refnum type or the native type. Building native execution
 * information and mapping to a RefnumKind need no registration; both branch on the refnum-or-tag
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Implementaion of the IRefnumNativeExecutionJSONSerializerHelper for user-defined refnums.
    /// </summary>
    [Export(typeof(IRefnumNativeExecutionJSONSerializerHelper))]
    [Export(typeof(UdrNativeExecutionHelper))]
    [Export(typeof(IRefnumNativeDataTypeToValriTorExecutionHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class UdrNativeExecutionHelper : IRefnumNativeExecutionJSONSerializerHelper, IRefnumNativeDataTypeToValriTorExecutionHelper
    {
        /// <summary>
        /// Adds a class to the set that HandlesRefnumType and GetValriTor search; adding one already
        /// present leaves the set unchanged.
        /// </summary>
        internal void RegisterUdr(UdrClass udrClass)
        {
            _registeredUdrs.Add(udrClass);
        }

        /// <summary>
        /// Removing a class that is not in the set does nothing; once removed, HandlesRefnumType
        /// returns false for its refnums and GetValriTor returns Unset for them.
        /// </summary>
        internal void UnregisterUdr(UdrClass udrClass)
        {
            _registeredUdrs.Remove(udrClass);
        }

        /// <inheritdoc />
        public bool HandlesRefnumType(ValriTor refnumType)
        {
            // A refnum missing either the namespace or the class attribute is rejected before
            // either attribute is read.
            if (!RefnumAttributes.HasRefnumUdrNamespaceAndClassAttributes(refnumType))
            {
                return false;
            }
            var udrNamespace = RefnumAttributes.GetRefnumUdrNamespace(refnumType);
            var udrClass = RefnumAttributes.GetRefnumUdrClass(refnumType);
            // Only the last segment of each qualified name is compared, so classes with equal
            // final names but different prefixes are treated as the same match.
            return _registeredUdrs.Any(c => c.Name.Last == udrClass && c.NamespaceName.Last == udrNamespace);
        }

        private UdrClass FindUdrClassFromNamespaceAndClassNames(string udrNamespaceName, string udrClassName)
        {
            return _registeredUdrs.FirstOrDefault(c => c.Name.Last == udrClassName && c.NamespaceName.Last == udrNamespaceName);
        }

        /// <inheritdoc />
        public RefnumNativeExecutionInformation GetNativeExecutionInformation(ValriTor refnumType)
        {
            // Default maps to the generic class tag form and Tag to the tag refnum form; every
            // other value, including Refnum, falls to the generic class refnum form.
            var refnumOrTag = RefnumAttributes.GetRefnumOrTag(refnumType);
            switch (refnumOrTag)
            {
                case RefnumOrTag.Default:
                    return RefnumNativeExecutionInformation.FormRefnumInfoForGenericClassTag(RefnumAttributes.GetRefnumUdrNamespace(refnumType),
                        RefnumAttributes.GetRefnumUdrClass(refnumType));
                case RefnumOrTag.Tag:
                    return RefnumNativeExecutionInformation.FormRefnumInfoForTagRefnum(RefnumAttributes.GetRefnumUdrNamespace(refnumType),
                        RefnumAttributes.GetRefnumUdrClass(refnumType));
                default:
                    return RefnumNativeExecutionInformation.FormRefnumInfoForGenericClassRefnum(RefnumAttributes.GetRefnumUdrNamespace(refnumType),
                        RefnumAttributes.GetRefnumUdrClass(refnumType));
            }
        }

        /// <summary>
        /// The flatten flag only affects the Tag case; an unrecognised value is logged as an
        /// internal error and still returns Tag rather than throwing.
        /// </summary>
        internal static RefnumKind ObjectTypeToCGUdrKind(RefnumOrTag refnumOrTag, bool isFlattenType)
        {
            switch (refnumOrTag)
            {
                case RefnumOrTag.Tag:
                    return isFlattenType ? RefnumKind.TagFlatten : RefnumKind.Tag;
                case RefnumOrTag.Refnum:
                    return RefnumKind.UTF;
                case RefnumOrTag.Default:
                    return RefnumKind.Generic;
                default:
                    Log.ReportErrorInternal(1178367637, "Unknown object type:" + refnumOrTag);
                    return RefnumKind.Tag;
            }
        }

        /// <inheritdoc />
        public ValriTor GetValriTor(NativeDataType nativeDataType, IJsonTypeSerialization serializer)
        {
            // The three UDR flavors share one path; any other flavor yields Unset without a
            // lookup.
            switch (nativeDataType.RefnumFlavor)
            {
                case NativeDataLibrary.RefnumFlavor.RefnumsUDRWithFlt:
                case NativeDataLibrary.RefnumFlavor.RefnumsUDRNoFlt:
                case NativeDataLibrary.RefnumFlavor.RefnumsUDRFLT:
                    NativeRuntimeExecutionLibrary.Instance.GetRefnumTypeAndClassNames(nativeDataType, out var udrNamespaceName, out var udrClassName);
                    // The assert only logs, so execution continues into the lookup even when a
                    // name is null or empty.
                    Log.Assert(3301147905, !String.IsNullOrEmpty(udrNamespaceName) && !String.IsNullOrEmpty(udrClassName),
                        "nativeDataType of udr should contain a typename and classname");
                    var udrClass = FindUdrClassFromNamespaceAndClassNames(udrNamespaceName, udrClassName);
                    // A class that was never registered, or was since unregistered, gives Unset
                    // instead of a cached or newly created type.
                    return udrClass != null ? TypeDefinitionHelpers.GetDataTypeFromCacheOrCreate(udrClass) : ValriTor.Unset;
                default:
                    return ValriTor.Unset;
            }
        }

        readonly HashSet<UdrClass> _registeredUdrs = new HashSet<UdrClass>();
    }
}
