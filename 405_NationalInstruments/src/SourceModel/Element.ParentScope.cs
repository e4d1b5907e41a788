using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    // Written new: the scope an element's names are resolved in, which the qualified sources of the model's
    // common layer (literals, data items) and terminals use; the envoys, definitions, visual models and
    // dependency contents that declared it each for themselves give the same.
    public abstract partial class Element
    {
        /// <summary>
        /// Gets the qualified scope of the element (its services' scope), or null when it is not in one.
        /// </summary>
        public IQualifiedScope ParentScope => ElementServices?.Scope;
    }
}
