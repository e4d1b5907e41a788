using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// Specifies a dependency on an embedded NativeTarget library
    /// </summary>
    public class EmbeddedLibraryDependency : LinkingMessageDfirDependency
    {
        /// <summary>
        /// The same string serves as the knowledge base type, the linking message type and the
        /// factory key, so changing it breaks reloading of persisted dependencies.
        /// </summary>
        private const string DependencyName = "NI.NativeTarget.Dfir.EmbeddedLibraryDependency";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dependeeName">Name of the dependee that this dependency also applies to.</param>
        public EmbeddedLibraryDependency(DfirDependencyName dependeeName)
            : base(dependeeName, true)
        {
        }

        /// <summary>
        /// The dependency type name to be used in KB entries.
        /// </summary>
        public override string DependencyType
        {
            get { return DependencyName; }
        }

        /// <inheritdoc/>
        public override string DependencyTypeForLinkingMessage
        {
            get { return DependencyName; }
        }

        /// <summary>
        /// Create the dependency.
        /// </summary>
        /// <param name="args">Dependency creation arguments</param>
        /// <returns>Emedded library dependency.</returns>
        [DfirDependencyFactoryMethod(EmbeddedLibraryDependency.DependencyName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            return new EmbeddedLibraryDependency(args.DependeeName);
        }

        /// <summary>
        /// Determines whether a dependency is equal to another dependency.
        /// </summary>
        /// <param name="obj">Dependency to compare.</param>
        /// <returns>True if equal</returns>
        public override bool Equals(object obj)
        {
            EmbeddedLibraryDependency other = obj as EmbeddedLibraryDependency;
            // Only the dependee identity is compared; the hash uses the base hash to stay
            // consistent with this.
            return other != null && this.EqualsCore(other);
        }

        /// <summary>
        /// Gets the hashcode for this dependency.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
