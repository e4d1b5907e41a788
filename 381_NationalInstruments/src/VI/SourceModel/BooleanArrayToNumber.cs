/*
 * Models a configurable diagram node that takes a one-dimensional Boolean array on its "Boolean
 * array" input and produces a number on a configurable output terminal that starts as UInt32. It
 * also holds an undoable integer sign-extension mode that defaults to 0. The parser creates it
 * through Create, which builds the default terminals and icon geometry before calling Init. While
 * parsing, AddParsedComponent can swap the default output for a saved configurable terminal with
 * the same identifier, and EnsureView later adjusts the layout when view hints arrive.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Boolean Array to Number primitive.
    /// </summary>
    public class BooleanArrayToNumber : ConfigurablePrimitive
    {
        /// <summary>
        /// This starts at 0, matching the default given to SignExtensionModePropertySymbol.
        /// </summary>
        private int _signExtensionMode;

        public const string ElementName = "BooleanArrayToNumber";

        #region Terminals

        /// <summary>
        /// The node's terminals.
        /// </summary>
        private TwoItemEnumerable<Element> _terminals;

		/// <include file='IncludeExtra.xml' path='MyDoc/Member[@name="Accept"]/*'/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Only a VI visitor reaches VisitBooleanArrayToNumber. BaseCalling picks whether the
			// base traversal runs before or after that call, and any other value skips the base
			// traversal.
			IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
			if (viVisitor != null)
			{
				if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
					base.AcceptVisitor(visitor);
				viVisitor.VisitBooleanArrayToNumber(this);
				if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
					base.AcceptVisitor(visitor);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the sign extension mode for this node.
        /// </summary>
        public int SignExtensionMode
        {
            get => _signExtensionMode;
            set
            {
                int oldValue = _signExtensionMode;
                _signExtensionMode = value;
                // The item is enlisted after the assignment with a callback that writes the field
                // directly. Undo and redo therefore restore the value without going back through
                // this setter and enlisting again.
                this.TransactionRecruiter.EnlistPropertyItem(this, nameof(SignExtensionMode), oldValue, _signExtensionMode, (item, _) => _signExtensionMode = item, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets the property symbol for the <see cref="SignExtensionMode"/> property.
        /// </summary>
        public static readonly PropertySymbol SignExtensionModePropertySymbol = ExposeStaticProperty<BooleanArrayToNumber>(nameof(SignExtensionMode), obj => obj.SignExtensionMode, (obj, value) => obj.SignExtensionMode = (int)value, PropertySerializers.IntegerSerializer, 0);

        #endregion
		
        #region Construction

        /// <summary>
        /// Initializes a new instance of the BooleanArrayToNumber class.
        /// </summary>
        protected BooleanArrayToNumber()
        {
            // Populate terminals.
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new ConfigurableTerminal(Direction.Output, PFTypes.UInt32, "number"),
                
                Item1 = new NodeTerminal(Direction.Input, PFTypes.BooleanArray1D, "Boolean array"),
            };
			
            // AddParsedComponent does not call this, so a terminal swapped in during parsing keeps
            // whatever hotspot it has until EnsureView applies the icon geometry again.
            SetIconViewGeometry();
        }

        #endregion

        #region Components

        /// <inheritdoc/>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        #endregion

        #region XmlParsing

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VISourceModelNamespaceHelpers.NamespaceName);

        /// <include file='Include.xml' path='MyDoc/Member[@name="AddParsedComponent"]/*'/>
        protected override void AddParsedComponent(Element component)
        {
            // Only a configurable terminal whose identifier equals that of the current output
            // replaces it. Every other parsed component, including one for the Boolean array
            // input, is ignored here, so the input stays the one made by the constructor.
            ConfigurableTerminal configurableTerminal = component as ConfigurableTerminal;
            if (configurableTerminal != null && ((NodeTerminal)_terminals.Item0).TerminalIdentifier == configurableTerminal.TerminalIdentifier)
            {
                // The replacement is stored before OnComponentInserted is called, so Components
                // already yields the parsed terminal when the insertion is announced.
                _terminals.Item0 = configurableTerminal;
                OnComponentInserted(_terminals.Item0);
            }
        }

        #endregion

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.BooleanArrayToNumber; }
        }

        /// <summary>
        /// Factory method for this class. The parser will call this method to create an instance of BooleanArrayToNumber.
        /// </summary>
		/// <param name="elementCreateInfo">The element creation info</param>
		/// <returns>An instance of BooleanArrayToNumber.</returns>
        [XmlParserFactoryMethod(ElementName, VISourceModelNamespaceHelpers.NamespaceName)]
        public static BooleanArrayToNumber Create(IElementCreateInfo elementCreateInfo)
        {
            BooleanArrayToNumber vi = new BooleanArrayToNumber();
            vi.Init(elementCreateInfo);
            return vi;
        }

        #region Views

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the layout for the icon template or the list template,
            // while a hint that carries only bounds repositions the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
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
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the icon geometries.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 10);
            // Index 0 is the output and index 1 is the input. This relies on OfType keeping the
            // order and on both terminals being NodeTerminal instances.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The 30 by 10 icon places the output mid-height on the right edge at (30, 5) and the
            // input mid-height 3 units in from the left edge at (3, 5).
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(3, 5);
        }

        #endregion

        /// <inheritdoc/>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // The terminal argument is not consulted, so every configurable terminal on this node
            // gets the same capabilities.
            return ConfigurableTerminalCapabilities.BooleanArrayToNumber;
        }
    }
}
