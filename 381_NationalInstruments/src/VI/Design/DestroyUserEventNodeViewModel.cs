using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using LocalizedStrings = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This class provides the presentation code for the <see cref="NationalInstruments.VI.SourceModel.DestroyUserEventNode"/>.
    /// </summary>
    public sealed class DestroyUserEventNodeViewModel : NodeViewModel
    { 
        /// <summary>
        /// Constructs a <see cref="DestroyUserEventNodeViewModel"/> with the given model element.
        /// </summary>
        /// <param name="element">The <see cref="DestroyUserEventNode"/> element.</param>
        public DestroyUserEventNodeViewModel(DestroyUserEventNode element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the <see cref="ResourceUri"/> to resource that contains the foreground image data.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(this, "Design/Resources/DestroyUserEventNode");
    }
}
