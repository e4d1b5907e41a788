using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The UdrProjectExtensions class.
    /// </summary>
    public static class UdrProjectExtensions
    {
        /// <summary>
        /// Get udr class for the specified qualified name within UdrProject.
        /// </summary>
        /// <param name="scope">Scope alias.</param>
        /// <param name="name">Qualified name.</param>
        /// <returns>ReferenceDefinition definition.</returns>
        public static UdrClass GetUdrClass(this IQualifiedScope scope, QualifiedName name)
        {
            // check for UDR scope resolution
            return NationalInstruments.ComponentEditor.SourceModel.ComponentExtensions.ResolveUnderDefaultBuildSpec(scope, name).FirstOrDefault()?.ReferenceDefinition as
                UdrClass;
        }

        /// <summary>
        /// Gets the udr classes of the udr namespace with the specified qualified name.
        /// </summary>
        /// <param name="scope">Scope alias.</param>
        /// <param name="udrNamespaceName">Qualified name of the udr namespace.</param>
        /// <returns>The classes the namespace's definitions hold.</returns>
        public static IEnumerable<UdrClass> GetUdrClassesInNamespace(this IQualifiedScope scope, QualifiedName udrNamespaceName)
        {
            // An envoy may carry the definition directly or only through its file's main
            // definition, so both are tried.
            return NationalInstruments.ComponentEditor.SourceModel.ComponentExtensions.ResolveUnderDefaultBuildSpec(scope, udrNamespaceName)
                .Select(e => (e.ReferenceDefinition as UdrDefinition) ?? e.File?.MainDefinition as UdrDefinition)
                .WhereNotNull()
                .Distinct()
                .SelectMany(ns => ns.AssociatedClasses);
        }

        /// <summary>
        /// Creates a "stub" ValriTor that wraps an existing UDR object type.
        /// </summary>
        /// <remarks>
        /// This class is separate from other UDR classes because it references VI.SourceModel.UdrClass.
        /// </remarks>
        /// <param name="name">The qualified name of the refnum reference type.</param>
        /// <param name="udrObjectType">The name of the target UDR object type, or ValriTor.Missing to refer to the
        /// (possibly unresolved) base class UDR (i.e. the first shared UDR context ID).</param>
        /// <returns>The new stub type.</returns>
        [Obsolete("Use UdrTypeHelpers.CreateStubType.")]
        public static ValriTor CreateUserDefinedRefnumType(
            QualifiedName name,
            RefnumOrTag udrObjectType) =>
            UdrTypeHelpers.CreateStubType(name, udrObjectType);

        /// <summary>
        /// Creates a "stub" ValriTor that wraps an existing UDR object type.
        /// </summary>
        /// <remarks>
        /// This class is separate from other UDR classes because it references VI.SourceModel.UdrClass.
        /// </remarks>
        /// <param name="name">The qualified name of the refnum reference type.</param>
        /// <param name="udrNamespace">The namespace associated with the UDR.</param>
        /// <param name="udrObjectType">The name of the target UDR object type, or ValriTor.Missing to refer to the
        /// (possibly unresolved) base class UDR (i.e. the first shared UDR context ID).</param>
        /// <returns>The new stub type.</returns>
        [Obsolete("Use UdrTypeHelpers.CreateStubType.")]
        public static ValriTor CreateUserDefinedRefnumType(
            QualifiedName name,
            string udrNamespace,
            RefnumOrTag udrObjectType) =>
            UdrTypeHelpers.CreateStubType(name, udrNamespace, udrObjectType);

        /// <summary>
        /// Creates a "stub" ValriTor that wraps an existing UDR object type, named by its namespace and class name.
        /// </summary>
        /// <param name="udrNamespace">The namespace associated with the UDR.</param>
        /// <param name="udrClassName">The name of the UDR class.</param>
        /// <param name="udrObjectType">The name of the target UDR object type.</param>
        /// <returns>The new stub type.</returns>
        public static ValriTor CreateUserDefinedRefnumType(string udrNamespace, string udrClassName, RefnumOrTag udrObjectType)
        {
            return CreateUserDefinedRefnumType(new QualifiedName(udrNamespace, udrClassName), udrObjectType);
        }
    }
}
