using System;
using System.Linq;
using System.Diagnostics;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// When a project type request struct with type definition dependencies is unloaded,
    /// this dependency indicates that the struct should not be unloaded if there are property nodes
    /// with that struct as an instance that use the definition of the type
    /// </summary>
    [DebuggerDisplay("DependeeName = {DependeeName}, Signature = {Signature}")]
    internal sealed class PropertyNodeInstanceTypeCompileSignatureDependency : CompileInvalidationDfirDependency, IEquatable<PropertyNodeInstanceTypeCompileSignatureDependency>
    {
        /// <summary>
        /// The persisted dependency type name; the factory method below is registered under this
        /// same string, so changing it orphans previously persisted dependencies of this kind.
        /// </summary>
        internal const string DependencyTypeName = "NI.TypeDefinitions.Compiler.PropertyNodeInstanceTypeCompileSignatureDependency";

        /// <summary>
        /// Gets the dependency type name.
        /// </summary>
        public override string DependencyType { get; } = DependencyTypeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyNodeInstanceTypeCompileSignatureDependency"/> class.
        /// </summary>
        /// <param name="dependeeName">The name of this dependency.</param>
        /// <param name="signature">The signature represented by this dependency.</param>
        /// <param name="propertyName">The name of the property representing this dependency.</param>
        public PropertyNodeInstanceTypeCompileSignatureDependency(DfirDependencyName dependeeName, ValriTor signature, string propertyName)
            : base(dependeeName, signature, true)
        {
            // The dependee must belong to a named component; only asserted, so a null component
            // name is logged rather than rejected and construction continues.
            NationalInstruments.Core.Log.Assert(0x34DBC7C8, dependeeName.OwningComponentRuntimeName != null, "ComponentName must be specified.");
            PropertyName = propertyName;
        }

        /// <summary>
        /// Gets the name of the property
        /// </summary>
        public string PropertyName { get; private set; }

        /// <summary>
        /// Constructs persisted information of the dependency.
        /// </summary>
        /// <param name="persistenceArguments">The dependency serialization arguments.</param>
        /// <returns>Persisted object.</returns>
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            // Persists both the signature and the property name, because the up-to-date check
            // compares only that one property and cannot be rebuilt from the signature alone.
            return new PropertyNodeInstanceDependencySignature(Signature, PropertyName);
        }

        /// <summary>
        /// Creates a PropertyNodeInstanceTypeCompileSignatureDependency dependency with given creation arguments.
        /// </summary>
        /// <param name="args">Dependency creation arguments.</param>
        /// <returns>New dependency object.</returns>
        [DfirDependencyFactoryMethod(PropertyNodeInstanceTypeCompileSignatureDependency.DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            // The persisted object must be the pair written by GetPersistedInformation; any other
            // payload makes this cast throw.
            var propertyNodeInstanceInfo = (PropertyNodeInstanceDependencySignature)args.PersistedInformation;
            var dependency = new PropertyNodeInstanceTypeCompileSignatureDependency(
                args.DependeeName, propertyNodeInstanceInfo.SignatureType, propertyNodeInstanceInfo.PropertyName);
            
            return dependency;
        }

        #region IEquatable Members

        /// <inheritdoc cref="NationalInstruments.Dfir.DfirDependency.CloneWithNewBuildSpec(NationalInstruments.Dfir.BuildSpec)"/>
        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            return new PropertyNodeInstanceTypeCompileSignatureDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), Signature, PropertyName);
        }

        /// <summary>
        /// Returns <b>true</b> if this instance has the same value as <paramref name="other"/>.
        /// </summary>
        /// <param name="other">The PropertyNodeInstanceTypeCompileSignatureDependency instance to compare against.</param>
        /// <returns><b>true</b> if equal; <b>false</b> otherwise.</returns>
        public bool Equals(PropertyNodeInstanceTypeCompileSignatureDependency other)
        {
            // Signature is compared exactly here, while the up-to-date check uses the looser
            // property-scoped equivalence.
            return EqualsCore(other) && this.Signature.Equals(other.Signature);
        }

        /// <summary>
        /// Returns <b>true</b> if this instance has the same value as <paramref name="obj"/>.
        /// </summary>
        /// <param name="obj">The PropertyNodeInstanceTypeCompileSignatureDependency instance to compare against.</param>
        /// <returns><b>true</b> if equal; <b>false</b> otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is PropertyNodeInstanceTypeCompileSignatureDependency && this.Equals((PropertyNodeInstanceTypeCompileSignatureDependency)obj);
        }

        /// <summary>
        /// Returns a hash code for this control flow dependency.
        /// </summary>
        /// <returns>A hash code for this instance</returns>
        public override int GetHashCode()
        {
            // Hashing is left to the base; equal instances must agree on whatever the base hashes,
            // which EqualsCore is expected to cover.
            return base.GetHashCode();
        }

        #endregion

        /// <summary>
        /// Returns true if the dependency is up to date when used with a given CFG node cache entry.
        /// </summary>
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // Semantic cache entries never invalidate this dependency; only the compile signature
            // check below can.
            return true;
        }

        /// <summary>
        /// Returns true if type compile signatures matched
        /// </summary>
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            // A missing entry counts as stale; otherwise only the named property of the cached
            // signature has to match.
            return entry != null && PropertyNodeInstanceTypeSignatureDependency.AreSignaturesEquivalent(entry.CompileSignature.SignatureType, this.Signature, PropertyName);
        }

        /// <summary>
        /// Gets the properties of a node that are invalidated by the status of this dependency.
        /// </summary>
        public override InvalidationProperties InvalidationProperties
        {
            // A stale result invalidates only the node's signature.
            get { return InvalidationProperties.Signature; }
        }
    }

    /// <summary>
    /// When a project type request struct is unloaded, this dependency indicates that the struct
    /// should not be unloaded because it contains a property node instance with that type
    /// </summary>
    [DebuggerDisplay("DependeeName = {DependeeName}, Signature = {Signature}")]
    public sealed class PropertyNodeInstanceTypeSignatureDependency : CompileInvalidationDfirDependency, IEquatable<PropertyNodeInstanceTypeSignatureDependency>
    {
        /// <summary>
        /// Persisted type name and factory key; both must stay identical for persisted dependencies
        /// to load.
        /// </summary>
        internal const string DependencyTypeName = "NI.TypeDefinitions.Compiler.PropertyNodeInstanceTypeSignatureDependency";

        /// <summary>
        /// Gets the dependency type name.
        /// </summary>
        public override string DependencyType { get; } = DependencyTypeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyNodeInstanceTypeSignatureDependency"/> class.
        /// </summary>
        /// <param name="dependeeName">The name of this dependency.</param>
        /// <param name="signature">The signature represented by this dependency.</param>
        /// <param name="propertyName">The name of the property representing this dependency.</param>
        public PropertyNodeInstanceTypeSignatureDependency(DfirDependencyName dependeeName, ValriTor signature, string propertyName)
            : base(dependeeName, signature, true)
        {
            // Asserted, not enforced: a null component name is logged and construction still
            // proceeds.
            NationalInstruments.Core.Log.Assert(0x10C52F38, dependeeName.OwningComponentRuntimeName != null, "ComponentName must be specified.");
            PropertyName = propertyName;
        }

        /// <summary>
        /// Gets the name of the property
        /// </summary>
        public string PropertyName { get; private set; }

        /// <summary>
        /// Constructs persisted information of the dependency.
        /// </summary>
        /// <param name="persistenceArguments">The dependency serialization arguments.</param>
        /// <returns>Persisted object.</returns>
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            // Same persisted shape as the compile-signature variant, so both factories cast to the
            // same type.
            return new PropertyNodeInstanceDependencySignature(Signature, PropertyName);
        }

        /// <summary>
        /// Creates a PropertyNodeInstanceTypeSignatureDependency dependency with given creation arguments.
        /// </summary>
        /// <param name="args">Dependency creation arguments.</param>
        /// <returns>New dependency object.</returns>
        [DfirDependencyFactoryMethod(PropertyNodeInstanceTypeSignatureDependency.DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            var propertyNodeInstanceInfo = (PropertyNodeInstanceDependencySignature)args.PersistedInformation;
            var dependency = new PropertyNodeInstanceTypeSignatureDependency(args.DependeeName, propertyNodeInstanceInfo.SignatureType, propertyNodeInstanceInfo.PropertyName);

            return dependency;
        }

        #region IEquatable Members

        /// <inheritdoc cref="NationalInstruments.Dfir.DfirDependency.CloneWithNewBuildSpec(NationalInstruments.Dfir.BuildSpec)"/>
        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            return new PropertyNodeInstanceTypeSignatureDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), Signature, PropertyName);
        }

        /// <summary>
        /// Returns <b>true</b> if this instance has the same value as <paramref name="other"/>.
        /// </summary>
        /// <param name="other">The PropertyNodeInstanceTypeSignatureDependency instance to compare against.</param>
        /// <returns><b>true</b> if equal; <b>false</b> otherwise.</returns>
        public bool Equals(PropertyNodeInstanceTypeSignatureDependency other)
        {
            // Exact signature equality; the cache check uses AreSignaturesEquivalent instead.
            return EqualsCore(other) && this.Signature.Equals(other.Signature);
        }

        /// <summary>
        /// Returns <b>true</b> if this instance has the same value as <paramref name="obj"/>.
        /// </summary>
        /// <param name="obj">The PropertyNodeInstanceTypeSignatureDependency instance to compare against.</param>
        /// <returns><b>true</b> if equal; <b>false</b> otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is PropertyNodeInstanceTypeSignatureDependency && this.Equals((PropertyNodeInstanceTypeSignatureDependency)obj);
        }

        /// <summary>
        /// Returns a hash code for this control flow dependency.
        /// </summary>
        /// <returns>A hash code for this instance</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        /// <summary>
        /// Returns true if the signatures are either the same or if the non-matching pieces should be ignored.
        /// </summary>
        /// <param name="firstSignature">The signature to compare</param>
        /// <param name="secondSignature">The signature to compare with</param>
        /// <param name="propertyName">The property name that defines the property of interest</param>
        /// <returns> True if the signatures are deemed Equivalent (this means a cache hit occurs), false otherwise</returns>
        internal static bool AreSignaturesEquivalent(ValriTor firstSignature, ValriTor secondSignature, string propertyName)
        {
            // Rules applied in order: identical signatures match; if neither is a user-defined
            // class or GObject they match regardless of differences; if only one is, they differ;
            // otherwise the typedef name, the base type and the named property decide.
            ValriTor firstProperty;
            ValriTor secondProperty;
            if (firstSignature == secondSignature)
            {
                return true;
            }
            if (!TargetCommonTypes.IsUserDefinedClassOrGObject(firstSignature)
                && !TargetCommonTypes.IsUserDefinedClassOrGObject(secondSignature))
            {
                // Non-class signatures are treated as a cache hit even when they differ.
                return true;
            }
            if (TargetCommonTypes.IsUserDefinedClassOrGObject(firstSignature)
                != TargetCommonTypes.IsUserDefinedClassOrGObject(secondSignature))
            {
                return false;
            }
            if (firstSignature.GetTypeDefinitionQualifiedName() != secondSignature.GetTypeDefinitionQualifiedName())
            {
                return false;
            }
            if (!firstSignature.GetBaseType().Equals(secondSignature.GetBaseType()))
            {
                return false;
            }


            // Looks up the property by exact, case-sensitive name; FirstOrDefault yields an unset
            // type when it is absent.
            firstProperty = firstSignature.GetProperties().FirstOrDefault(
                f => f.GetName().Equals(propertyName));

            secondProperty = secondSignature.GetProperties().FirstOrDefault(
                f => f.GetName().Equals(propertyName));
                
            // Absent from both signatures counts as equivalent, so changes to other properties
            // never force a rebuild.
            if (firstProperty.IsUnset() && secondProperty.IsUnset())
            {
               return true;
            }
            // Present on only one side means the property was added or removed.
            if (firstProperty.IsUnset() || secondProperty.IsUnset())
            {
                return false;
            }
            if (!firstProperty.Equals(secondProperty))  
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Returns true if the dependency is up to date when used with a given CFG node cache entry.
        /// </summary>
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // A missing entry is stale; otherwise any one cached signature that is equivalent
            // keeps the dependency up to date.
            return entry != null && entry.Signatures.Any(s =>  AreSignaturesEquivalent(s, this.Signature, PropertyName));
        }

        /// <summary>
        /// Returns true if the dependency is up to date when used with a given CFG node compile signature cache entry.
        /// </summary>
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            // Compile signature entries never invalidate this dependency; only the semantic check
            // above can.
            return true;
        }

        /// <summary>
        /// Gets the properties of a node that are invalidated by the status of this dependency.
        /// </summary>
        public override InvalidationProperties InvalidationProperties
        {
            get { return InvalidationProperties.Signature; }
        }
    }
}
