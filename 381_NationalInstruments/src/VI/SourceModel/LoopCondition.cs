using System.Linq;

using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using SMPersist = NationalInstruments.SourceModel.Persistence;
using SMPropertySerializers = NationalInstruments.SourceModel.Persistence.PropertySerializers;
using SM = NationalInstruments.SourceModel;
using SourceModel = NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;

using System.Threading.Tasks;

using NationalInstruments.Core;
using System.Runtime.CompilerServices;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Condition terminal of a loop - by default the loop stops when the value is true
	/// </summary>
	public class LoopCondition : LoopBuiltIn,
		ICreateControls
	{
		private LoopConditionMode _loopConditionMode = LoopConditionMode.StopIfTrue;
		private const string ElementName = "LoopCondition";
		private NodeTerminal _terminal;

        /// <summary>
        /// Xml element name
        /// </summary>
        public override XName XmlElementName
		{
			get { return XName.Get(ElementName, XmlNamespace); }
		}

		/// <summary>
		/// Returns a string which represent this condition
		/// </summary>
		public override string SpecificKind
		{
			// Needs both Owner and Owner.Owner set; the text is that element's domain name and XML
			// local name followed by ".Condition".
			get { return this.Owner.Owner.DomainName + ":" + this.Owner.Owner.XmlElementName.LocalName + ".Condition"; }
		}

		/// <summary>
		/// Exposes the fixed node terminals of the condition
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<LoopCondition>(SMPropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>
		/// Exposes the loop condition mode, stop if true by default
		/// </summary>
		public static readonly PropertySymbol LoopConditionModePropertySymbol = ExposeStaticProperty<LoopCondition>(
			"LoopConditionMode",
			element => element.LoopConditionMode,
			(element, value) => element.LoopConditionMode = (LoopConditionMode)value,
			SMPropertySerializers.CreateEnumSerializer<LoopConditionMode>(),
			SourceModel.LoopConditionMode.StopIfTrue);

        /// <summary>
        /// Constructor used for XML Parsing
        /// </summary>
        [SMPersist.XmlParserFactoryMethod(ElementName, XmlNamespace)]
		public static LoopCondition Create(IElementCreateInfo elementCreateInfo)
		{
			LoopCondition condition = new LoopCondition();
			condition.Init(elementCreateInfo);
			return condition;
		}

		/// <summary>
		/// Create a loop condition with a particular termination mode.
		/// This would be used when moving from an infinite loop to a loop with termination condition for instance.
		/// </summary>
		public static LoopCondition Create(IElementCreateInfo elementCreateInfo, LoopConditionMode mode)
		{
			LoopCondition condition = new LoopCondition(mode);
			condition.Init(elementCreateInfo);
			return condition;
		}

		/// <summary>
		/// Simple initialization - creates a terminal for the conditional member
		/// </summary>
		protected override void Init(IElementCreateInfo info)
		{
			// The single Boolean input that decides whether the loop continues; it is inserted at
			// index 0 before base.Init runs.
			_terminal = new NodeTerminal(
				Direction.Input,
				PFTypes.Boolean,
				"Input",
				TerminalHotspots.Input1) { Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.One, 0) };

			InsertWireableTerminal(0, _terminal);
			base.Init(info);
		}

        /// <summary>
        /// Create a new Condition
        /// </summary>
		public LoopCondition()
        {
			// Fixed 15 by 15 size; GetDefaultTopLeftLocation uses Width and Height to place the
			// condition.
			Width = 15f;
			Height = 15f;
		}

        /// <summary>
        /// Create a new Condition with a particular termination condition
        /// </summary>
		public LoopCondition(LoopConditionMode defaultMode) : this()
		{
			// Goes through the validating setter, but validation is skipped whenever Loop is null.
			LoopConditionMode = defaultMode;
		}

        /// <summary>
        /// Gets and sets the Loop Condition Mode
        /// </summary>
        public LoopConditionMode LoopConditionMode
        {
			get { return _loopConditionMode; }
			set
            {
				// Setting the current value does nothing: no validation and no transaction entry.
				if (_loopConditionMode != value)
                {
					//Validate
					Loop loopOwner = Loop;
					// A mode the owning loop disallows throws and leaves the field unchanged.
					if (loopOwner != null && !loopOwner.AllowedLoopConditionModes.Contains(value))
					{
						throw new InvalidOperationException("Cannot set this loop's condition to an unallowed mode.");
					}

					// The field changes at once; the undo/redo callback writes the field directly,
					// so it skips validation and does not enlist again.
					LoopConditionMode oldValue = _loopConditionMode;
					_loopConditionMode = value;
					
					TransactionRecruiter.EnlistPropertyItem(
						this,
						"LoopConditionMode",
						oldValue,
						value,
						delegate(LoopConditionMode newValue, TransactionItemCallbackReason reason)
                    {
							_loopConditionMode = newValue;
						},
						TransactionHints.Semantic);
				}
			}
		}

        /// <summary>
		/// Gets an IEnumerable of Terminals 
		/// </summary>
		public override IEnumerable<NodeTerminal> VisibleTerminals
        {
			get 
            {
				// In Infinite mode the terminal is hidden unless a wire is still connected to it.
				if ((LoopConditionMode != SourceModel.LoopConditionMode.Infinite) || _terminal.Connected)
                {
					yield return _terminal;
				}
			}
		}

        /// <summary>
		/// Gets an IEnumerable of Elements
		/// </summary>
		public override IEnumerable<Element> Components
        {
			// Created on first access and reused afterwards.
			get { return _components ?? (_components = new OwnerComponentCollection(this)); }
		}

        private OwnerComponentCollection _components;

        internal const string TerminalNameForStop = "stop";

        internal const string TerminalNameForContinue = "continue";

        internal const string TerminalNameForInfinite = "infinite";

        /// <summary>
        /// Gets the NodeTerminal
        /// </summary>
        public NodeTerminal NodeTerminal
        {
			get { return _terminal; }
		}

        /// <summary>
        /// Creates Documentation for the terminal
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
			string termName;
			// Any mode other than ContinueIfTrue or Infinite is documented as "stop".
			switch (LoopConditionMode)
			{
				case LoopConditionMode.ContinueIfTrue:
					termName = TerminalNameForContinue;
					break;
				case LoopConditionMode.Infinite:
					termName = TerminalNameForInfinite;
					break;
				default:
					termName = TerminalNameForStop;
					break;
			}
			return new Documentation() { Name = termName };
		}

		/// <summary>
		/// Calls the visitor based on the current instance on the vi visitor for loop condition
		/// </summary>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
			if (viVisitor != null)
			{
				// First runs the base visit before VisitLoopCondition, Last runs it after; with
				// any other value the base visit is skipped for VI visitors.
				if (viVisitor.BaseCalling == ElementVisitorBaseCalling.First) base.AcceptVisitor(visitor);
				viVisitor.VisitLoopCondition(this);
				if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Last) base.AcceptVisitor(visitor);
			}
			else base.AcceptVisitor(visitor);
		}

        /// <summary>
		/// Ensures the View
		/// </summary>
		public override void EnsureView(EnsureViewHints hints)
        {
			SMPoint defaultLocation = new SMPoint(0, 0);
			// A TopLeft of (0,0) is taken to mean "never placed", so a condition put exactly there
			// is also moved.
			if (TopLeft == defaultLocation && Owner != null)
			{
				MoveToDefaultLocation(Loop);
			}
			base.EnsureView(hints);
		}

		#region ICreateControl Implementation

		/// <summary>
		/// Gets the control type for the Terminal based on the type it contains
		/// </summary>
		public async Task<IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context)
        {
			// Only Boolean, non-output requests produce a control; everything else yields an empty
			// result.
			if (context.Type.IsBoolean() && context.Directionality != Directionality.Output)
            {
				// StopIfTrue gets a Stop button; every other mode, including Infinite, gets a
				// Continue button.
				return await ControlBuilder.GetControlBuilder(Host).CreateControlAsync(new CreateControlContext(Host, this.GetPanelPaletteIdentifier(), LoopConditionMode == SourceModel.LoopConditionMode.StopIfTrue ? BuiltInControl.Stop : BuiltInControl.Continue, context.Type, context.Directionality));
			}
			return Enumerable.Empty<MergeScriptBuildResult>();
		}

		#endregion

		#region Static methods for default location of Condition

		/// <summary>
		/// Calculates the default left and top based on the loop and the width and height of the conditional.
		/// </summary>
		public static SMPoint GetDefaultTopLeftLocation(Loop loop)
		{
			Diagram diagram = loop.NestedDiagram;
			if (loop.Condition != null)
			{
				// Keeps a 5-unit margin from the bottom-right corner; a 200x100 diagram with a
				// 15x15 condition gives (180, 80).
				float top = diagram.Height - loop.Condition.Height - 5;
				return new SMPoint(diagram.Width - loop.Condition.Width - 5, top);
			}
			// Returned when the loop has no condition, so callers must check IsInvalid.
			return SMPoint.InvalidSMPoint;
		}

		/// <summary>
		/// Moves the condition of the loop to its default location.
		/// </summary>
		public static void MoveToDefaultLocation(Loop loop)
		{
			SMPoint tl = GetDefaultTopLeftLocation(loop);
			if (!tl.IsInvalid && loop.Condition != null)
			{
				loop.Condition.TopLeft = tl;
			}
		}

		#endregion

		/// <inheritdoc />
		public bool UseValuesFromUIModel => false;
	}
}
