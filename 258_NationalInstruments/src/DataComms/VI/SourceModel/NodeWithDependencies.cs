/*
 * Base for source-model nodes that lower to Dfir and report qualified dependencies. Subclasses
 * fill QualifiedDependencies during Init; Dependencies exposes a read-only snapshot taken on first
 * read, while CreateDependencies converts the live list for a build. Init lays out icon geometry
 * before the base initialization, and EnsureView reruns layout by view template.
 */
namespace NationalInstruments.DataComms.VI.SourceModel
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Compiler;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Linking;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.SourceModel;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

    /// <summary>
    /// Represents a base class for Dfir nodes that are also IQualifiedSources.
    /// </summary>
    public abstract class NodeWithDependencies : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider, IQualifiedSource
    {
        /// <summary>
        /// Width of icon node.
        /// </summary>
        public const float NodeWidth = 40.0f;

        /// <summary>
        /// Height of icon node.
        /// </summary>
        public const float NodeHeight = 40.0f;

        /// <summary>
        /// Live list that subclasses fill in Init; both Dependencies and CreateDependencies read
        /// from it.
        /// </summary>
        private List<IQualifiedDependency> _qualifiedDependencies = new List<IQualifiedDependency>();
        private DependencyCollection _dependencyCollection;

        /// <inheritdoc />
        protected abstract void SetIconViewGeometry();

        /// <inheritdoc />
        public abstract NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper);

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            // Overrides run here, before the base initialization and before any subclass Init code
            // after its base call, so they can rely only on fields set by initializers or
            // constructors.
            SetIconViewGeometry();
            base.Init(info);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // Layout is checked first, so when both Layout and Structure are set only the layout
            // branch runs; Structure alone only rearranges list view outputs.
            if (hints.HasFlag(EnsureViewHints.Layout))
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasFlag(EnsureViewHints.Structure))
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Builds Dfir dependencies.
        /// </summary>
        /// <param name="buildSpec">The way in which the node will be built.</param>
        /// <returns>An enumeration of all Dfir dependencies that this node might need.</returns>
        protected IEnumerable<DfirDependency> CreateDependencies(BuildSpec buildSpec)
        {
            var targetScope = this.GetOwningTargetScope().TargetScope;
            // Select is deferred: the list is read when the result is enumerated, but the target
            // scope is fetched now.
            return QualifiedDependencies.Select(
                d => DfirSourceModelUtilities.CreateDfirDependencyFromQualifiedDependency(d as TypeDefinitionDependency, targetScope, ValriTor.Unset, buildSpec));
        }

        /// <inheritdoc />
        public DependencyCollection Dependencies
        {
            get
            {
                // Built once on first read from a copy of the list, so dependencies added
                // afterwards never appear here; they must all be added before this is first read.
                if (_dependencyCollection == null)
                {
                    _dependencyCollection = DependencyCollection.CreateReadOnly(QualifiedDependencies.ToArray());
                }

                return _dependencyCollection;
            }
        }

        /// <summary>Gets my associated QualifiedDependencies.</summary>
        protected IList<IQualifiedDependency> QualifiedDependencies
        {
            get { return _qualifiedDependencies; }
        }
    }
}
