using System;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Linking dependency for code registered under the API stage that depends on a member
    /// property accessor of a type definition.
    /// </summary>
    [DebuggerDisplay("Name = {Name}, Signature = {Signature}")]
    public class PropertyAccessorDependency : PropertyAccessorDependencyBase, IEquatable<PropertyAccessorDependency>
    {
        internal const string DependencyTypeName = "NI.TypeDefinitions.Compiler.PropertyAccessorDependency";

        /// <summary>
        /// Initializes a new instance of the PropertyAccessorDependency class.
        /// </summary>
        /// <param name="dependeeName">The name of the thing we depend upon.</param>
        /// <param name="signature">The signature of the property as written in code</param>
        public PropertyAccessorDependency(DfirDependencyName dependeeName, ValriTor signature)
            : base(dependeeName, signature, true)
        {
            // PropertyAccessorDependency should only be used with member property accessors
            Log.Assert(3184771911,
                dependeeName.ConvertToCompilableDefinitionNameDuringMigration().OwningComponentRuntimeName != null,
                "ComponentName must be specified.");
        }

        /// <inheritdoc />
        public override string DependencyType => DependencyTypeName;

        /// <summary>
        /// Get persisted information for this dependency. Store whatever context is required to be able to re-create this dependency.
        /// </summary>
        /// <returns>The type of the member dependency, written by the Moc</returns>
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            return this.Signature;
        }

        /// <summary>
        /// Create an instance of <see cref="PropertyAccessorDependency"/>.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns>An instance of <see cref="PropertyAccessorDependency"/>.</returns>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            // The persisted value is the ValriTor returned by GetPersistedInformation.
            var signature = (ValriTor)args.PersistedInformation;
            return new PropertyAccessorDependency(args.DependeeName, signature);
        }

        /// <summary>
        /// Determines whether the specified <see cref="PropertyAccessorDependency"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="PropertyAccessorDependency"/> to compare with this instance.</param>
        /// <returns>`true` if the specified <see cref="PropertyAccessorDependency"/> is equal to this instance; otherwise, `false`. </returns>
        public bool Equals(PropertyAccessorDependency other)
        {
            if (this.EqualsCore(other))
            {
                return this.Signature.Equals(other.Signature);
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="PropertyAccessorDependency"/> to compare with this instance.</param>
        /// <returns>`true` if the specified <see cref="PropertyAccessorDependency"/> is equal to this instance; otherwise, `false`. </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is PropertyAccessorDependency actual
                ? this.Equals(actual)
                : false;
        }

        /// <summary>
        /// Returns the HashCode
        /// </summary>
        /// <returns> HashCode</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // Up to date if any cached signature is equivalent to the one written in the calling
            // code; a null entry is never up to date.
            return entry != null && entry.Signatures.Any(s => AreSignaturesEquivalent(s, Signature, true));
        }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            // Compile signature changes are left to PropertyAccessorCompileSignatureDependency, so
            // this check always passes.
            return true;
        }
    }
}
