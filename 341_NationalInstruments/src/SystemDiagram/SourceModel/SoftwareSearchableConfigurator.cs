/*
 * Sets the search type and element type of a software element's searchable from its associated
 * envoy, and always turns off replace.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>Provides functionality specific to the SoftwareDesignTime domain that needs to be applied to any ISystemModelContent's ISearchable.</summary>
    internal sealed class SoftwareSearchableConfigurator : SystemModelSearchableConfigurator
    {
        /// <inheritdoc/>
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            // The envoy is looked up from the content's internals, through the system model
            // facade.
            var envoy = content.FindSystemModelFacade().GetAssociatedEnvoy(content.GetInternalsIfDefined());

            if (envoy != null)
            {
                var target = envoy.QueryService<IMethodCallTarget>().FirstOrDefault();

                // The search type changes only for a call target with a non-empty overload group.
                if (target != null && !string.IsNullOrEmpty(target.OverloadGroup))
                {
                    searchable.SearchType = target.OverloadGroup;
                }

                searchable.ElementType = envoy.GetSourceFileElementType();
            }

            // Replace is disabled even when no envoy was found.
            searchable.ReplaceFunction = null;
        }
    }
}
