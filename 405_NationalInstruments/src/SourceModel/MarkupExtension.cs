using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A markup extension in generated XAML ({Binding ...}, {RelativeSource Self}, {StaticResource key}): its name and
    /// its properties; a property with an empty value is written as a positional argument.
    /// </summary>
    public class MarkupExtension
    {
        /// <summary>Gets or sets the extension's name.</summary>
        public NameWithNamespace Name { get; set; }

        /// <summary>Gets the extension's properties, by name.</summary>
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }
}
