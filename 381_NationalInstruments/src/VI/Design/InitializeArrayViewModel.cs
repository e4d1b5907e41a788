using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>[Experimental] A view model for the "initialize array" primitive.</summary>
    /// <PublicAPI Messaging="IAmSure" />
    public class InitializeArrayViewModel : GrowableNodeGlyphsViewModel<InitializeArray>
    {
        /// <summary>Constructs a new instance of <see cref="InitializeArrayViewModel"/>.</summary>
        /// <param name="element">The underlying <see cref="InitializeArray"/> instance.</param>
        /// <PublicAPI Messaging="IAmSure" />
        public InitializeArrayViewModel(InitializeArray element) : base(element)
        {
            // No additional construction needed yet.
        }

        /// <summary>Gets an image to paint on top of the initialize array visual.</summary>
        protected override ResourceUri ForegroundUri
        {
            // Resource path relative to the MocCommon resource assembly.
            get { return new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/InitializeArray"); }
        }
    }
}
