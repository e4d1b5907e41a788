using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for <see cref="NationalInstruments.VI.SourceModel.FlattenToJSON"/>
    /// </summary>
    public sealed class FlattenToJSONViewModel : NodeViewModel
    {
        /// <summary>
        /// Creates a new instance of FlattenToJSONViewModel
        /// </summary>
        public FlattenToJSONViewModel(FlattenToJSON element) : base(element)
        {
        }
      
        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/FlattenToJSON");
    }
}
