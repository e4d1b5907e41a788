using System;
using System.Runtime.Serialization;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents the target and settings in which an object will be compiled.
    /// </summary>
    [Serializable]
    public sealed class BuildSpec : IEquatable<BuildSpec>, ISerializable
    {
        /// <summary>
        /// The table is rebuilt in the constructor, so the caller's table is never held directly;
        /// equality and hashing then rest on this private table alone.
        /// </summary>
        private readonly IReadOnlySymbolTable _symbols;
        /// <summary>
        /// The hash is computed once and cached, which is only sound because every field it reads
        /// is set in a constructor and never changed afterwards.
        /// </summary>
        private readonly Lazy<int> _hashCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildSpec"/> class with the specified target compiler
        /// identity, symbol table, and build spec source name.
        /// </summary>
        /// <param name="targetCompilerIdentity">The <see cref="TargetCompilerIdentity"/> of the build spec and
        /// of the compiler to use for compilation.</param>
        /// <param name="symbolTable">The symbol table to use for the build spec.</param>
        /// <param name="buildSpecSourceName">Name of the build spec source.</param>
        public BuildSpec(TargetCompilerIdentity targetCompilerIdentity, IReadOnlySymbolTable symbolTable, QualifiedName buildSpecSourceName)
        {
            TargetCompilerIdentity = targetCompilerIdentity;
            // Wrapping the incoming table in a new SymbolTable means later edits to the caller's
            // table cannot change this spec's symbols or its cached hash.
            _symbols = new SymbolTable(symbolTable);
            BuildSpecSourceName = buildSpecSourceName;
            // Evaluation is deferred, so the hash is computed only on the first GetHashCode call.
            _hashCode = new Lazy<int>(CalculateHashCode);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildSpec"/> class that a target compiler makes for itself: its
        /// identity, and the compiler itself as <see cref="TargetCompiler"/>.
        /// </summary>
        /// <param name="targetCompiler">The compiler to use for compilation.</param>
        /// <param name="symbolTable">The symbol table to use for the build spec.</param>
        /// <param name="buildSpecSourceName">Name of the build spec source.</param>
        public BuildSpec(TargetCompiler targetCompiler, IReadOnlySymbolTable symbolTable, QualifiedName buildSpecSourceName)
            : this(targetCompiler.TargetCompilerIdentity, symbolTable, buildSpecSourceName)
        {
            TargetCompiler = targetCompiler;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildSpec"/> class with the specified target compiler
        /// identity and symbol table. The build spec source name will be set to empty.
        /// </summary>
        /// <param name="targetCompilerIdentity">The <see cref="TargetCompilerIdentity"/> of the build spec and
        /// of the compiler to use for compilation.</param>
        /// <param name="symbolTable">The symbol table to use for the build spec.</param>
        public BuildSpec(TargetCompilerIdentity targetCompilerIdentity, IReadOnlySymbolTable symbolTable)
            : this(targetCompilerIdentity, symbolTable, QualifiedName.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildSpec"/> class using the symbol table and identifier from an existing buildspec.
        /// New symbols will also be applied to the build spec.
        /// </summary>
        /// <param name="existingBuildSpec">The other existing build spec.</param>
        /// <param name="newSymbolsToAdd">A symbol table that contains symbols to add to build spec.</param>
        public BuildSpec(BuildSpec existingBuildSpec, IReadOnlySymbolTable newSymbolsToAdd)
            : this(existingBuildSpec.TargetCompilerIdentity, newSymbolsToAdd.MergeCompilerSymbolTables(existingBuildSpec.CompilerSymbols),
                  existingBuildSpec.BuildSpecSourceName)
        {
            TargetCompiler = existingBuildSpec.TargetCompiler;
        }

        /// <summary>
        /// Return the build spec to use for a child definition.
        /// </summary>
        /// <param name="childOutputName">Output name of the compilable to be build with this spec.</param>
        public BuildSpec CreateChildBuildSpec(CompilableDefinitionName childOutputName)
        {
            // The child output name is not used, so a child spec equals its parent in target,
            // symbols and source name.
            return new BuildSpec(TargetCompilerIdentity, _symbols, BuildSpecSourceName) { TargetCompiler = TargetCompiler };
        }

        /// <summary>
        /// If this build spec has source-based debugging information, this represents where the build spec that
        /// contains source-based debug information came from. If this build spec contains no source-based debugging info,
        /// this will be empty.
        /// </summary>
        public QualifiedName BuildSpecSourceName { get; private set; }

        /// <summary>
        /// Gets the symbols.
        /// </summary>
        public IReadOnlySymbolTable CompilerSymbols => _symbols;

        /// <summary>
        /// Tries to get the specified symbol from the underlying symbol table.
        /// </summary>
        /// <param name="symbolName">Name of the symbol to obtain.</param>
        /// <param name="value">When this method returns, if an entry was found with the specified key,
        /// it is set to the value of the value.  Otherwise it is set to the default.</param>
        /// <returns>A boolean indicating whether the specified key was successfully found.</returns>
        public bool TryGetSymbol(string symbolName, out Symbol value) => _symbols.TryGetSymbol(symbolName, out value);

        /// <summary>
        /// Gets the target compiler identity.
        /// </summary>
        public TargetCompilerIdentity TargetCompilerIdentity { get; }

        /// <summary>
        /// Gets the compiler that made this build spec (or its parent), which builds what it names; null for a build
        /// spec made from an identity alone or read back. It is not part of equality: the identity names the compiler.
        /// </summary>
        public TargetCompiler TargetCompiler { get; private set; }

        /// <summary>
        /// Gets the name of the target.
        /// </summary>
        public QualifiedName TargetName => TargetCompilerIdentity.TargetName;

        #region Equality

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        public bool Equals(BuildSpec other)
        {
            if ((object)other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Comparing the cached hashes first rejects most unequal specs without comparing the
            // symbol tables; this relies on equal specs always hashing alike.
            if (GetHashCode() != other.GetHashCode())
                return false;
            // These three fields are the ones CalculateHashCode reads, so Equals and GetHashCode
            // stay consistent; a field added to one must be added to the other.
            return other.TargetCompilerIdentity.Equals(TargetCompilerIdentity)
                && other.BuildSpecSourceName.Equals(BuildSpecSourceName)
                && (other._symbols.Equals(_symbols));
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // A plain cast is enough here because the type test just before it has already passed.
            return (obj is BuildSpec) && Equals((BuildSpec)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            return _hashCode.Value;
        }

        private int CalculateHashCode()
        {
            // The symbols and target identity are combined first, then the source name, so
            // reordering the steps would change hash values but not equality.
            return HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(_symbols.GetHashCode(), TargetCompilerIdentity.GetHashCode()),
                BuildSpecSourceName.GetHashCode());
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(BuildSpec left, BuildSpec right)
        {
            // Casting to object avoids calling this operator again, which would recurse; two nulls
            // compare equal, and null never equals an instance.
            if ((object)left == null)
                return (object)right == null;

            return left.Equals(right);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(BuildSpec left, BuildSpec right)
        {
            return !(left == right);
        }
        #endregion

        #region Serialization

        /// <summary>
        /// The key names must match those written in GetObjectData, or deserialization throws for
        /// the missing entry.
        /// </summary>
        private BuildSpec(SerializationInfo info, StreamingContext context)
        {
            // The cast requires the stored value to be a SymbolTable, which holds because the
            // public constructors always store one.
            _symbols = (SymbolTable)info.GetValue("_symbols", typeof(SymbolTable));
            BuildSpecSourceName = (QualifiedName)info.GetValue("BuildSpecSourceName", typeof(QualifiedName));
            var targetName = (QualifiedName)info.GetValue("TargetName", typeof(QualifiedName));
            var envoyIdentifier = (ContentId)info.GetValue("EnvoyIdentifier", typeof(ContentId));
            // The identity is rebuilt from its two serialized parts rather than stored as a whole
            // object.
            TargetCompilerIdentity = new TargetCompilerIdentity(envoyIdentifier, targetName);
            // The hash is not serialized; it is computed again lazily after loading.
            _hashCode = new Lazy<int>(CalculateHashCode);
        }

        /// <summary>
        /// Fills the specified info.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The identity is split into TargetName and EnvoyIdentifier, which is the pair the
            // deserializing constructor reads back.
            info.AddValue("_symbols", _symbols);
            info.AddValue("TargetName", TargetName);
            info.AddValue("BuildSpecSourceName", BuildSpecSourceName);
            info.AddValue("EnvoyIdentifier", TargetCompilerIdentity.EnvoyIdentifier);
        }

        #endregion
    }
}
