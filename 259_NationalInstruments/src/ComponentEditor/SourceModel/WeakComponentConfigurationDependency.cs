/*
 * A weak component-configuration dependency that also mirrors its resolution onto the target's
 * component definition. When the target weakly resolves, the definition's
 * ComponentConfigurationReference is set to this dependency's element. When the target unresolves,
 * that reference is cleared.
 */
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    internal class WeakComponentConfigurationDependency : ComponentConfigurationDependency, IWeakQualifiedDependency
    {
        public WeakComponentConfigurationDependency(IQualifiedSource source) : base(source)
        {

        }

        ///<inheritdoc />
        public override DependencyResolutionResult EvaluateResolve(Envoy addedTarget)
        {
            var result = base.EvaluateResolve(addedTarget);
            // Any other result leaves the definition's reference untouched.
            if (result == DependencyResolutionResult.WeaklyResolved)
            {
                UpdateComponentConfigurationReferenceForComponent(addedTarget, result);
            }
            return result;
        }

        ///<inheritdoc />
        public override void EvaluateUnresolve(Envoy removedTarget, DependencyUnresolveReason reason)
        {
            // The reference is cleared before the base unresolve logic runs.
            UpdateComponentConfigurationReferenceForComponent(removedTarget, DependencyResolutionResult.NotResolved);
            base.EvaluateUnresolve(removedTarget, reason);
        }

        private void UpdateComponentConfigurationReferenceForComponent(Envoy envoy, DependencyResolutionResult resolvedStatus)
        {
            var componentDefinition = envoy.GetAssociatedComponentDefinition();
            // Nothing changes when the envoy has no associated component definition or the element
            // is not a ComponentConfigurationReference.
            if (componentDefinition != null && Element is ComponentConfigurationReference reference)
            {
                componentDefinition.ComponentConfigurationReference = resolvedStatus == DependencyResolutionResult.NotResolved ? null : reference;
            }
        }
    }
}
