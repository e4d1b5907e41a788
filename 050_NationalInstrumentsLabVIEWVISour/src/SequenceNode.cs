using System.Linq;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// This class implements Native sequence nodes
    /// </summary>
    public class SequenceNode : Node, IStructureBuiltIn, IHaveSequenceTerminalMaster
    {
        #region Fields
        private StructureBuiltInHelper _structureBuiltInHelper = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes an instance of the SequenceNode class.
        /// </summary>
        public SequenceNode()
        {
            // CanDelete, Reparentable and EnsureView all forward to the helper, so it must exist
            // before any of them is used.
            _structureBuiltInHelper = new StructureBuiltInHelper(this);
            // The terminal geometry copies Width and Height, so the size must be set before
            // CreateTerminalWithDirection runs.
            Width = 14;
            Height = 14;
        }

        /// <summary>
        /// Initializes an instance of the SequenceNode class of the given direction.
        /// </summary>
        /// <param name="direction">The direction of the sequence terminal to create.</param>
        public SequenceNode(Direction direction)
            : this()
        {
            // This runs after this(), so the terminal is sized from the 14x14 default.
            CreateTerminalWithDirection(direction);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Ensures the pane geometry is vertical.
        /// </summary>
        public override void EnsureView()
        {
            base.EnsureView();
            // Runs after the base view is built, so the vertical geometry is applied on top of it.
            StructureBuiltInHelper.EnsureViewVertical();
        }

        /// <inheritdoc/>
        public override bool CanDelete
        {
            get { return StructureBuiltInHelper.CanDelete; }
        }

        /// <inheritdoc/>
        public override bool Reparentable
        {
            get { return StructureBuiltInHelper.Reparentable; }
        }

        /// <summary>
        /// Gets the <see cref="StructureBuiltInHelper"/> for this <see cref="SequenceNode"/>.
        /// </summary>
        public StructureBuiltInHelper StructureBuiltInHelper
        {
            get
            {
                return _structureBuiltInHelper;
            }
        }

        /// <inheritdoc/>
        public bool DoHandleNestedDiagramBoundsChangeVertical
        {
            get
            {
                // Only a flat case structure needs vertical nested-diagram handling. Every other
                // handling flag is always false.
                return this.StructureBuiltInHelper.Structure is ConfigurableFlatCaseStructure;
            }
        }

        /// <inheritdoc/>
        public bool DoHandleNestedDiagramBoundsChangeHorizontal
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc/>
        public bool DoHandleOverlappingStructures
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc/>
        public bool DoHandleViewElement
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public bool DoVerticalAdjustmentForStructureResize
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc/>
        public bool DoHorizontalAdjustmentForStructureResize
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Get the sequence terminal of this sequence node.
        /// </summary>
        public NodeTerminal SequenceTerminal
        {
            get
            {
                // At most one terminal is ever added. This is null when the node was built with
                // the parameterless constructor or with Direction.None.
                return Terminals.FirstOrDefault() as NodeTerminal;
            }
        }

        private void CreateTerminalWithDirection(Direction direction)
        {
            // Any direction other than Output or Input adds no terminal.
            if (direction == Direction.Output)
            {
                // The output hotspot sits mid-way down the right edge (1.0, 0.5), and the input
                // hotspot mid-way down the left edge (0, 0.5).
                TerminalGeometry terminalGeometry = new TerminalGeometry(0, 0, Width, Height, 1.0, 0.5);
                base.Terminals.Add(new NodeTerminal(Direction.Output, X3SequenceWireDataType.DataType, "Output", "Output", terminalGeometry));
            }
            else if (direction == Direction.Input)
            {
                TerminalGeometry terminalGeometry = new TerminalGeometry(0, 0, Width, Height, 0, 0.5);
                base.Terminals.Add(new NodeTerminal(Direction.Input, X3SequenceWireDataType.DataType, "Input", "Input", terminalGeometry));
            }
        }

        /// <summary>
        /// Gets the direction of the sequence terminal. This will return Direction.None if there are no terminals 
        /// </summary>
        public Direction Direction
        {
            get
            {
                NodeTerminal sequenceTerminal = SequenceTerminal;
                return sequenceTerminal == null ? Direction.None : sequenceTerminal.Direction;
            }
        }

        /// <summary>
        /// Gets the ConfigurableCaseStructure of the SequenceNode if the structure is a ConfigurableCaseStructure;
        /// otherwise returns null
        /// </summary>
        public ConfigurableCaseStructure ConfigurableCaseStructure
        {
            get { return this.StructureBuiltInHelper.Structure as ConfigurableCaseStructure; }
        }

        /// <summary>
        /// Gets the ConfigurableCaseDiagram of the SequenceNode if the diagram is a ConfigurableCaseDiagram;
        /// otherwise returns null
        /// </summary>
        public ConfigurableCaseDiagram ConfigurableCaseDiagram
        {
            get { return this.Diagram as ConfigurableCaseDiagram; }
        }
        #endregion

        #region Virtual methods

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Pre)
                {
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitSequenceNode(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Post)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        #region IHaveSequenceTerminalMaster implementation

        /// <inheritdoc/>
        public void UpdateDimensions(Point dimensions)
        {
             // Make sure we adjust the left position for structures that have an input tunnel, so the tunnel doesn't move
            if (Direction == Direction.Input)
            {
                // This uses the old Width, so it must run before Width is overwritten. Example:
                // growing from 14 to 20 moves Left by 6, and the right edge where the tunnel sits
                // stays put.
                this.Left -= (dimensions.X - this.Width); 
            }

            this.Width = dimensions.X;
            this.Height = dimensions.Y;
            // Requires a terminal. A node without a direction has none, and this line then throws.
            SequenceTerminal.Bounds = new Rect(0, 0, Width, Height);
            SequenceTerminal.RelativeHotspotY = 0.5;
            // The hotspot is set again so it stays on the tunnel edge after the resize.
            SequenceTerminal.RelativeHotspotX = Direction == Direction.Input ? 0.0 : 1.0;
        }

        /// <inheritdoc/>
        public NodeTerminal MasterSequenceTerminal
        {
            get
            {
                // The structure must implement ISlaveSequenceTerminals; otherwise the cast throws.
                return ((ISlaveSequenceTerminals)StructureBuiltInHelper.Structure).GetMasterSequenceTerminal(this);
            }
        }
        #endregion
    }
}
