using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Generates merge script data for the distribution editor.
    /// </summary>
    public abstract class DistributionEditorMergeScriptDataServiceFactory<T> : EnvoyServiceFactory
        where T : DistributionEditorMergeScriptDataService, new()
    {
        /// <summary>
        /// Verifies that the envoy can be bound to a service from this factory.
        /// </summary>
        protected abstract bool VerifyBindingCore(Envoy envoy);

        /// <inheritdoc />
        protected override bool VerifyBinding(Envoy envoy) => VerifyBindingCore(envoy);

        /// <inheritdoc />
        protected override EnvoyService CreateService() => new T();
    }
}
