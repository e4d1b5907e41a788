using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides factories for all of the breakpoint conditions that should be available for various targets.
    /// </summary>
    public abstract class BreakpointConditionFactoryProvider : EnvoyService
    {
        /// <summary>Gets the breakpoint condition factories offered by this provider</summary>
        protected abstract IEnumerable<BreakpointConditionFactory> BreakpointConditionFactories { get; }

        /// <summary>Returns a factory to create a <see cref="BreakpointCondition"/> based on the provided <paramref name="breakpoint"/></summary>
        public bool TryGetBreakpointConditionFactory(Breakpoint breakpoint, out BreakpointConditionFactory factory)
        {
            // returns false if the provider cannot provide the definitionType on the breakpoint we are trying to get a factory for
            factory = null;
            // Rejects providers for other model definition types before any factory is tried.
            if (!FactoryProviderSupportsModelDefinitionType(breakpoint.Envoy))
            {
                return false;
            }
            // First matching factory wins, so the order of BreakpointConditionFactories decides
            // between overlapping ones.
            factory = BreakpointConditionFactories.FirstOrDefault(f => f.CanCreateBreakpointCondition(breakpoint));
            return factory != null;
        }
        
        /// <summary>
        /// Returns a collection of BreakpointConditionFactoryProviders whose targets' Model Definition Type is a superclass of the model definition the breakpoint lives in
        /// </summary>
        public static IEnumerable<BreakpointConditionFactoryProvider> GetProviders(Breakpoint breakpoint)
        {
            // Providers come from the owning target scope; without one, no conditions are
            // available.
            var qualifiedTargetScopeService = breakpoint.Envoy.GetOwningTrueTargetScope();
            if (qualifiedTargetScopeService is null) { return Enumerable.Empty<BreakpointConditionFactoryProvider>(); }
            // Filtered here and checked again in TryGetBreakpointConditionFactory, so either entry
            // point enforces the type match.
            return qualifiedTargetScopeService.Envoy.QueryService<BreakpointConditionFactoryProvider>().Where(f => f.FactoryProviderSupportsModelDefinitionType(breakpoint.Envoy));
        }

        /// <summary>Gets the keywords representing the target scopes that this provider supports.</summary>
        protected abstract IEnumerable<BindingKeyword> SupportedModelDefinitionTypes { get; }

        private bool FactoryProviderSupportsModelDefinitionType(Envoy envoy)
        {
            // Either the envoy's own model definition type or its overriding type qualifies.
            return SupportedModelDefinitionTypes.Contains(envoy.ModelDefinitionType) ||
                SupportedModelDefinitionTypes.Contains(envoy.OverridingModelDefinitionType);
        }
    }
}
