using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.PathToString"/> model class.
    /// </summary>
    public sealed class PathToStringViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the PathToStringViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public PathToStringViewModel(NationalInstruments.VI.SourceModel.PathToString element)
           : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Icon resource path for this node within the assembly holding VIModelResources;
                // it must match the embedded resource name.
                return new ResourceUri(typeof(Resources.VIModelResources), "Design/Resources/PathToString");
            }
        }
    }
}
