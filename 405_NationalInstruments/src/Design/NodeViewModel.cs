using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

// Written new (declared in no part): the view model of a diagram node, with the members 205's test panel calls (its
// node, the notification manager of the node's model, the node popup menu that node commands go under).
namespace NationalInstruments.Design
{
    /// <summary>The view model of a node.</summary>
    public partial class NodeViewModel : TerminalOwnerViewModel
    {
        /// <summary>The parent of the node commands in the node's popup menu.</summary>
        public static readonly ICommandEx OpenPopupMenuCommand = new ShellRelayCommand
        {
            UniqueId = "NI.NodeViewModel:OpenPopupMenu"
        };

        /// <summary>Initializes a new instance of the <see cref="NodeViewModel"/> class.</summary>
        /// <param name="model">The node.</param>
        public NodeViewModel(Node model)
            : base(model)
        {
        }

        /// <summary>Gets the node.</summary>
        public new Node Model => (Node)base.Model;

        /// <summary>Gets the resolutions the view model's glyphs are drawn at (238's data ports ask their data type's glyph
        /// so): the glyph's own.</summary>
        public virtual ImageResolutions SupportedImageResolutions => ImageResolutions.Automatic;

        /// <summary>Gets the node's output terminals whose type the user may configure: none unless the node's view model
        /// names them (238's data ports and stream constants name none).</summary>
        public virtual System.Collections.Generic.IEnumerable<WireableTerminal> ConfigurableOutputTerminals => System.Linq.Enumerable.Empty<WireableTerminal>();
    }

    /// <summary>The view model of the icon facade (the node that stands for a definition's icon).</summary>
    public class IconFacadeViewModel : NodeViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="IconFacadeViewModel"/> class.</summary>
        /// <param name="model">The icon facade.</param>
        public IconFacadeViewModel(Node model)
            : base(model)
        {
        }
    }
}
