/*
 * Abstract base for content definitions. Each one exposes a prefixed ID and can merge itself with
 * another definition using a property bag.
 */
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    public abstract class ContentDefinition : DefinitionBase
    {
        protected ContentDefinition()
        {

        }

        public string PrefixedID
        {
            get
            {
                // A null or empty ID gives null without consulting the subclass's
                // PrefixedIDOverride.
                if (string.IsNullOrEmpty(this.ID))
                {
                    return null;
                }
                else
                {
                    return this.PrefixedIDOverride;
                }
            }
        }

        protected abstract string PrefixedIDOverride { get; }

        public abstract ContentDefinition CreateMerged(ContentDefinition other, PropertyBag bag);
    }
}
