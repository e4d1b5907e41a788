using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for <see cref="NationalInstruments.VI.SourceModel.UnflattenFromJSON"/>
    /// </summary>
    public sealed class UnflattenFromJSONViewModel : NodeViewModel
    {
        /// <summary>
        /// Creates a new instance of UnflattenFromJSONViewModel
        /// </summary>
        public UnflattenFromJSONViewModel(UnflattenFromJson element) : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/UnflattenFromJSON");
    }
}
