using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    /// <summary>
    /// A view on the metadata of a compare export (compare engine type, wrapper factory) marked with
    /// <see cref="NationalInstruments.SourceModel.Envoys.BindsToModelDefinitionTypeAttribute"/>: the model definition types it binds to.
    /// </summary>
    public class BindsToModelDefinitionTypeMetadataView : MetadataViewBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BindsToModelDefinitionTypeMetadataView"/> class from the export's metadata.
        /// </summary>
        public BindsToModelDefinitionTypeMetadataView(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// The model definition types the export binds to.
        /// </summary>
        [MetadataSetter("SetBindsToModelDefinitionType")]
        public IEnumerable<BindingKeyword> BindsToModelDefinitionType { get; private set; } = Enumerable.Empty<BindingKeyword>();

        /// <summary>
        /// MEF gathers the values of the multi-use attribute as strings; they are parsed into keywords (none when absent).
        /// </summary>
        private void SetBindsToModelDefinitionType(object value)
        {
            BindsToModelDefinitionType = value == null
                ? Enumerable.Empty<BindingKeyword>()
                : (value is string single ? new[] { single } : (IEnumerable<string>)value).Select(BindingKeyword.Parse).ToArray();
        }
    }
}
