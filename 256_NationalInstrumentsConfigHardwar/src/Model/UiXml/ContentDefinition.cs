using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Base for group contents that can be merged across drivers by their prefixed ID.
    /// </summary>
    public abstract class ContentDefinition : DefinitionBase
    {
        /// <summary>
        /// Retrieve the prefixed ID from the derived class.
        /// </summary>
        /// <returns>The prefixed override from the derived class.</returns>
        protected abstract string PrefixedIDOverride
        {
            get;
        }

        /// <summary>
        /// Create a merged version of this and the other property definition, resolving
        /// conflicts in favor of the property that has a greater weight.  If the weights
        /// are the same, then favor the expert with the greater weight.
        /// </summary>
        /// <param name="other">The other prop definition.</param>
        /// <param name="bag">The bag.</param>
        /// <returns></returns>
        public abstract ContentDefinition CreateMerged(ContentDefinition other, PropertyBag bag);

        /// <summary>
        /// Gets the prefixed ID.
        /// </summary>
        public string PrefixedID
        {
            get 
            {
                // Contents with no ID get a null prefixed ID, and merging then adds them as they
                // are without merging.
                if (string.IsNullOrEmpty(ID))
                {
                    return null;
                }
                else
                {
                    return PrefixedIDOverride;
                }
            }
        }
    }
}
