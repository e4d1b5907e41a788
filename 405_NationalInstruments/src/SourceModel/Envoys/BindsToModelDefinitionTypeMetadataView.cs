using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Written new (341's system model facade factory picks its facade factory by it): a view on the metadata of an export
    /// marked with <see cref="BindsToModelDefinitionTypeAttribute"/>, the model definition types it binds to.
    /// </summary>
    public class BindsToModelDefinitionTypeMetadataView : MetadataViewBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BindsToModelDefinitionTypeMetadataView"/> class from the export's metadata.
        /// </summary>
        /// <param name="metadataValues">The export's metadata.</param>
        public BindsToModelDefinitionTypeMetadataView(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>Gets the model definition types the export binds to.</summary>
        [MetadataSetter("SetBindsToModelDefinitionType")]
        public IEnumerable<BindingKeyword> BindsToModelDefinitionType { get; private set; }

        // The attribute may be used several times: its values come as one string or as several; none when absent.
        private void SetBindsToModelDefinitionType(object value)
        {
            BindsToModelDefinitionType = value == null
                ? Enumerable.Empty<BindingKeyword>()
                : (value is string single ? new[] { single } : (IEnumerable<string>)value).Select(BindingKeyword.Parse).ToArray();
        }
    }
}
