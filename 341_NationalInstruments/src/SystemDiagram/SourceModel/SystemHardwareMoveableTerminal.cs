/*
 * A moveable cabling terminal backed by a system model port, whose port and visibility are
 * persisted through property symbols. Its connection facilitator, branching support and system
 * model content all come from the backing port. Changes to visibility and to the layout manager
 * are enlisted with the transaction recruiter. When no layout manager is set, the terminal uses
 * its owner's. DeleteAndCreateCopyOnDifferentNode moves the terminal to other hardware by building
 * a replacement and moving the port's mapping to it.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// The non-build specific moveable terminal.
    /// </summary>
    internal class SystemHardwareMoveableTerminal : MoveableTerminal, ISystemDiagramTerminal
    {
        public const string BackingPortPropertyName = "BackingPort";
        private const string ElementName = "SystemHardwareMoveableTerminal";

        /// <summary>
        /// The setter casts to IPort, so any other value throws. For parsed terminals this setter
        /// is what supplies the port, since the factory builds them with none.
        /// </summary>
        public static readonly PropertySymbol BackingPortPropertySymbol = ExposeStaticProperty<SystemHardwareMoveableTerminal>(nameof(BackingPort),
            (terminal) => terminal.BackingPort,
            (terminal, value) => terminal.BackingPort = (IPort)value,
            SystemModelContentSerializer.InstanceNoThrow,
            null);

        /// <summary>
        /// The default of true matches the initial value of the backing field.
        /// </summary>
        public static readonly PropertySymbol IsContentVisiblePropertySymbol = ExposeStaticProperty<SystemHardwareMoveableTerminal>(nameof(IsContentVisible),
            terminal => terminal.IsContentVisible,
            (terminal, value) => terminal.IsContentVisible = (bool)value,
            PropertySerializers.BooleanSerializer,
            true);

        /// <summary>
        /// Null means the manager is taken from the owner; see LayoutManager.
        /// </summary>
        private ISystemDiagramLayoutManager _layoutManager;
        private ConnectionFacilitator _connectionFacilitator;
        private bool _isContentVisible = true;

        /// <summary>
        /// Creates a new terminal to a backing port.
        /// </summary>
        /// <param name="backingPort">Port backing the terminal.</param>
        public SystemHardwareMoveableTerminal(IPort backingPort)
        {
            BackingPort = backingPort;
        }

        /// <inheritdoc/>
        internal override void DeleteAndCreateCopyOnDifferentNode(SystemHardware newParent)
        {
            // The port and the system definition are read before Delete, while this terminal is
            // still in the tree. A terminal with no SystemDiagramDefinition ancestor throws at
            // RemoveMapping.
            var port = BackingPort;
            var containingSystemDefinition = GetFirstAncestorOfType<SystemDiagramDefinition>();
            var newTerminal = newParent.CreateCablingTerminalFor(AssociatedSystemHardware, port);
            if (ConnectedWireTerminal != null)
            {
                newTerminal.ConnectedWireTerminal = ConnectedWireTerminal;
                // The hotspot is recomputed for the new terminal, passing true when this terminal
                // sits on the right side.
                newTerminal.Hotspot = SystemDiagramWiringHelper.GetPartsViewTerminalHotspot(newTerminal, Side == CommonModel.TerminalSide.Right);
            }
            // The port's mapping is removed from this terminal before it is deleted and only then
            // added for the replacement, so at no point in this method is the port mapped to both.
            containingSystemDefinition.RemoveMapping(port, this);
            Delete();
            containingSystemDefinition.AddMapping(port, newTerminal);
        }

        /// <inheritdoc/>
        protected override bool UsesUniqueIdentifier => true;

        /// <inheritdoc/>
        public IPort BackingPort { get; private set; }

        /// <inheritdoc/>
        public ISystemModelContent SystemModelContent => BackingPort;

        /// <inheritdoc/>
        internal override ConnectionFacilitator ConnectionFacilitator
        {
            get
            {
                // A parsed terminal has no port until the BackingPort property is set, so this
                // must not be read before then.
                Log.AssertIsNotNull(3958559701u, BackingPort, "The backing port must be set before obtaining the connection facilitator.");
                // Built once with this terminal as owner and then cached, so it stays tied to
                // whichever port was set at the first read.
                return _connectionFacilitator ?? (_connectionFacilitator = new PortConnectionFacilitator(BackingPort) { Owner = this });
            }
        }

        /// <inheritdoc/>
        public override bool CanBranch => ConnectionFacilitator.CreateFacilitatorEndpoints().Any(x => x.SupportsBranchedCables);

        /// <inheritdoc />
        public string ModelName
        {
            get
            {
                // Reports an error and returns an empty string, because callers are not expected
                // to read this on a terminal.
                Log.ReportError(349920727u, "Did not expect to have this getter called on this object");
                return string.Empty;
            }
        }

        /// <inheritdoc />
        public void OnSymbolChanged(DynamicPropertySymbol symbol)
        {
        }

        /// <inheritdoc/>
        public override bool Visible => IsContentVisible && base.Visible;

        /// <inheritdoc/>
        public bool IsContentVisible
        {
            get
            {
                return _isContentVisible;
            }
            set
            {
                // Only real changes are recorded. The enlisted callback writes the field directly,
                // so undo and redo restore the value without enlisting another entry.
                if (_isContentVisible != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsContentVisible), _isContentVisible, value, (val, _) => _isContentVisible = val, TransactionHints.Visual);
                    _isContentVisible = value;
                }
            }
        }

        /// <inheritdoc/>
        public virtual ISystemDiagramLayoutManager LayoutManager
        {
            get
            {
                if (_layoutManager != null)
                {
                    return _layoutManager;
                }

                // Without its own manager the terminal uses its owner's, which may in turn come
                // from further up. An owner that is not ISystemDiagramContent gives null.
                var parentWithLayoutManager = Owner as ISystemDiagramContent;
                return parentWithLayoutManager?.LayoutManager;
            }
            set
            {
                if (!ReferenceEquals(value, _layoutManager))
                {
                    // Unlike IsContentVisible, this is enlisted as a non-persisted element change
                    // with a visual hint.
                    TransactionRecruiter.EnlistNonPersistedElementChange(this,
                        nameof(LayoutManager),
                        _layoutManager,
                        value,
                        (val, _) => _layoutManager = val,
                        TransactionHints.Visual);

                    _layoutManager = value;
                }
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, SystemDiagramNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Parser factory method to create a SystemHardwareMoveableTerminal.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, SystemDiagramNamespaceSchema.ParsableNamespaceName)]
        public static SystemHardwareMoveableTerminal Create(IElementCreateInfo elementCreateInfo)
        {
            // The port is left null here and is filled in from the persisted BackingPort property.
            return new SystemHardwareMoveableTerminal(null);
        }
    }
}
