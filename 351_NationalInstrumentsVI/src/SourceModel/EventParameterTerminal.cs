namespace NationalInstruments.VI.SourceModel
{
	#region Using directives

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Xml.Linq;
	using NationalInstruments.VI;
	using NationalInstruments.CommonModel;
	using NationalInstruments.DataTypes;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.MocCommon.SourceModel;
	using NationalInstruments.PanelCommon.SourceModel;
	using NationalInstruments.Shell;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.SourceModel.Persistence;
	using NationalInstruments.Linking;
	using Ni = NationalInstruments;
	#endregion

	/// <summary>
	/// This terminal stores the data for the case when an event parameter is being displayed in a Register for Events or Unregister for Events node.
	/// </summary>
	public sealed class EventParameterTerminal : NodeTerminal, Ni.PanelCommon.SourceModel.ICreateControls, Ni.MocCommon.SourceModel.ICreateLiteral
	{
		private const string EventParameterTerminalName = "EventParameterTerminal";
		// Never actually saved to disk as it is always inferred;
		// however, you still need to always define the XML name.
		/// <summary>
		/// Gets the name used when serializing this class using <see cref="System.Xml.XmlWriter" />.
		/// </summary>
		public override XName XmlElementName => XName.Get(EventParameterTerminalName, "http://www.ni.com/LabVIEW.VI");

		/// <summary>
		/// Creates the EventParameterTerminal instance using named parameters from the Source Model project template. This overload is used for loading from an XML file.
		/// </summary>
		/// <param name="elementCreateInfo">This is a standard constructor parameter that is required by all source model serializers.</param>
		/// <returns>Returns a new EventParameterTerminal instance using the named parameters specified in elementCreateInfo.</returns>
		#region Parser Factory Method
		[Ni.SourceModel.Persistence.XmlParserFactoryMethod("EventParameterTerminal", "http://www.ni.com/LabVIEW.VI")]
		public static EventParameterTerminal CreateEventParameterTerminal(Ni.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			EventParameterTerminal eventParameterTerminal = new EventParameterTerminal();
			eventParameterTerminal.Initialize(elementCreateInfo);
			return eventParameterTerminal;
		}
		#endregion
		/// <summary>
		/// Creates the EventParameterTerminal instance using named parameters from the Source Model project template. This overload is used for creating new instances in memory.
		/// </summary>
		/// <param name="type">Specifies the type to initialize this event parameter terminal to.<br /></param>
		/// <param name="name">Specifies the name to initialize this event parameter terminal to.<br /></param>
		/// <returns>Returns a new EventParameterTerminal instance using the named parameters specified.</returns>
		#region New Method
		public static EventParameterTerminal CreateEventParameterTerminal(ValriTor type, String name)
		{
			EventParameterTerminal eventParameterTerminal = new EventParameterTerminal(type, name);
			eventParameterTerminal.Initialize(Ni.SourceModel.ElementCreateInfo.ForNew);
			return eventParameterTerminal;
		}
		#endregion
		
		#region Constructors
		/// <summary>
		/// The parameterless path is used for loading from XML. The type is Unset and the name is
		/// empty until Initialize and the loaded properties fill them in.
		/// </summary>
		private EventParameterTerminal()
		: this(ValriTor.Unset, String.Empty)
		{
			this.Usage = TerminalUsage.Deallocation;
		}
		
		/// <summary>
		/// Always created as an output; callers choose the type and the parameter name. Usage is
		/// set only on the parameterless path.
		/// </summary>
		private EventParameterTerminal(ValriTor type, String name)
		: base(Direction.Output, type, name)
		{
		}
		#endregion

		/// <summary>
		/// The cast assumes the owning node is always a RegisterForEvents node; any other owner
		/// throws InvalidCastException.
		/// </summary>
		private RegisterForEvents RegisterForEventsNode => (RegisterForEvents)this.Node;

		/// <summary>
		/// Each vertical chunk of the node pairs one event source with its parameters, so the chunk
		/// index of this terminal selects its source terminal.
		/// </summary>
		private EventSourceTerminal EventSourceTerminal =>
			RegisterForEventsNode.GetEventSourceTerminalInVerticalChunk(RegisterForEventsNode.GetVerticalChunkIndexFromTerminal(this));

		/// <summary>
		/// Assets come from the data type of the event source, not from this terminal, so changing
		/// the source changes names, help and scripts.
		/// </summary>
		private Ni.SourceModel.ITypeAssetProvider TypeAssetProvider =>
			StockTypeAssets.GetTypeAssets(EventSourceTerminal.DataType, Host);

		#region Properties

		#region ParameterName
		/// <summary> Exposes the property associated with the <see cref="ParameterName"/> property.</summary>
		public static readonly Ni.DynamicProperties.PropertySymbol ParameterNameProperty =
			ExposeStaticProperty<EventParameterTerminal>(nameof(ParameterName),
					obj => obj.ParameterName, (obj, value) => obj.ParameterName = (String)value,
					PropertySerializers.StringSerializer,
					null);

		private string _parameterName;

		/// <summary>
		/// Gets or sets the <see cref="String" /> value of the term's parameter name.
		/// </summary>
		public string ParameterName
		{
			get { return _parameterName; }
			set
			{
				// Equal values return early so that no empty undo step is added to the
				// transaction.
				if( value == _parameterName )
					return;
				var oldValue = _parameterName;
				_parameterName = value;
				// The undo/redo callback writes the field directly, so replaying the change does
				// not enlist a new transaction item.
				TransactionRecruiter.EnlistPropertyItem(this, nameof(ParameterName), oldValue, _parameterName,
					(nv, reason) => _parameterName = nv , TransactionHints.Semantic);
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Returns the help string of the event parameter.
		/// </summary>
		/// <returns>The help string of the event parameter.</returns>
		public string GetContextHelp()
		{
			// The help is looked up by the selected event name plus the parameter name; both must
			// be set for a match.
			return TypeAssetProvider.GetEventService().GetEventParameterContextHelp(EventSourceTerminal.SelectedEventName, ParameterName);
		}

		#region Methods
		protected override IDocumentation CreateDocumentation()
		{
			// The documentation name follows the node's NameFormat, so the display name comes from
			// the same event service as the help text.
			return new Documentation { Name = GetDisplayName(RegisterForEventsNode.NameFormat) };
		}

		/// <summary>
		/// Retrieves the event parameters' display name.
		/// </summary>
		/// <param name="format">The format in which to get the display name of the event parameter.</param>
		/// <returns>The display name of the parameter data field.</returns>
		private String GetDisplayName(FieldNameFormat format)
		{
			return TypeAssetProvider.GetEventService().GetEventParameterName(EventSourceTerminal.SelectedEventName, ParameterName, format);
		}
		#endregion

		#region ICreateControls and ICreateLiteral implementation

		// Indicates that EventParameterTerminal does not need the value of the UI model implicit terminal during control creation
		public bool UseValuesFromUIModel => false;

		/// <summary>
		/// Creates a front panel node representing an event parameter data field.
		/// </summary>
		/// <param name="context">Context data passed from the require a panel service that calls CreateControlAsync.</param>
		/// <returns>The merge script to create a control representing the event parameter.</returns>
		public Task<IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context)
		{
			var mergeScript = GetMergeScript("Panel");

			// A null script yields an empty sequence rather than a null task result, so callers
			// can always enumerate it.
			return (mergeScript != null)
				? Task.FromResult<IEnumerable<MergeScriptBuildResult>>(Enumerable.Repeat(new MergeScriptBuildResult(mergeScript, Enumerable.Empty<IParseTable>()), 1))
				: Task.FromResult(Enumerable.Empty<MergeScriptBuildResult>());
		}

		/// <summary>
		/// Creates a diagram node representing an event parameter data field.
		/// </summary>
		/// <param name="context">Context data passed from the require a panel service that calls CreateControl.</param>
		/// <returns>The merge script to create a diagram node representing the event parameter.</returns>
		public Task<MergeScriptBuildResult> CreateLiteralAsync(ICreateLiteralContext context)
		{
			string mergeScript = GetMergeScript("Diagram");

			// Unlike the panel path, a missing diagram script is reported as a null result.
			return mergeScript == null
				? Task.FromResult<MergeScriptBuildResult>(null)
				: Task.FromResult(new MergeScriptBuildResult(mergeScript, Enumerable.Empty<IParseTable>()));
		}

		/// <summary>
		/// The event here is keyed by its user-defined name, while help and display name use
		/// SelectedEventName.
		/// </summary>
		private string GetMergeScript(string paletteIdentifier) =>
			TypeAssetProvider.GetMergeScriptForEventParameter(EventSourceTerminal.SelectedEvent.GetUserDefinedName(), ParameterName, paletteIdentifier);
		#endregion
	}
}
