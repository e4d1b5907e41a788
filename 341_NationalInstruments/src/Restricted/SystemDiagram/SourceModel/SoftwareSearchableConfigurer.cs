/*
 * Fills in searchable data for software content from its associated envoy. The element type comes
 * from the envoy's source file. The search type is the method call target's overload group when
 * one is set. The replace function is cleared in every case, even when no envoy is found.
 */
using System.Linq;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class SoftwareSearchableConfigurer : SystemModelSearchableConfigurer
    {
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            var facade = content.FindSystemModelFacade();
            var internals = InternalsHelper.GetInternalsIfDefined(content);
            var envoy = EnvoyManagementUtilities.GetAssociatedEnvoy(facade, internals);

            if (envoy != null)
            {
                var methodCallTarget = envoy.QueryService<IMethodCallTarget>().FirstOrDefault();
                // A missing target or an empty overload group leaves the search type as it was.
                if (methodCallTarget != null && !string.IsNullOrEmpty(methodCallTarget.OverloadGroup))
                {
                    searchable.SearchType = methodCallTarget.OverloadGroup;
                }

                searchable.ElementType = SearchableHelper.GetSourceFileElementType(envoy);
            }

            searchable.ReplaceFunction = null;
        }
    }
}
