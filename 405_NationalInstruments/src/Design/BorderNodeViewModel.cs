using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the view model of a border node (a tunnel, shift register, structure's built-in node ...), the base
    // that the VI model's border-node view models derive from; what it draws and how it resizes they override.

    /// <summary>
    /// The view model of a node on a structure's border.
    /// </summary>
    public class BorderNodeViewModel : TerminalOwnerViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="BorderNodeViewModel"/> class.</summary>
        /// <param name="model">The border node.</param>
        public BorderNodeViewModel(Element model)
            : base(model)
        {
        }
    }
}
