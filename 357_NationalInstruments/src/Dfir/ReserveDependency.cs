using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using static System.FormattableString;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A single element in a series of extra dependencies which are wired into a node with a reserve behavior.
    /// </summary>
    /// <remarks>
    /// Reserve dependencies are created by resolving a dependency to its runtime equivalent and generating a
    /// "filename" (omitting the on-disk extension) so we can create a field constant for the name that will be
    /// passed to the runtime. Consider a library (named lib0) with a single instance (VI0) in it, which is then
    /// called by another Vi (VI1). VI1 acquires a reserve on the shared clone instance of VI0 in the library;
    /// this reservation needs to happen at runtime indirectly through the module's reference.
    /// The reserve dependency is resolved to its runtime equivalent. Since the shared clone instance of VI0 is owned
    /// by the library (from the perspective of the editor), the runtime representation of VI0 is lib0_VI0. To acquire
    /// a reserve on this dependency, the RVI needs to know the the name of the <i>module reference</i> its looking for
    /// and the name of the VI which should be reserved in the library. Once the module reference is resolved from
    /// the module reference manager, the VI's runtime name need to be <i>decoded</i> to allow the host to search the
    /// library for the corresponding RVI: lib0_VI0 becomes "NIVM/NI:Dfir/vi/lib0/VI0".
    /// </remarks>
    public class ReserveDependency : IEquatable<ReserveDependency>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReserveDependency"/> class.
        /// </summary>
        /// <param name="dependency">The dependency which the caller wishes to reserve.</param>
        /// <param name="runtimeName">The "runtime" name which will be searched-for by the host.</param>
        public ReserveDependency(DfirDependency dependency, string runtimeName)
        {
            Dependency = dependency;
            RuntimeName = runtimeName;
        }

        /// <summary>
        /// The <see cref="DfirDependency"/> of the dependee that should be reserved.
        /// </summary>
        public DfirDependency Dependency { get; }

        /// <summary>
        /// The runtime name of the dependency that this <see cref="ReserveDependency"/> refers to.
        /// This name must be a global ID that can be found through resolution of the
        /// module reference.
        /// </summary>
        public string RuntimeName { get; }

        /// <summary>
        /// Puts a reserve dependency in the collection that the given DFIR root will contribute to its containing
        /// RVI.
        /// </summary>
        /// <param name="dfirRoot">DFIR root to save a reserve dependency in.</param>
        /// <param name="dependency">The reserve dependency to save in the DFIR root.</param>
        public static void AddToDfirRoot(DfirRoot dfirRoot, ReserveDependency dependency)
        {
            // Storage is a HashSet, so adding a dependency equal to one already stored has no
            // effect.
            GetFromDfirRootCore(dfirRoot).Add(dependency);
        }

        /// <summary>
        /// Puts multiple reserve dependencies in the collection that the given DFIR root will contribute to its containing
        /// RVI.
        /// </summary>
        /// <param name="dfirRoot">DFIR root to save reserve dependencies in.</param>
        /// <param name="dependencies">The reserve dependencies to save in the DFIR root.</param>
        public static void AddToDfirRoot(DfirRoot dfirRoot, IEnumerable<ReserveDependency> dependencies)
        {
            var collection = GetFromDfirRootCore(dfirRoot);
            // AddRange on a set skips duplicates, per the equality defined below.
            collection.AddRange(dependencies);
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{ReserveDependency}"/> of all reserve dependencies that have been stored
        /// on a DFIR root.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root to retrieve reserve dependencies from.</param>
        /// <returns>An <see cref="IEnumerable{ReserveDependency}"/> of all stored reserve dependencies.</returns>
        public static IEnumerable<ReserveDependency> GetAllFromDfirRoot(DfirRoot dfirRoot)
        {
            return GetFromDfirRootCore(dfirRoot);
        }

        /// <summary>
        /// Merges all reserve dependencies from source into destination.
        /// </summary>
        /// <param name="source">Source DFIR root.</param>
        /// <param name="destination">Destination DFIR root.</param>
        public static void MergeIntoDfirRoot(DfirRoot source, DfirRoot destination)
        {
            // The source storage is left unchanged, and any duplicates already in the destination
            // are dropped.
            var sourceStorage = GetFromDfirRootCore(source);

            var destinationStore = GetFromDfirRootCore(destination);
            destinationStore.AddRange(sourceStorage);
        }

        private static ReserveDependencyStorage GetFromDfirRootCore(DfirRoot dfirRoot)
        {
            // The named token is created on first use. Every root therefore resolves the same
            // attribute name, which comes from this type's full name.
            var token = GetOrCreateToken(dfirRoot);
            var storage = dfirRoot.GetAttribute(token);
            return storage;
        }

        private static SparseAttributeToken<ReserveDependencyStorage> GetOrCreateToken(DfirRoot dfirRoot)
        {
            // The attribute name is shared by every DfirRoot, so storage made on any root is found
            // by the same token.
            var token = dfirRoot.GetOrCreateNamedSparseAttributeToken<ReserveDependencyStorage>(_attributeDescriptor);
            return token;
        }

        /// <summary>
        /// Creates an instance of <see cref="ReserveDependency"/> from a signature dependency.
        /// Signature dependencies record their name as a editor setup name (e.g. library aliases are respected, but
        /// aliases in files are not).
        /// </summary>
        /// <param name="dependency">The dependency to make a reserve dependency from.</param>
        /// <param name="targetName">The QualifiedName of the Definition containing the dependency.</param>
        /// <returns>A reserve dependency that corresponds to the given dependency.</returns>
        public static ReserveDependency CreateFromSignatureDependency(
            DfirDependency dependency,
            QualifiedName targetName)
        {
            // The encoding result is discarded. The runtime name below repeats the same
            // conversion.
            var compilableDefinitionName = dependency.DependeeName.ConvertToCompilableDefinitionNameDuringMigration();
            _ = compilableDefinitionName.GetFunctionNameEncoding();
            var runtimeName = CreateRuntimeNameForDependency(dependency, targetName);
            return new ReserveDependency(dependency, runtimeName);
        }

        private static string CreateRuntimeNameForDependency(
            DfirDependency dependency,
            QualifiedName targetName)
        {
            // The runtime name depends on the target definition as well as the dependee, so one
            // dependee gives different names under different targets.
            return dependency.DependeeName.ConvertToCompilableDefinitionNameDuringMigration().ConvertToEncodedRuntimeName(targetName);
        }

        /// <summary>
        /// Creates an instance of the <see cref="ReserveDependency"/> class from a dependee <see cref="CompilableEnvoyName"/>.
        /// Dependencies that are resolved to <see cref="CompilableEnvoyName"/> (e.g. all <see cref="BoundSignatureDependency"/>
        /// instances) are in terms of the <i>envoy name</i> which means that <see cref="LibraryFolderDataItem"/>s will be
        /// represented in terms of their relative folder path within the library element, not their absolute path.
        /// </summary>
        /// <param name="dependency">The dependency to make a reserve dependency from.</param>
        /// <param name="dependeeEnvoyName">The dependent name to search for on the reserved target.</param>
        /// <param name="targetName">The QualifiedName of the Definition containing the dependency.</param>
        /// <returns>A reserve dependency that corresponds to the given dependency.</returns>
        public static ReserveDependency CreateFromSignatureDependency(
            DfirDependency dependency,
            CompilableEnvoyName dependeeEnvoyName,
            QualifiedName targetName)
        {
            // The envoy name, not the dependency's own dependee name, drives the runtime name. The
            // dependency is kept only for equality and display.
            var runtimeName = CreateRuntimeNameForDependency(dependeeEnvoyName.AsCompilableDefinitionName, targetName);
            return new ReserveDependency(dependency, runtimeName);
        }

        private static string CreateRuntimeNameForDependency(
            CompilableDefinitionName editorName,
            QualifiedName targetName)
        {
            return editorName.ConvertToEncodedRuntimeName(targetName);
        }

        /// <summary>Tests the equity of two ReserveDependency instances.</summary>
        /// <param name="left">The object representing the left-hand side.</param>
        /// <param name="right">The object representing the right-hand side.</param>
        /// <returns>A boolean indicating whether the two objects are equal.</returns>
        public static bool operator ==(ReserveDependency left, ReserveDependency right)
        {
            // Two null operands are equal, and null never equals a non-null instance.
            return left is null ? right is null : left.Equals(right);
        }

        /// <summary>Tests the inequity of two ReserveDependency instances.</summary>
        /// <param name="left">The object representing the left-hand side.</param>
        /// <param name="right">The object representing the right-hand side.</param>
        /// <returns>A boolean indicating whether the two objects are inequal.</returns>
        public static bool operator !=(ReserveDependency left, ReserveDependency right)
        {
            return !(left == right);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // The opening parenthesis is closed at the end of this format string.
            return Invariant($"([{Dependency.DependeeName}, {Dependency.Signature}], {RuntimeName})");
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as ReserveDependency);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The hash combines the same two members that Equals compares, so equal instances hash
            // equally. A null RuntimeName throws here.
            return HashCodeHelper.CombineHashCodes(Dependency.GetHashCode(), RuntimeName.GetHashCode());
        }

        /// <inheritdoc/>
        public bool Equals(ReserveDependency other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equality is by value on Dependency and RuntimeName. Instances built separately for
            // the same target compare equal, so the storage set keeps only one of them.
            return Dependency.Equals(other.Dependency) && RuntimeName.Equals(other.RuntimeName);
        }

        /// <summary>
        /// The second argument is passed as true, with meaning defined by AttributeDescriptor.
        /// </summary>
        static readonly AttributeDescriptor _attributeDescriptor =
            new AttributeDescriptor(typeof(ReserveDependency).FullName, true);

        private sealed class ReserveDependencyStorage : HashSet<ReserveDependency>, IAttributeCopier<ReserveDependencyStorage>
        {
            public void CopyAttributeFieldsTo(ReserveDependencyStorage destination, NodeCopyInfo copyInfo)
            {
                // When a root is copied, the copy's storage receives every stored dependency. The
                // instances are shared, not cloned.
                destination.AddRange(this);
            }
        }
    }
}
