using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An envoy that stands for a definition.
    /// </summary>
    public abstract class DefinitionReference : Envoy
    {
        /// <summary>
        /// Sets the model definition type that overrides the definition's own; the services are bound again.
        /// </summary>
        /// <param name="overridingModelDefinitionType">The type, or an empty keyword.</param>
        public void SetOverridingModelDefinitionType(BindingKeyword overridingModelDefinitionType)
        {
            if (OverridingModelDefinitionType != overridingModelDefinitionType)
            {
                OverridingModelDefinitionType = overridingModelDefinitionType;
                RebindServices();
            }
        }

        /// <summary>
        /// Gets the keywords of the envoy: a definition reference binds the services of the keyword "DefinitionReference".
        /// </summary>
        /// <returns>The keywords.</returns>
        internal override System.Collections.Generic.IEnumerable<BindingKeyword> GetEnvoyKeywords()
        {
            return System.Linq.Enumerable.Concat(base.GetEnvoyKeywords(), new[] { (BindingKeyword)"DefinitionReference" });
        }
    }
}
