using System;
using System.Diagnostics;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Linking dependency for code registered under the API stage that depends on the type
    /// definition API. This type forces the type definition to not be API built if it has
    /// any property accessor dependencies which contain compile signatures that differ from
    /// actual signature.
    /// </summary>
    [DebuggerDisplay("Name = {Name}, Signature = {Signature}")]
    public class PropertyAccessorCompileSignatureDependency : PropertyAccessorDependencyBase, IEquatable<PropertyAccessorCompileSignatureDependency>
    {
        /// <summary>
        /// This string is the persisted type key used by the factory attribute; renaming it breaks
        /// loading of stored dependencies.
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.PropertyAccessorCompileSignatureDependency";

        /// <summary>
        /// Initializes a new instance of the PropertyAccessorCompileSignatureDependency class.
        /// </summary>
        /// <param name="dependeeName">The name of the thing we depend upon.</param>
        /// <param name="compileSignature">
        /// The <see cref="NationalInstruments.Compiler.CompileSignature"/> used by the dependency.
        /// </param>
        public PropertyAccessorCompileSignatureDependency(DfirDependencyName dependeeName, CompileSignature compileSignature)
            : base(
                dependeeName,
                compileSignature == null ? ValriTor.Unset : compileSignature.SignatureType,
                false)
        {
            this.CompileSignature = compileSignature;
        }

        /// <inheritdoc />
        public override string DependencyType => DependencyTypeName;

        /// <summary>
        /// Get persisted information for this dependency. Store whatever context is required to be able to re-create this dependency.
        /// </summary>
        /// <returns>The compile signature</returns>
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            return this.CompileSignature;
        }

        /// <summary>
        /// The compile signature for this dependency.
        /// </summary>
        private CompileSignature CompileSignature
        {
            get;
        }

        /// <summary>
        /// Create an instance of <see cref="PropertyAccessorCompileSignatureDependency"/>.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns>An instance of <see cref="PropertyAccessorCompileSignatureDependency"/>.</returns>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            // The persisted value is the CompileSignature returned by GetPersistedInformation, and
            // it may be null.
            var compileSignature = (CompileSignature)args.PersistedInformation;
            return new PropertyAccessorCompileSignatureDependency(args.DependeeName, compileSignature);
        }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // Semantic cache changes never invalidate this dependency; only compile signatures
            // matter here.
            return true;
        }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            // Our signature is the original signature we depend on, therefore we need to ensure
            // we are equal to the passed in signature: If we failed to create the compile signature for the original signature, then we are valid. Otherwise, if we think
            // no signature exists, then we are not up to date with the refee. Finally, if both entry is valid, but we have an original signature that is different
            // than what is passed, then we are not up-to-date.
            return entry?.CompileSignature == null
                ? CompileSignature == null
                : entry?.CompileSignature != null && AreSignaturesEquivalent(entry.CompileSignature.SignatureType, Signature, false);
        }

        /// <inheritdoc/>
        public override InvalidationProperties InvalidationProperties => InvalidationProperties.CompileSignature;

        /// <summary>
        /// Determines whether the specified <see cref="PropertyAccessorCompileSignatureDependency"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="PropertyAccessorCompileSignatureDependency"/> to compare with this instance.</param>
        /// <returns>`true` if the specified <see cref="PropertyAccessorCompileSignatureDependency"/> is equal to this instance; otherwise, `false`. </returns>
        public bool Equals(PropertyAccessorCompileSignatureDependency other)
        {
            // CompileSignature is compared with ==, not Equals.
            return this.EqualsCore(other) && this.CompileSignature == other.CompileSignature;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="PropertyAccessorCompileSignatureDependency"/> to compare with this instance.</param>
        /// <returns>`true` if the specified <see cref="PropertyAccessorCompileSignatureDependency"/> is equal to this instance; otherwise, `false`. </returns>
        public override bool Equals(object obj)
        {
            var other = obj as PropertyAccessorCompileSignatureDependency;
            return other != null && Equals(other);
        }

        /// <summary>
        /// Returns the HashCode
        /// </summary>
        /// <returns> HashCode</returns>
        public override int GetHashCode()
        {
            // The base hash ignores CompileSignature, which is allowed because equal instances
            // still hash alike.
            return base.GetHashCode();
        }
    }
}
