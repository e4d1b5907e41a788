using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>[Experimental] A class to represent a Format Into String in the IDE.</summary>
    /// <PublicAPI Messaging="IAmSure" />
    public class FormatIntoStringViewModel : GrowableNodeGlyphsViewModel<FormatIntoString>
    {
        /// <summary>Constructs a new instance of <see cref="FormatIntoStringViewModel"/>.</summary>
        /// <param name="element">An instance of <see cref="FormatIntoString"/>.</param>
        /// <PublicAPI Messaging="IAmSure" />
        public FormatIntoStringViewModel(FormatIntoString element) : base(element)
        {
            // No additional construction needed yet.
        }

        /// <summary>/// Gets an image to paint on top of the format into string visual.</summary>
        protected override ResourceUri ForegroundUri
        {
            // Unlike the sibling view models, this resource path starts with a slash.
            get { return new ResourceUri(typeof(MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/FormatIntoString"); }
        }
        
        /// <inheritdoc />
        public override IEnumerable<NodeTerminal> CommonlyConstantTerminals
        {
            // Only the format string terminal is reported as one usually wired to a constant.
            get { yield return Model.FormatStringTerminal; }
        }
    }
}
