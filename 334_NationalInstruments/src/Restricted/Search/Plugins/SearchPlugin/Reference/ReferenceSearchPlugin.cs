using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Search.Plugins.SearchPlugin.Reference
{
    /// <summary>
    /// Finds the instances of an envoy in its project (the find in project pane's "find all instances"): the elements
    /// whose dependencies the project's linker resolved to the envoy or, when the query asks for all targets, to any
    /// envoy linked to it (the same file under another target). Written new (declared nowhere; the find in project pane
    /// names it): each hit is an element of a file of the project, grouped under that file as the project's text hits
    /// are, so the project content hit actions open it in its document.
    /// </summary>
    [Export(typeof(SearchBase))]
    [SearchMetadata(ReferenceCategoryId, typeof(LocalizedStrings), "FindInProjectControl_ReferenceId", "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}", 1.0)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ReferenceSearchPlugin : SearchBase
    {
        /// <summary>The category of the instances found.</summary>
        public const string ReferenceCategoryId = "Reference";

        /// <summary>The query option that holds the envoy whose instances are found.</summary>
        public const string TargetEnvoy = "TargetEnvoy";

        /// <summary>The query option whose presence asks for the instances of the envoy on all targets.</summary>
        public const string SearchAllTargets = "SearchAllTargets";

        /// <inheritdoc />
        public override Task<IHitListHolder> SearchAsync(IQuery query, IProgress<IHitListHolder> progress, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var hits = new HitList(ReferenceCategoryId);
            object value = null;
            var envoy = query?.QueryOptions != null && query.QueryOptions.TryGetValue(TargetEnvoy, out value) ? value as Envoy : null;
            var project = envoy?.Project;
            if (project != null)
            {
                var targets = new HashSet<Envoy> { envoy };
                if (query.QueryOptions.ContainsKey(SearchAllTargets))
                {
                    targets.UnionWith(project.GetLinkedEnvoys(envoy));
                }
                foreach (var dependency in project.Linker.Dependencies.Where(dependency => dependency.QualifiedTargets.Any(targets.Contains)))
                {
                    var hit = CreateHit(dependency.Element);
                    if (hit != null)
                    {
                        hits.Add(hit);
                    }
                }
            }
            var holder = new HitListHolder(query?.FlatQuery) { hits };
            progress?.Report(holder);
            return Task.FromResult<IHitListHolder>(holder);
        }

        /// <summary>A hit for an element that refers to the envoy, under the file that holds the element (none for an
        /// element in no file of the project).</summary>
        private static IHit CreateHit(Element dependent)
        {
            // The content that holds the dependency (the node, the call) is the instance shown and opened.
            var element = dependent?.GetFirstSelfAndAncestorOfType<Content>();
            // The envoy of the definition that holds it (its file's, or the envoy it is embedded in).
            var fileEnvoy = element?.GetFirstSelfAndAncestorOfType<Definition>()?.ReferencingEnvoy;
            if (fileEnvoy == null)
            {
                return null;
            }
            var name = string.IsNullOrEmpty(element.Documentation.InstanceName) ? element.Documentation.Name : element.Documentation.InstanceName;
            var hit = new Hit { Title = string.IsNullOrEmpty(name) ? element.GetType().Name : name, Target = element.Identifier.ToParsableString() };
            hit.Properties["groupId"] = fileEnvoy.GetEncodedAbsoluteName();
            hit.Properties["categoryTitle"] = fileEnvoy.Documentation.InstanceName;
            hit.Properties["categoryFullDisplayName"] = fileEnvoy.MakeRelativeDependencyName().ToUserVisibleString();
            var fullDisplayName = SearchableHelper.GetFullDisplayName(element);
            if (!string.IsNullOrEmpty(fullDisplayName))
            {
                hit.Properties["resultFullDisplayName"] = fullDisplayName;
            }
            return hit;
        }
    }
}
