using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// This class provides information indicating whether a caller node is able to
    /// access to a callee node. Normally the accessibility is X vi scoped for component member.
    /// But a exported member is accessible to all X vis.
    /// </summary>
    [Export(typeof(IEnvoyAccessibilityProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ComponentMemberAccessibility : IEnvoyAccessibilityProvider
    {
        /// <summary>
        /// Checks whether the caller envoy is able to access callee envoy.
        /// </summary>
        /// <param name="caller">The envoy that owns the executable node of the reference.</param>
        /// <param name="callee">The envoy being referenced.</param>
        public bool IsStaticallyAccessible(Envoy caller, Envoy callee)
        {
            // Members of one component can always reach each other, whatever their export state.
            if (AreFromSameComponent(caller, callee))
            {
                return true;
            }

            // Across components, only the callee's configuration matters; the caller's
            // configuration is never checked.
            var componentConfigurationForCallee = callee.GetActiveComponentConfiguration();
            if (componentConfigurationForCallee == null)
            {
                // A callee with no active configuration cannot be reached from another component.
                return false;
            }
            return componentConfigurationForCallee.IsExportedEnvoy(callee);
        }

        /// <summary>
        /// Checks whether the caller envoy is able to access the callee envoy when running: by the same rule, since a
        /// component's exported members are what its built form exposes.
        /// </summary>
        /// <param name="caller">The envoy that owns the executable node of the reference.</param>
        /// <param name="callee">The envoy being referenced.</param>
        public Task<bool> IsRuntimeAccessibleAsync(Envoy caller, Envoy callee) => Task.FromResult(IsStaticallyAccessible(caller, callee));

        private bool AreFromSameComponent(Envoy caller, Envoy callee)
        {
            return caller.GetOwningComponentDefinitionEnvoy() == callee.GetOwningComponentDefinitionEnvoy();
        }
    }
}
