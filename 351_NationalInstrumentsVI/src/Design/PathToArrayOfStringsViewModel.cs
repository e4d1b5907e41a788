using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.PathToArrayOfStrings"/> model class.
    /// </summary>
    public sealed class PathToArrayOfStringsViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the PathToArrayOfStringsViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public PathToArrayOfStringsViewModel(NationalInstruments.VI.SourceModel.PathToArrayOfStrings element)
           : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Icon resource for this node, resolved against the assembly holding
                // VIModelResources; the path must match an embedded resource file.
                return new ResourceUri(typeof(Resources.VIModelResources), "Design/Resources/PathToArrayOfStrings");
            }
        }
    }
}
