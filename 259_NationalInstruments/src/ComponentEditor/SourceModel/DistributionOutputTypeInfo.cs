using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// An object model implementation of the <see cref="IDistributionOutputTypeInfo"/> interface.
    /// </summary>
    internal class DistributionOutputTypeInfo : MetadataViewBase, IDistributionOutputTypeInfo
    {
        /// <summary>
        /// Constructor for DistributionOutputTypeInfo.
        /// </summary>
        /// <param name="metadataValues">A dictionary containing the metadata key, value pairs.</param>
        public DistributionOutputTypeInfo(IDictionary<string, object> metadataValues) : base(metadataValues)
        {
        }

        /// <inheritdoc />
        public string Name { get; private set; }

        /// <inheritdoc/>
        public string OutputTypeIdentifier { get; private set; }

        /// <inheritdoc/>
        public string CommandLineBuilderName { get; private set; }

        /// <inheritdoc />
        [MetadataSetter("SetBindingKeywords")]
        public IEnumerable<BindingKeyword> BindingKeywords { get; private set; }

        /// <summary>
        /// Metadata can arrive either as the raw string array from the export attribute or as
        /// already-converted keywords. Any other type fails the cast.
        /// </summary>
        private void SetBindingKeywords(object value)
        {
            if (value is string[] || value is IEnumerable<string>)
            {
                BindingKeywords = BindingKeyword.ToBindingKeywords((IEnumerable<string>)value);
            }
            else
            {
                BindingKeywords = (IEnumerable<BindingKeyword>)value;
            }
        }

        /// <inheritdoc />
        public double RelativeImportance { get; private set; }
    }
}
