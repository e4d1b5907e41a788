using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents a reference to a compilable definition.
    /// </summary>
    public sealed class StaticVIReferenceNode : Node
    {
        private readonly IReadOnlyList<DfirDependency> _dependencies;

        /// <summary>
        /// The name of the single output terminal.
        /// </summary>
        public const string OutputTerminalName = "VIReference";

        private StaticVIReferenceNode(Node parentNode, StaticVIReferenceNode nodeToCopy, NodeCopyInfo copyInfo) : base(
            parentNode, 
            nodeToCopy, 
            copyInfo)
        {
            TargetName = nodeToCopy.TargetName;
            ReferencedVIConnectorPaneType = nodeToCopy.ReferencedVIConnectorPaneType;
            StrictlyTypedVIReference = nodeToCopy.StrictlyTypedVIReference;
            // Keeps null when the source has null; the Dependencies getter maps that to an empty
            // sequence.
            _dependencies = nodeToCopy.Dependencies?.ToList();
        }

        /// <inheritdoc />
        public override IEnumerable<DfirDependency> Dependencies
        {
            // Callers always receive a sequence, never null, even when _dependencies is null.
            get { return _dependencies ?? Enumerable.Empty<DfirDependency>(); }
        }
        
        /// <summary>
        /// Indicates whether the generated reference should prefer to use a strongly-typed reference.
        /// </summary>
        public bool StrictlyTypedVIReference { get; }

        /// <summary>
        /// The single output terminal of the node.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// The expected connector pane type for the referenced VI.
        /// </summary>
        public ValriTor ReferencedVIConnectorPaneType { get; set; }

        /// <summary>
        /// The name of the compilable definition node being referenced.
        /// </summary>
        public CompilableDefinitionName TargetName { get; }

        private StaticVIReferenceNode(Node parentNode, CompilableDefinitionName targetName, ValriTor methodType, bool isStrict, 
            IEnumerable<DfirDependency> dependencies) : base(parentNode, dependencies)
        {
            // The dependency list is copied, so later changes to the caller's list do not affect
            // this node.
            _dependencies = dependencies.ToList();

            TargetName = targetName;
            // The thrall-map attribute is stripped before the connector pane type is stored on the
            // node.
            ReferencedVIConnectorPaneType = methodType.RemoveThrallMapAttribute();
            StrictlyTypedVIReference = isStrict;

            // This is the only terminal, so OutputTerminal can rely on index 0.
            CreateTerminal(Direction.Output, DfirTypes.VIReference, OutputTerminalName);
        }

        /// <summary>
        /// Creates a Static VI Reference Node
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="targetName">The reference to target.</param>
        /// <param name="strictlyTypedVIReference">Whether the target of the reference prefers a strictly-typed VI reference.</param>
        /// <param name="methodType">The type of the executable that is referenced.</param>
        /// <returns>The created node.</returns>
        public static StaticVIReferenceNode Create(Node parentNode, CompilableDefinitionName targetName,
            bool strictlyTypedVIReference,
            ValriTor methodType)
        {
            // The build spec is looked up even when targetName is empty, although it is then not
            // used.
            var buildspec = MethodCall.GetTargetBuildSpec(targetName, parentNode.DfirRoot);

            var dependencies = new List<DfirDependency>();
            // An empty target gets no dependencies, so the node is created with nothing to
            // resolve.
            if (!targetName.IsEmpty)
            {
                var methodDependencyName = DfirDependencyName.CreateFromCompilableDefinitionName(targetName, buildspec);
                dependencies.Add(new MethodCallSignatureDependency(methodDependencyName, methodType));
                dependencies.Add(new RunnableExistenceDependency(methodDependencyName));

                // Only a strict reference adds a linking dependency, on top of the signature and
                // existence ones.
                if (strictlyTypedVIReference)
                {
                    dependencies.Add(new MethodCallLinkingDependency(methodDependencyName));
                }
            }

            return new StaticVIReferenceNode(parentNode, targetName, methodType, strictlyTypedVIReference, dependencies);
        }

        /// <summary>
        /// Creates a Strictly Typed Static VI Reference Node. Indicates that the target prefers a strictly-typed VI reference and
        /// will abort compilation if there is not a specialization. It will throw an exception if a specialization is required 
        /// and the signature dependency on the target is not yet present.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="signatureDependency">The Method Call Signature Dependency.</param>
        /// <param name="methodType">The type of the executable that is referenced.</param>
        /// <returns>The created node.</returns>
        public static StaticVIReferenceNode CreateStrictlyTypedFromSignatureDependency(Node parentNode, DfirDependency signatureDependency,
            ValriTor methodType)
        {
            // The caller's signature dependency goes in unchanged, and existence is checked
            // against the same dependee name.
            var dependencies = new List<DfirDependency> {signatureDependency, new RunnableExistenceDependency(signatureDependency.DependeeName)};

            return new StaticVIReferenceNode(parentNode, DfirDependencyNameStagingUtilities.ConvertToCompilableDefinitionNameDuringMigration(signatureDependency.DependeeName),
                methodType, true, dependencies);
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StaticVIReferenceNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitStaticVIReferenceNode(this);
        }

        /// <inheritdoc />
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitStaticVIReferenceNodeAsync(this);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Flagged as having runtime and root-invariant side effects, so passes that keep
                // only side-effecting nodes will not drop it.
                return RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.CausesDfirRootInvariantSideEffects;
            }
        }
    }
}
