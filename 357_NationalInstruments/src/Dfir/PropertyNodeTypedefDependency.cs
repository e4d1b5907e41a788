using System;
using System.Diagnostics;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Defines a Dfir Dependency on a Property Node on its given Signature.
    /// Only the signature of the dependee is considered when testing equivalence
    /// between two PropertyNodeTypedefDependency instances.
    /// </summary>
    [DebuggerDisplay("DependeeName = {DependeeName}, Signature = {Signature}")]
    public class PropertyNodeTypedefDependency : CompileInvalidationDfirDependency, IEquatable<PropertyNodeTypedefDependency>
    {
        /// <summary>
        /// Persisted type name and factory key; both must stay identical.
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.PropertyNodeTypedefDependency";

        /// <summary>
        /// Gets the dependency type name.
        /// </summary>
        public override string DependencyType { get; } = DependencyTypeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyNodeTypedefDependency"/> class.
        /// </summary>
        /// <param name="dependeeName">The name of this dependency.</param>
        /// <param name="signature">The signature represented by this dependency.</param>
        public PropertyNodeTypedefDependency(DfirDependencyName dependeeName, NationalInstruments.DataTypes.ValriTor signature)
            : base(dependeeName, signature, false)
        {
        }

        /// <summary>
        /// Constructs persisted information of the dependency.
        /// </summary>
        /// <param name="persistenceArguments">The dependency serialization arguments.</param>
        /// <returns>The signature of the dependency.</returns>
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            // The signature alone is persisted; Create casts it back to ValriTor.
            return Signature; // Type always serializable
        }

        /// <summary>
        /// Creates a PropertyNodeTypedefDependency dependency with given creation arguments.
        /// </summary>
        /// <param name="args">Dependency creation arguments.</param>
        /// <returns>New dependency object.</returns>
        [DfirDependencyFactoryMethod(PropertyNodeTypedefDependency.DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            // The payload must be the ValriTor written by GetPersistedInformation or the cast
            // throws.
            var signature = (NationalInstruments.DataTypes.ValriTor)args.PersistedInformation;
            var dependency = new PropertyNodeTypedefDependency(args.DependeeName, signature);
            return dependency;
        }

        /// <summary>
        /// Returns true if the dependency is up to date when used with a given CFG node cache entry.
        /// </summary>
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // This dependency never reports stale, and with InvalidationProperties.None it
            // invalidates nothing.
            return true;
        }

        /// <summary>
        /// Returns true if the dependency is up to date when used with a given CFG node compile signature cache entry.
        /// </summary>
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            return true;
        }

	/// <summary>
        /// Gets the properties of a node that are invalidated by the status of this dependency.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Not all dependency members can be static; other derivations of this abstract class may require instance members or override this member to do work.")]
        public override InvalidationProperties InvalidationProperties
        {
            get { return InvalidationProperties.None; }
        }

        #region IEquatable Members

        /// <inheritdoc cref="NationalInstruments.Dfir.DfirDependency.CloneWithNewBuildSpec(NationalInstruments.Dfir.BuildSpec)"/>
        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            return new PropertyNodeTypedefDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), Signature);
        }

        /// <summary>
        /// Returns <b>true</b> if this instance has the same value as <paramref name="other"/>.
        /// </summary>
        /// <param name="other">The PropertyNodeTypedefDependency instance to compare against.</param>
        /// <returns><b>true</b> if equal; <b>false</b> otherwise.</returns>
        public bool Equals(PropertyNodeTypedefDependency other)
        {
            // Only signature and the base comparison decide equality.
            return EqualsCore(other) && this.Signature.Equals(other.Signature);
        }

        /// <summary>
        /// Returns <b>true</b> if this instance has the same value as <paramref name="obj"/>.
        /// </summary>
        /// <param name="obj">The PropertyNodeTypedefDependency instance to compare against.</param>
        /// <returns><b>true</b> if equal; <b>false</b> otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is PropertyNodeTypedefDependency && this.Equals((PropertyNodeTypedefDependency)obj);
        }

        /// <summary>
        /// Returns a hash code for this control flow dependency.
        /// </summary>
        /// <returns>A hash code for this instance</returns>
        public override int GetHashCode()
        {
            // Hashing is left to the base; equal instances must agree on whatever the base hashes.
            return base.GetHashCode();
        }

        #endregion
    }
}
