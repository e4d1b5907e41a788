using NationalInstruments.Compiler;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.VI.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Hierarchy Diagram for Call Hierarchy Viewer.
    /// </summary>
    public class CallHierarchyDiagram : HierarchyDiagram
    {
        /// <summary>
        /// Create a new Call Hierarchy diagram.
        /// </summary>
        /// <param name="info">Object containing information used during the creation of the element.</param>
        /// <returns>The new Call hierarchy diagram.</returns>
        public static CallHierarchyDiagram CreateDiagram(IElementCreateInfo info)
        {
            // Init runs before the diagram is returned, so callers never see an uninitialized
            // diagram.
            var diagram = new CallHierarchyDiagram();
            diagram.Init(info);
            return diagram;
        }

        /// <summary>
        /// Gets or sets the inclusion filter. This callback function is called by BuildDependencyHierarchyAsync to decide if
        /// a given envoy should be included in the dependency graph.
        /// </summary>
        public Func<Envoy, bool> InclusionFilter { get; set; } = (g) => ShouldIncludeEnvoy(g);

        /// <inheritdoc/>
        protected override Task<HierarchyGraph> BuildHierarchyGraphAsync(Envoy startEnvoy)
        {
            // The filter is read when the build starts; assigning InclusionFilter later affects
            // only later builds.
            var args = new BuildDependencyHierarchyOptions()
            {
                InclusionFilter = InclusionFilter,    //Include only dependencies of VI type.
            };

            var graph = new HierarchyGraph();

            // The graph starts empty and is filled by the dependency walk, which stops on
            // HierarchyBuildingCancellationToken.
            return startEnvoy.BuildDependencyHierarchyAsync(graph, args, HierarchyBuildingCancellationToken);
        }

        /// <inheritdoc/>
        protected override Task<HierarchyGraph> BuildHierarchyGrpahAsync(ITargetScopeService target)
        {
            var args = new BuildDependencyHierarchyOptions()
            {
                InclusionFilter = InclusionFilter,    //Include only dependencies of VI type.
            };

            var graph = new HierarchyGraph();

            // Uses the same filter as the envoy-based build, so both entry points admit the same
            // kinds of node.
            return target.BuildDependencyHierarchyAsync(graph, args, HierarchyBuildingCancellationToken);
        }

        private static bool ShouldIncludeEnvoy(Envoy envoy)
        {
            // Admits only envoys of the VirtualInstrument definition type that are not associated
            // with the by-reference root.
            return envoy.ModelDefinitionType == VirtualInstrument.ModelDefinitionTypeKeyword && !envoy.IsAssociatedWithByReferenceRoot();
        }
    }
}
