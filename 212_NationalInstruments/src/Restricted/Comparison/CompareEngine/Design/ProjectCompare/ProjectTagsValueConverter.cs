/*
 * Exported through MEF as the comparable value converter for the project Tags property, turning a
 * sequence of tag strings into one string joined by the palette synonym delimiter so both sides
 * can be compared and shown as text.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    /// <summary>
    /// A converter to take a collection of string and concatenate them using the the synonym delimiter.
    /// </summary>
    [Export(typeof(IComparableValueConverter))]
    public class ProjectTagsValueConverter : IComparableValueConverter
    {
        /// <inheritdoc />
        public PropertySymbol SupportedSymbol => ProjectInformation.TagsPropertySymbol;

        /// <inheritdoc />
        public object Convert(object value, IViewModel viewModel)
        {
            // Values that are not string sequences, including null, are returned unchanged; an
            // empty sequence becomes an empty string.
            var enumerableValue = value as IEnumerable<string>;
            return enumerableValue != null
                ? string.Join(PaletteParser.SynonymDelimiter, enumerableValue)
                : value;
        }
    }
}
