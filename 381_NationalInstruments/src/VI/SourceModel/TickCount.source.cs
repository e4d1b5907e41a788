/*
 * Models the Tick Count block-diagram node and the shared timing base it derives from. Each timing
 * node carries a unit and a counter size, exposes both as persisted, undoable properties, lays out
 * its icon and picks documentation by unit. When compiled, it copies both settings into a new Dfir
 * node. The XML parser reaches Create through the factory attribute, which constructs the node and
 * then runs Init. The only component of TickCount is the timer value output terminal from the base
 * class, wrapped in a one-item enumerable so that Components yields exactly that terminal.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Plugin.Services;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Core;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;


namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents a Tick Count node. 
	/// </summary>
	public sealed class TickCount : TimingNodeBase, IDfirBuilderNodeProvider
	{
        //=========================================================================//
        // Tick Count Constants                                                    //
        //=========================================================================//

        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "TickCount"; // Do not localize

        /// <summary>
        /// Holds the single component returned by Components. It is built once in the constructor
        /// around the inherited TimerValueTerminal, so it always refers to that same terminal
        /// object.
        /// </summary>
        OneItemEnumerable<Element> _terminals;

        #region Factory
        /// <summary>
        /// Create an instance of a TickCount Node
        /// </summary>
        /// <param name="elementCreateInfo">An element create info argument object.</param>
        /// <returns>TickCount.</returns>
        [XmlParserFactoryMethod("TickCount", "http://www.ni.com/LabVIEW.VI")]
        public static TickCount Create(IElementCreateInfo elementCreateInfo)
        {
            TickCount newNode = new TickCount();
            // Construction builds the terminal list and the icon geometry, and Init then applies
            // the create info, so the node is fully configured only after both steps.
            newNode.Init(elementCreateInfo);
            return newNode;
        }

        private TickCount()
        {
            // The base class field initializer has already created the timer value terminal before
            // this constructor body runs, so TimerValueTerminal is non-null here.
            _terminals = new OneItemEnumerable<Element>(TimerValueTerminal);

            // TickCount does not override SetIconViewGeometry, so this applies the base 40 by 40
            // layout with the output hotspot on the right edge.
            SetIconViewGeometry();
        }
        #endregion

        public override System.Collections.Generic.IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        public override System.Xml.Linq.XName XmlElementName
        {
            // Uses the same name and namespace as the XmlParserFactoryMethod attribute on Create.
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        #region Dfir Builder

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Only Units and CounterSize are copied from this source node onto the new Dfir node;
            // nothing else from the source model is transferred here.
            TickCountNode newTickCountNode = new TickCountNode(null);

            newTickCountNode.Units = Units;
            newTickCountNode.CounterSize = CounterSize;

            return newTickCountNode;
        }
        #endregion
    }

    /// <summary>
    /// TimingNodeBase contains all the common code shared between the various timing nodes in VI SM
    /// </summary>
    public abstract class TimingNodeBase : NationalInstruments.SourceModel.Node
    {
        /// <summary>
        /// Backing field for Units. Assignments through the property enlist undo entries, while the
        /// undo callback writes this field directly.
        /// </summary>
        private TimingUnit _units;
        /// <summary>
        /// Starts at UInt64, which matches DefaultCounterSize and the default given to
        /// CounterSizeProperty.
        /// </summary>
        private TimingCounterSize _counterSize = TimingCounterSize.UInt64;
        /// <summary>
        /// Identifier of the output terminal; it also forms the last part of that terminal's
        /// documentation resource name.
        /// </summary>
        private const string TerminalIdentifier = "timer value";
        /// <summary>
        /// Created by a field initializer, so every timing node has its output terminal before any
        /// derived constructor body runs. The terminal is typed UInt32 whatever the CounterSize.
        /// </summary>
        private Terminal _timerValueTerminal =  new NodeTerminal(Direction.Output, PFTypes.UInt32, TerminalIdentifier);
        
        /// <summary>
        /// Specifies the default unit for WaitUntilNextMultiple/TickCount on create, which is microseconds.
        /// </summary>
        public const TimingUnit DefaultUnits = TimingUnit.Microseconds;

        /// <summary>
        /// Specifies the default output size for WaitUntilNextMultiple/TickCount on create, which is 64-bit unsigned integer.
        /// </summary>
        public const TimingCounterSize DefaultCounterSize = TimingCounterSize.UInt64;

        //=========================================================================//
        // Property Idents                                                         //
        //=========================================================================//

        /// <summary>
        /// PropertySymbol for NodeTerminals
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol
            = ExposeFixedNodeTerminalsProperty<TimingNodeBase>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// PropertySymbol for Units
        /// </summary>
        public static readonly PropertySymbol UnitsProperty
            = Element.ExposeStaticProperty<TimingNodeBase>
            ("Units",
             node => node.Units,
             (node, value) => node.Units = (TimingUnit)value,
            PropertySerializers.CreateEnumSerializer<TimingUnit>(),
             TimingUnit.Microseconds);

        /// <summary>
        /// PropertySymbol for CounterSize
        /// </summary>
        public static readonly PropertySymbol CounterSizeProperty
            = Element.ExposeStaticProperty<TimingNodeBase>
            ("CounterSize",
             node => node.CounterSize,
             (node, value) => node.CounterSize = (TimingCounterSize)value,
             PropertySerializers.CreateEnumSerializer<TimingCounterSize>(),
             TimingCounterSize.UInt64);


        protected TimingNodeBase()
        {
        }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        public TimingUnit Units
        {
            get { return _units; }
            set
            {
                // Assigning an equal value does nothing, so no transaction item is recorded for a
                // no-op.
                if (_units != value)
                {
                    TimingUnit oldUnits = _units;
                    _units = value;
                    // Records the old and new values for undo and redo. The callback writes the
                    // field directly, so replaying it does not enlist another item.
                    TransactionRecruiter.EnlistPropertyItem(this, "Units", oldUnits, value, (v, _) => _units = v, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets the tick count size.
        /// </summary>
        public TimingCounterSize CounterSize
        {
            get { return _counterSize; }
            set
            {
                if (_counterSize != value)
                {
                    TimingCounterSize oldCounterSize = _counterSize;
                    _counterSize = value;
                    // Same pattern as Units: the change is enlisted only when the value differs,
                    // and the callback bypasses the setter.
                    TransactionRecruiter.EnlistPropertyItem(this, "CounterSize", oldCounterSize, value, (v, _) => _counterSize = v, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets and sets the terminal of the timing node
        /// </summary>
        public Terminal TimerValueTerminal
        {
            get { return _timerValueTerminal; }
        }

        #region Rendering
        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence; the bounds-only branch runs only when no template
            // hint is present.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // On a bounds change only the outputs are rearranged, and the icon geometry is not
                // recomputed.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the node icon view geometry.
        /// </summary>
        protected virtual void SetIconViewGeometry()
        {
            // Keeps the current position and resets the size to a fixed 40 by 40 icon.
            Bounds = new SMRect(Left, Top, 40, 40);
            // Hotspot (40, 20) places the output on the right edge at mid height of the 40-pixel
            // icon.
            TimerValueTerminal.Hotspot = new SMPoint(40, 20);
        }
        #endregion

        #region Documentation
        /// <inheritdoc />
        public override string SpecificKind
        {
            get
            {
                // Appends the enum name of the unit, so with Microseconds the kind becomes the
                // base kind followed by .Microseconds. InvariantCulture keeps the string
                // independent of the user's locale.
                return string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}.{1}",
                    base.SpecificKind,
                    this.Units);
            }
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            // Documentation is looked up per unit, for example the base resource name followed by
            // _Microseconds, so each unit can have its own text.
            string resourceBaseName = string.Format(
                CultureInfo.InvariantCulture, 
                "{0}_{1}",
                DocumentationResourceHelpers.GetResourceBaseName(this),
                this.Units);

            IDocumentation resourceDocs = StaticDocumentation.Retrieve(this, resourceBaseName);

            // Information derived from the label is layered onto the resource documentation before
            // it is returned.
            return AugmentFromLabel(resourceDocs);
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Adds the terminal identifier after the unit, so the timer value output in
            // microseconds maps to the base name followed by _Microseconds_timer value.
            string resourceBaseName = string.Format(
                CultureInfo.InvariantCulture,
                "{0}_{1}_{2}",
                DocumentationResourceHelpers.GetResourceBaseName(this),
                this.Units,
                terminal.TerminalIdentifier);

            return StaticDocumentation.RetrieveForTerminal(this, resourceBaseName);
        }
        #endregion

        /// <inheritdoc />
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            // Base properties are transferred first. The counter size copy below runs only when
            // the destination's unit differs from this node's unit.
            base.TransferProperties(destination, options);

            var destinationNode = destination as TimingNodeBase;
            if (destinationNode != null && Units != destinationNode.Units)
            {
                destinationNode.CounterSize = CounterSize;
            }
        }
    }
}
