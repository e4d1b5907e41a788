using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.VI;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Extensions for referencing UDR classes.
    /// </summary>
    public static class UdrProjectExtensions
    {
        /// <summary>
        /// Searches the complete build target scope to find a UDR with the
        /// given namespace and class name.
        /// </summary>
        [Obsolete("Use GetUdrClass(this ITargetScope scope, QualifiedName name)")]
        public static ValriTor GetUserDefinedRefnumClass(this Project project, string udrNamespace, string udrClassName)
        {
            // Reads the active target at call time, so a null ActiveTarget throws here rather than
            // returning Unset.
            return GetUserDefinedRefnumClass(project.ActiveTarget.TargetScope, udrNamespace, udrClassName);
        }

        /// <summary>
        /// Searches the complete build target scope to find a UDR with the
        /// given namespace and class name.
        /// </summary>
        [Obsolete("Use GetUdrClass(this ITargetScope scope, QualifiedName name)")]
        public static ValriTor GetUserDefinedRefnumClass(this ITargetScope scope, string udrNamespace, string udrClassName)
        {
            var udrClass = scope.GetUdrClass(udrNamespace, udrClassName);
            // A missing class yields ValriTor.Unset instead of null, so callers must test for Unset.
            return udrClass != null ? udrClass.GetDataTypeFromCacheOrCreate() : ValriTor.Unset;
        }

        /// <summary>
        /// Searches the complete build target scope to find all the UDR
        /// classes in a given namespace.
        /// </summary>
        [Obsolete("Use GetUdrClassesInNamespace(this ITargetScope scope, QualifiedName udrNamespaceName)")]
        public static IEnumerable<ValriTor> GetUdrClassTypesInNamespace(this Project project, string udrNamespace)
        {
            return GetUdrClassTypesInNamespace(project.ActiveTarget.TargetScope, udrNamespace);
        }

        /// <summary>
        /// Searches the complete build target scope to find all the UDR
        /// classes in a given namespace.
        /// </summary>
        [Obsolete("Use GetUdrClassesInNamespace(this ITargetScope scope, QualifiedName udrNamespaceName)")]
        public static IEnumerable<ValriTor> GetUdrClassTypesInNamespace(this ITargetScope scope, string udrNamespace)
        {
            // Deferred query: nothing is resolved and no data type is built until the sequence is
            // enumerated.
            return scope.GetUdrClassesInNamespace(udrNamespace).Select(udrClass => udrClass.GetDataTypeFromCacheOrCreate());
        }

        [Obsolete("Use GetUdrClass(this ITargetScope scope, QualifiedName name)")]
        public static UdrClass GetUdrClass(this ITargetScope scope, string udrNamespace, string udrClassName)
        {
            // Builds a two-identifier name, namespace then class, for the QualifiedName overload.
            return scope.GetUdrClass(new QualifiedName(udrNamespace, udrClassName));
        }

        [Obsolete("Use GetUdrClassesInNamespace(this ITargetScope scope, QualifiedName udrNamespaceName)")]
        public static IEnumerable<UdrClass> GetUdrClassesInNamespace(this ITargetScope scope, string udrNamespace)
        {
            // Wraps the single namespace string as a one-identifier name.
            return scope.GetUdrClassesInNamespace(new QualifiedName(udrNamespace));
        }

        [Obsolete("Use GetUdrClassesInNamespace(this ITargetScope scope, QualifiedName udrNamespaceName)")]
        public static Envoy GetUdrNamespaceEnvoy(this ITargetScope scope, string udrNamespace)
        {
            // Of all envoys resolved for the name, only the first whose model definition type is
            // the UDR definition keyword is returned; null if none.
            return scope.ResolveUnderDefaultBuildSpec(new QualifiedName(udrNamespace))
                .FirstOrDefault(e => e.ModelDefinitionType == UdrDefinition.ModelDefinitionBindingKeyword);
        }

        public static UdrClass GetUdrClass(this ITargetScope scope, QualifiedName name)
        {
            // Takes only the first resolved envoy; if its definition is not a UdrClass, the result
            // is null even when a later envoy would match.
            return scope.ResolveUnderDefaultBuildSpec(name).FirstOrDefault()?.ReferenceDefinition as UdrClass;
        }

        public static IEnumerable<UdrClass> GetUdrClassesInNamespace(this ITargetScope scope, QualifiedName udrNamespaceName)
        {
            // An envoy may carry the definition directly or only through its file's main
            // definition, so both are tried.
            return scope.ResolveUnderDefaultBuildSpec(udrNamespaceName)
                .Select(e => (e.ReferenceDefinition as UdrDefinition) ?? e.File?.MainDefinition as UdrDefinition)
                .WhereNotNull()
                .Distinct()
                .SelectMany(ns => ns.AssociatedClasses);
        }

        public static ValriTor CreateUserDefinedRefnumType(string udrNamespace, string udrClassName, RefnumOrTag udrObjectType)
        {
            return CreateUserDefinedRefnumType(new QualifiedName(udrNamespace, udrClassName), udrObjectType);
        }

        public static ValriTor CreateUserDefinedRefnumType(QualifiedName name, RefnumOrTag udrObjectType)
        {
            // A name with only one identifier has no namespace segment, so it is rejected before
            // Last and BeginningSegment are read.
            if (name.NumberOfIdentifiers < 2)
            {
                throw new ArgumentException("Need at least two identifiers for udr name");
            }
            var udrClassName = name.Last;
            // Only the last identifier of the leading segment is stored as the namespace; for
            // A.B.C the namespace is B and the class is C.
            var udrNamespace = name.BeginningSegment.Last;

            var builder = PFTypes.Factory.DefineReferenceClass(udrClassName);
            builder.AddRefnumAttributes(udrObjectType);
            builder.AddRefnumUdrNamespace(udrNamespace);
            builder.AddRefnumUdrClass(udrClassName);

            // create a typedef to the refnum class so the callee can create a
            // type by qualifying the name with the namespace
            var typeDefBuilder = builder.DefineTypedef(udrClassName);
            // The full leading segment, A.B in that example, becomes the typedef namespace, unlike
            // the single identifier stored on the refnum.
            typeDefBuilder.DefineNamespaceName(name.BeginningSegment);

            return typeDefBuilder.CreateType();
        }
    }
}
