using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{    
    /// <summary>
    /// View model for the GenerateUserEvent Primitive.
    /// </summary>   
    public sealed class GenerateUserEventViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenerateUserEventViewModel"/> class.
        /// </summary>
        public GenerateUserEventViewModel(GenerateUserEvent element) : base(element)
        {
        }

        /// <summary>
        /// Gets foreground uri for this node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Resolves the icon relative to this instance's type rather than VIModelResources, so
            // the resource must live where this view model's assembly can find it under this path.
            get { return new ResourceUri(this, "Design/Resources/GenerateUserEventNode"); }
        }
    }
}
