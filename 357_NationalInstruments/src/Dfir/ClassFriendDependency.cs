using System.Linq;
using System.Xml.Serialization;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A dependency that is used for known C++ Class friend dependencies.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("DependeeName = {DependeeName}, Signature = {Signature}")]
    public class ClassFriendDependency : CompileInvalidationDfirDependency
    {
        /// <summary>
        /// Constant defining the type of dependency this object provides.
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.ClassFriendDependency";

        /// <inheritdoc />
        public override string DependencyType { get; } = DependencyTypeName;
        
        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassFriendDependency"/> class.
        /// </summary>
        public ClassFriendDependency(DfirDependencyName dependeeName, ValriTor signature)
            : base(dependeeName, signature, false)
        {
        }

        #endregion

        /// <summary>
        /// Returns the object to persist.
        /// </summary>
        /// <param name="persistenceArguments">Information to use when persisting this item.</param>
        /// <returns>The object to persist.</returns>
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            // Only the signature is persisted; CreateDependency rebuilds the dependency from it
            // together with the dependee name.
            return Signature;
        }

        /// <summary>
        /// Creates a new <see cref="DfirDependency"/> object of this type from the given information.
        /// </summary>
        /// <param name="args">Information used to recreate the object.</param>
        [DfirDependencyFactoryMethod(ClassFriendDependency.DependencyTypeName)]
        public static DfirDependency CreateDependency(DfirDependencyCreationArguments args)
        {
            // The persisted information must be the ValriTor written by GetPersistedInformation, or
            // this cast throws.
            var valritor = (ValriTor)args.PersistedInformation;
            return new ClassFriendDependency(args.DependeeName, valritor);
        }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // This kind of dependency never reports itself as out of date with its target.
            return true;
        }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            return true;
        }

        /// <inheritdoc />
        public override InvalidationProperties InvalidationProperties => InvalidationProperties.None;

        /// <inheritdoc cref="NationalInstruments.Dfir.DfirDependency.CloneWithNewBuildSpec(NationalInstruments.Dfir.BuildSpec)"/>
        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            return new ClassFriendDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), Signature);
        }

        /// <summary>
        /// Indicates whether this dependency is equal to another <see cref="ClassFriendDependency"/>.
        /// </summary>
        public bool Equals(ClassFriendDependency other)
        {
            // Equality is delegated to the base class, and GetHashCode below uses the base as
            // well, so the two stay consistent.
            return EqualsCore(other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return obj is ClassFriendDependency && Equals((ClassFriendDependency)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The base hash is kept so it agrees with the base equality used by Equals.
            return base.GetHashCode();
        }
    }
}
