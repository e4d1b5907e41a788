using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents the case where a function/method prototype (such as a CLFN) can have no cycles
    /// </summary>
    public class DisallowsCyclesLinkingDependency : LinkingMessageDfirDependency, System.IEquatable<DisallowsCyclesLinkingDependency>
    {
        /// <summary>
        /// The dependency type.
        /// </summary>
        public const string DependencyTypeName = "NI.Dfir.DisallowsCyclesLinkingDependency";

        /// <summary>
        /// Creates a linking structure dependency.
        /// </summary>
        /// <param name="dependeeName">The dependee of this dependency.</param>
        public DisallowsCyclesLinkingDependency(DfirDependencyName dependeeName) : base(dependeeName, false)
        { }

        /// <summary>
        /// Factory method for deserialization
        /// </summary>
        /// <param name="args">arguments to use for the dependency factory</param>
        /// <returns>new dependency</returns>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            // Only the dependee name is restored. The false flag is fixed by the constructor.
            return new DisallowsCyclesLinkingDependency(args.DependeeName);
        }

        /// <summary>
        /// Gets the Dependency type as a string.
        /// </summary>
        public override string DependencyType
        {
            get
            {
                return DependencyTypeName;
            }
        }

        /// <summary>
        /// The dependencyType to serialize this dependency as for the linking message DFIR graph.
        /// </summary>
        public override string DependencyTypeForLinkingMessage
        {
            get
            {
                // The same type name is used for the linking message graph, so that graph keeps
                // this type distinct.
                return DependencyTypeName;
            }
        }

        /// <summary>
        /// Compares two DisallowsCyclesLinkingDependencys to determine if they are the same.
        /// </summary>
        /// <param name="obj">The Object to test.</param>
        /// <returns>Returns true if the objects are the same.</returns>
        public override bool Equals(object obj)
        {
            DisallowsCyclesLinkingDependency other = obj as DisallowsCyclesLinkingDependency;
            // The cast filters out null and other types, including other dependency subclasses,
            // before the typed comparison.
            return other != null && this.Equals(other);
        }

        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            // The clone keeps the same type and re-targets only the dependee name to the new build
            // spec.
            return new DisallowsCyclesLinkingDependency(DependeeName.CloneWithNewBuildSpec(buildSpec));
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // No fields are added over the base class, so the base hash stays consistent with
            // EqualsCore.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified DisallowsCyclesLinkingDependency is equal to this instance.
        /// </summary>
        /// <param name="other">The other DisallowsCyclesLinkingDependency.</param>
        /// <returns>true if 
        /// other is equal to this instance; otherwise, false</returns>
        public bool Equals(DisallowsCyclesLinkingDependency other)
        {
            // Equality is decided entirely by the base comparison of the shared state.
            return base.EqualsCore(other);
        }
    }
}
