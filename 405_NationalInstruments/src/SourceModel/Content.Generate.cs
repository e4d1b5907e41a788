using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new: a content's properties to generate, asked with the element generation options (309's data items and
    // function definitions override this form to leave properties out for some generations), as UIModel does for the
    // panel models.
    public abstract partial class Content
    {
        /// <summary>Gets the properties to write when the content is generated with the given options.</summary>
        /// <param name="options">How the content is generated.</param>
        /// <returns>The properties and values.</returns>
        public virtual IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(ElementGenerationOptions options)
        {
            return base.PropertiesForGenerate(options);
        }

        /// <inheritdoc />
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(IParsableGenerationOptions options)
        {
            var elementOptions = options as ElementGenerationOptions;
            return elementOptions != null ? PropertiesForGenerate(elementOptions) : base.PropertiesForGenerate(options);
        }
    }
}
