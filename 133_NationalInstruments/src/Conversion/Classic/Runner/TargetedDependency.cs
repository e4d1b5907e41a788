using System.Diagnostics;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Extends the <see cref="FileDependency"/> to take into account the
    /// <see cref="DependencyMoc"/>.
    /// </summary>
    [DebuggerDisplay("{DependencyType}, {DependencyMoc}: {LogicalPath}")]
    public sealed class TargetedDependency : FileDependency
    {
        /// <summary>
        /// The next gen Calling node corresponding to this dependency.
        /// </summary>
        public NextGenFileDependency NextGenFileDependency { get; private set; }

        /// <summary>
        /// The logical path to the target file.
        /// </summary>
        public LVPath LogicalPath { get; private set; }

        /// <summary>
        /// The name of the entity we're targeting in the called file, if it's a VI or mixed language class with a target attribute. Otherwise, the empty form.
        /// </summary>
        public QualifiedName QualifiedName { get; private set; }

        /// <summary>
        /// The dependency type.
        /// </summary>
        public DependencyType DependencyType { get; private set; }

        /// <summary>
        /// The MOC.
        /// </summary>
        public DependencyMoc DependencyMoc { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetedDependency"/> class.
        /// <param name="logicalPath">The path to the called file.</param>
        /// <param name="dependencyType">Whether the file should be recursively converted and included as dependencies.</param>
        /// <param name="dependencyMoc">The MOC of the relationship between the two files.</param>
        /// </summary>
        public TargetedDependency(LVPath logicalPath, DependencyType dependencyType, DependencyMoc dependencyMoc)
            : this(logicalPath, QualifiedName.Empty, dependencyType, dependencyMoc)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetedDependency"/> class.
        /// <param name="logicalPath">The path to the called file.</param>
        /// <param name="qualifiedName">The qualified name to use when resolving the types.</param>
        /// <param name="dependencyType">Whether the file should be recursively converted and included as dependencies.</param>
        /// <param name="dependencyMoc">The MOC of the relationship between the two files.</param>
        /// </summary>
        public TargetedDependency(LVPath logicalPath, QualifiedName qualifiedName, DependencyType dependencyType, DependencyMoc dependencyMoc)
        {
            // logicalPath is required. The shorter constructors pass QualifiedName.Empty for the
            // qualified name.
            Verifier.VerifyArgumentIsNotNull(logicalPath, "logicalPath");
            this.QualifiedName = qualifiedName;
            this.DependencyMoc = dependencyMoc;
            this.LogicalPath = logicalPath;
            this.DependencyType = dependencyType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetedDependency"/> class.
        /// Used for Construction of next gen target dependencies (e.g. calling nodes).
        /// <param name="logicalPath">The path to the called file.</param>
        /// <param name="dependencyType">Whether the file should be recursively converted and included as dependencies.</param>
        /// <param name="dependencyMoc">The MOC of the relationship between the two files.</param>
        /// <param name="nextGenFileDependency">The next gen target dependency corresponding to this dependency.</param>
        /// </summary>
        public TargetedDependency(LVPath logicalPath, DependencyType dependencyType, DependencyMoc dependencyMoc, NextGenFileDependency nextGenFileDependency)
            : this(logicalPath, dependencyType, dependencyMoc)
        {
            // This chains to the QualifiedName.Empty constructor, so a next-gen dependency never
            // carries a qualified name.
            NextGenFileDependency = nextGenFileDependency;
        }

        /// <see cref="object.Equals(object)" />
        public override bool Equals(object obj)
        {
            // Only another TargetedDependency can be equal. A base FileDependency with the same
            // values is not.
            var castObj = obj as TargetedDependency;

            // QualifiedName and NextGenFileDependency are not compared. Dependencies that differ
            // only in those fields are equal and collapse in hash sets. LogicalPath uses its own
            // Equals, not the case-insensitive comparer the file cache uses.
            return castObj != null &&
                this.LogicalPath.Equals(castObj.LogicalPath) &&
                this.DependencyType.Equals(castObj.DependencyType) &&
                this.DependencyMoc.Equals(castObj.DependencyMoc);
        }

        /// <see cref="object.GetHashCode" />
        public override int GetHashCode()
        {
            // This XORs the same three fields that Equals compares, so equal dependencies hash
            // alike.
            return LogicalPath.GetHashCode() ^
                this.DependencyType.GetHashCode() ^
                this.DependencyMoc.GetHashCode();
        }
    }
}
