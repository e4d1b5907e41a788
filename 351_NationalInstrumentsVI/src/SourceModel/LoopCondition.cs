using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Resources;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.Dfir.Plugin;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// loop condition element.
    /// </summary>
    [LocalizedDisplayNameTypeKey(typeof(LocalizedStrings), nameof(LocalizedStrings.LoopCondition_DisplayName))]
    public class LoopCondition : LoopBuiltIn, ICreateControls
    {
        /// <summary>
        /// The local name written to and read from saved files for this element; the factory
        /// attribute and XmlElementName share it, so changing it breaks loading of existing files.
        /// </summary>
        private const string ElementName = "LoopCondition";

        /// <summary>
        /// Matches the serializer default in LoopConditionModePropertySymbol, so a newly
        /// constructed condition and one loaded without the property agree.
        /// </summary>
        private LoopConditionMode _loopConditionMode = LoopConditionMode.StopIfTrue;
        /// <summary>
        /// Gets the xml element name.
        /// </summary>
        /// <value></value>
        /// <seealso cref="Element.XmlElementName" />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Specifies the specific kind of this element.
        /// </summary>
        /// <value>The specific kind.</value>
        public override string SpecificKind => $"{Owner.Owner.DomainName}:{Owner.Owner.XmlElementName.LocalName}.Condition";

        /// <summary>
        /// xml factory method
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="elementCreateInfo" /></param>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static LoopCondition Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsed elements start in StopIfTrue; a saved mode is applied afterwards through the
            // property symbol.
            var element = new LoopCondition();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Create method with default conditionMode
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="elementCreateInfo" /></param>
        /// <param name="mode"><see cref="mode" /></param>
        /// <returns></returns>
        public static LoopCondition Create(IElementCreateInfo elementCreateInfo, LoopConditionMode mode)
        {
            // The mode is set in the constructor, before Initialize, while Loop is still
            // unresolved, so the allowed-mode check in the setter is skipped here.
            var element = new LoopCondition(mode);
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Definition for 'NodeTerminalsPropertySymbol'.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<LoopCondition>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Defines LoopConditionModePropertySymbol. <see cref="NationalInstruments.DynamicProperties.PropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol LoopConditionModePropertySymbol = ExposeStaticProperty<LoopCondition>(
            "LoopConditionMode", element => element.LoopConditionMode, (element, value) => element.LoopConditionMode = (LoopConditionMode)value,
            PropertySerializers.CreateEnumSerializer<LoopConditionMode>(), LoopConditionMode.StopIfTrue);

        private NodeTerminal _terminal;

        private OwnerComponentCollection _components;

        /// <summary>
        /// Initializes the Element using the specified create info.
        /// </summary>
        /// <param name="info"><see cref="IElementCreateInfo" /></param>
        protected override void Initialize(IElementCreateInfo info)
        {
            // The terminal must exist before base.Initialize runs, because the base may read
            // terminals while loading saved connections.
            this._terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Boolean, "Input", TerminalHotspots.Input1);    // TerminalHotspots.Input1 is NEVER used, and it's bogus!
            // The placeholder hotspot from the constructor is replaced at once by one computed for
            // a numeric-control-sized input at vertical slot 0.
            this._terminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.NumericControl, 0);
            // Inserted at index 0 so it is the first wireable terminal, which the fixed-terminals
            // serializer relies on to match saved references.
            this.InsertWireableTerminal(0, this._terminal);

            base.Initialize(info);
        }

        #region Public Properties
        /// <summary>
        /// Gets/Sets LoopConditionMode
        /// </summary>
        public LoopConditionMode LoopConditionMode
        {
            get { return _loopConditionMode; }
            set
            {
                // Setting the same value records nothing, so no empty undo entry is created.
                if (_loopConditionMode != value)
                {
                    // Check the value set is allowed as this loop's condition
                    if (Loop != null)
                    {
                        // Only checked once the condition belongs to a loop; a detached condition
                        // accepts any mode and is validated only when set again after attaching.
                        if (!Loop.AllowedLoopConditionModes.Contains(value))
                            throw new InvalidOperationException("Cannot set this loop's condition to an unallowed mode.");
                    }

                    // The old value is captured before the change so the transaction can restore
                    // it on undo.
                    var oldValue = _loopConditionMode;
                    _loopConditionMode = value;

                    // Record for OM.
                    this.TransactionRecruiter.EnlistPropertyItem(this, "LoopConditionMode", oldValue, value,
                        (f, _) => { _loopConditionMode = f; }, TransactionHints.Semantic);
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the visible terminals.
        /// </summary>
        public override IEnumerable<NodeTerminal> VisibleTerminals
        {
            get
            {
                // In Infinite mode the terminal is hidden, but it stays visible while wired so an
                // existing wire is never left dangling off a hidden terminal.
                if (LoopConditionMode != LoopConditionMode.Infinite || _terminal.Connected)
                    yield return _terminal;
            }
        }

        /// <summary>
        /// Construct a loop condition element.
        /// </summary>
        public LoopCondition()
        {
            // 15 by 15 is also the size used by GetDefaultTopLeftLocation when placing the
            // terminal in the loop's bottom-right corner.
            Width = 15;
            Height = 15;
        }

        /// <summary>
        /// Construct a loop condition element using the loop mode as default.
        /// </summary>
        public LoopCondition(LoopConditionMode defaultMode)
            : this()
        {
            // Goes through the property setter, so the allowed-mode check and transaction
            // recording run here too.
            LoopConditionMode = defaultMode;
        }

        #region Public Virtual Methods

        /// <summary>
        /// Returns components that are children of this element in the logical model.
        /// </summary>
        /// <value></value>
        /// <seealso cref="NationalInstruments.SourceModel.Element.Components" />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// The input terminal
        /// </summary>
        public NodeTerminal InputTerminal => _terminal;

        /// <summary>
        /// Creates the documentation that will be displayed for the <paramref name="terminal" />.
        /// </summary>
        /// <returns></returns>
        /// <seealso cref="NationalInstruments.SourceModel.ITerminalDocumentationProvider.CreateDocumentationForTerminal" />
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            string terminalName;
            // Any mode other than ContinueIfTrue and Infinite, including StopIfTrue, is documented
            // as a stop terminal.
            switch (LoopConditionMode)
            {
                case LoopConditionMode.ContinueIfTrue:
                    terminalName = LocalizedStrings.LoopCondition_Continue_TerminalName;
                    break;

                case LoopConditionMode.Infinite:
                    terminalName = LocalizedStrings.LoopCondition_Infinite_TerminalName;
                    break;

                default:
                    terminalName = LocalizedStrings.LoopCondition_Stop_TerminalName;
                    break;
            }
            return new Documentation
            {
                Name = terminalName
            };
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <exception cref="System.ArgumentNullException">visitor</exception>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know about virtual instrument elements get the specific callback; all
            // others fall back to the generic element visit.
            var vVisitor = visitor as IVirtualInstrumentVisitor;
            if (vVisitor != null)
                vVisitor.VisitLoopCondition(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Defines the initial view of this element.
        /// </summary>
        /// <param name="hints">The hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            Core.SMPoint oldPosition = new Core.SMPoint(0, 0);
            // A top-left of exactly (0, 0) is taken to mean never placed, so a condition
            // deliberately moved to the origin is moved again.
            if (TopLeft == oldPosition && Owner != null)
            {
                MoveToDefaultLocation(Loop);
            }
            base.EnsureView(hints);
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Gets the Condition Terminal's Default location if Exists.
        /// </summary>
        /// <param name="loop">The loop</param>
        /// <returns>The top left(top,left) default location</returns>
        public static Core.SMPoint GetDefaultTopLeftLocation(Loop loop)
        {
            // Position the condition terminal if present.
            NestedDiagram diagram = loop.NestedDiagram;
            // These offsets determine how far from the loop edges the terminal is placed.
            const float loopTerminalHorizontalOffset = 5;
            // For a 100 by 80 diagram and a 15 by 15 terminal the raw top-left is (80, 60) before
            // grid coercion.
            const float loopTerminalVerticalOffset = 5;
            // A loop without a condition yields InvalidSMPoint, which callers must test for before
            // using the point.
            if (loop.LoopCondition != null)
            {
                // Terminal's bottom-right is located at (Width - 5, Height - 5)
                // Use the top-left instead for positioning.
                float loopConditionTopmostPosition = diagram.Height - loop.LoopCondition.Height - loopTerminalVerticalOffset;
                // Coercing after subtracting keeps the terminal on the grid even when the diagram
                // size is not a grid multiple.
                loopConditionTopmostPosition = StockDiagramGeometries.CoerceToGrid(loopConditionTopmostPosition);
                float loopConditionLeftmostPosition = diagram.Width - loop.LoopCondition.Width - loopTerminalHorizontalOffset;
                loopConditionLeftmostPosition = StockDiagramGeometries.CoerceToGrid(loopConditionLeftmostPosition);
                return new Core.SMPoint(loopConditionLeftmostPosition, loopConditionTopmostPosition);
            }
            return Core.SMPoint.InvalidSMPoint;
        }

        /// <summary>
        /// Moves the loop condition to default location.
        /// </summary>
        /// <param name="loop">The loop.</param>
        public static void MoveToDefaultLocation(Loop loop)
        {
            Core.SMPoint helpTopLeft = GetDefaultTopLeftLocation(loop);
            // Leaves the condition where it is when no default could be computed.
            if (helpTopLeft.IsInvalid == false)
            {
                if (loop.LoopCondition != null)
                    loop.LoopCondition.TopLeft = helpTopLeft;
            }
        }



        #endregion
        /// <summary>
        /// Checks the Datatype against the Context, and creates control if Datatype is boolean
        /// </summary>
        /// <param name="context">Contextual information for the requested control to be created.</param>
        /// <returns>Control Created</returns>
        public async Task<IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context)
        {
            //Check Datatype
            if (context.Type.IsBoolean() && context.Directionality != Directionality.Indicator)
            {
                //Grabs control builder
                var builder = ControlBuilder.GetControlBuilder(Host);

                //Create Toggle control depending on the loop condition mode
                BuiltInControl builtIn = LoopConditionMode == LoopConditionMode.StopIfTrue ? BuiltInControl.StopButton : BuiltInControl.RoundSwitch;
                // The stop button is used only for StopIfTrue; every other mode gets the round
                // switch (the built-in controls the control factories map).
                CreateControlContext createContext = new CreateControlContext(Host, this.GetPanelPaletteIdentifier(),
                    builtIn, context.Type, context.Directionality);
                return await builder.CreateControlAsync(createContext);
            }
            //Cannot create if its and indicator or the datatype is not boolean
            return Enumerable.Empty<MergeScriptBuildResult>();
        }

        /// <summary>
        /// Whether to use value(s) from UI Model or not
        /// </summary>
        public bool UseValuesFromUIModel => false;
    }
}
