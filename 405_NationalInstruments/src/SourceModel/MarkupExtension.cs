using System.Collections.Generic;
using System.Linq;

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
        public Dictionary<NameWithNamespace, object> Properties { get; } = new Dictionary<NameWithNamespace, object>();

        /// <summary>
        /// Gets the extension's markup: <c>{Name Property=Value, Argument}</c>.
        /// </summary>
        /// <returns>The markup.</returns>
        public override string ToString()
        {
            var arguments = Properties.Select(property => property.Value == null || Equals(property.Value, string.Empty)
                ? property.Key.Name
                : property.Key.Name + "=" + property.Value);
            var text = string.Join(", ", arguments);
            return "{" + Name?.Name + (text.Length > 0 ? " " + text : string.Empty) + "}";
        }
    }
}
