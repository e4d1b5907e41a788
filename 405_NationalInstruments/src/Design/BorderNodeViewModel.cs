using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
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

        /// <summary>Gets the border node as a tunnel (null for another kind of border node); 351's tunnel view models read
        /// its inner and outer terminals through it.</summary>
        public Tunnel Tunnel => Model as Tunnel;

        /// <summary>Gets the border node's data type (the type of its first terminal; unset without one): 351's tunnel view
        /// models look up its type assets.</summary>
        public ValriTor DataType => (Model as BorderNode)?.Terminals.FirstOrDefault()?.DataType ?? ValriTor.Unset;

        /// <summary>Gets the brush of the border node's data type (the type of its first terminal), which its images are
        /// masked with (351's tunnel and shift register view models); the empty brush without a host or a terminal.</summary>
        public PlatformBrush MaskBrush
        {
            get
            {
                var terminal = (Model as BorderNode)?.Terminals.FirstOrDefault();
                var resources = terminal == null || Host == null || Host.IsDisposed ? null : Host.GetSharedExportedValue<StockDiagramUIResources>();
                return resources == null ? default(PlatformBrush) : resources.TypeToBrush(this, terminal.DataType);
            }
        }

        /// <summary>Gets the view model of the border node's first terminal of a direction (381's diagram control offers the
        /// inner and outer terminal's palette items), or null when it has none.</summary>
        /// <param name="direction">The direction of the terminal.</param>
        /// <returns>The terminal's view model, or null.</returns>
        public IElementViewModel GetTerminalViewModel(Direction direction)
        {
            var terminal = (Model as BorderNode)?.Terminals.FirstOrDefault(t => t.Direction == direction);
            return terminal == null ? null : FindOrCreateChildViewModel(terminal);
        }

        /// <summary>Gets the view model of the structure the border node stands on (its parent view model when that is
        /// the structure's, else the designer's view model of it), or null. 309's create-constants command wires a border
        /// node's constants in the structure's owning diagram.</summary>
        public StructureViewModel StructureViewModel
        {
            get
            {
                var structure = (Model as BorderNode)?.Structure;
                if (structure == null)
                {
                    return null;
                }
                var parent = ParentViewModel as StructureViewModel;
                if (parent?.Structure == structure)
                {
                    return parent;
                }
                return EditControl?.FindOrCreateViewModelForModel(null, structure) as StructureViewModel;
            }
        }
    }
}
