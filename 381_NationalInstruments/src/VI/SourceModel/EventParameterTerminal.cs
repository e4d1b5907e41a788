/*
 * Models an input terminal on a RegisterForEventsNode that carries an event parameter name. Its
 * display name, context help and merge scripts all come from the event service or type assets of
 * the event source terminal in the same vertical chunk, found again on each call. ParameterName is
 * a transacted property registered through ParameterNameProperty with a string serializer. The
 * parser factory builds the terminal through the parameterless constructor, which also sets Usage.
 * The typed factory takes a type and a name and does not set Usage.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.VI.Common;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A field in a dynamic dispatch event.
    /// </summary>
    public sealed class EventParameterTerminal : NodeTerminal, ICreateControls, ICreateLiteral
    {
        /// <summary>
        /// The element name of <see cref="EventParameterTerminal"/>.
        /// </summary>
        private const string EventParameterTerminalName = "EventParameterTerminal";

        /// <summary>
        /// The symbol for the <see cref="ParameterName"/> property.
        /// </summary>
        public static readonly PropertySymbol ParameterNameProperty =
            ExposeStaticProperty(nameof(ParameterName),
                (EventParameterTerminal obj) => obj.ParameterName,
                (obj, value) => obj.ParameterName = (string) value,
                PropertySerializers.StringSerializer);

        /// <summary>
        /// Changed only through the ParameterName setter, which enlists the change with the
        /// transaction system.
        /// </summary>
        private string _parameterName;

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(EventParameterTerminalName, Constants.VINamespace);
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="EventParameterTerminal"/>.
        /// </summary>
        /// <param name="elementCreateInfo">Create info for this element.</param>
        /// <returns>The newly-created element.</returns>
        [XmlParserFactoryMethod(EventParameterTerminalName, Constants.VINamespace)]
        public static EventParameterTerminal CreateEventParameterTerminal(IElementCreateInfo elementCreateInfo)
        {
            // Goes through the private parameterless constructor, so this path alone sets Usage to
            // VirtualInstrumentEventDataNode.
            var answer = new EventParameterTerminal();
            answer.Init(elementCreateInfo);
            return answer;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="EventParameterTerminal"/> class with the specified
        /// name and type.
        /// </summary>
        /// <returns>The newly created instance.</returns>
        /// <param name="type">The type of the event data terminal.</param>
        /// <param name="name">The name of the event data terminal.</param>
        public static EventParameterTerminal CreateEventParameterTerminal(ValriTor type, string name)
        {
            var terminal = new EventParameterTerminal(type, name);
            // ElementCreateInfo.ForNew initialises the terminal as a newly created element rather
            // than one read from XML.
            terminal.Init(ElementCreateInfo.ForNew);
            return terminal;
        }

        /// <summary>
        /// Chains to the typed constructor with ValriTor.Unset and an empty name, then sets Usage.
        /// </summary>
        private EventParameterTerminal()
            : this(ValriTor.Unset, string.Empty)
        {
            Usage = TerminalUsage.VirtualInstrumentEventDataNode;
        }

        private EventParameterTerminal(ValriTor type, string name)
            : base(Direction.Input, type, name)
        {
        }

        private RegisterForEventsNode RegisterForEventsNode
        {
            get
            {
                // Assumes the owning node is a RegisterForEventsNode; any other owner throws an
                // InvalidCastException.
                return (RegisterForEventsNode) Node;
            }
        }

        private EventSourceTerminal EventSourceTerminal
        {
            get
            {
                // Looks up which vertical chunk holds this terminal, then returns that chunk's
                // event source terminal. Every event-dependent member below depends on this
                // lookup.
                var index = RegisterForEventsNode.GetVerticalChunkIndexFromTerminal(this);
                return RegisterForEventsNode.GetEventSourceTerminalInVerticalChunk(index);
            }
        }

        private ITypeAssetProvider TypeAssetProvider
        {
            get
            {
                // Recomputed on each access from the event source terminal's data type and Host,
                // so it follows changes to the selected event source.
                return StockTypeAssets.GetTypeAssets(EventSourceTerminal.DataType, Host);
            }
        }

        /// <summary>
        /// Gets or sets the parameter name for this terminal.
        /// </summary>
        public string ParameterName
        {
            get
            {
                return _parameterName;
            }
            set
            {
                // Setting the same value returns without enlisting, so no empty transaction entry
                // is recorded.
                if (value == _parameterName)
                {
                    return;
                }

                var oldValue = _parameterName;
                _parameterName = value;
                // The rollback lambda writes the field directly, so undo and redo skip the
                // equality check and do not enlist again. The Semantic hint marks the change as
                // one that affects semantics.
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(ParameterName),
                    oldValue,
                    _parameterName,
                    (v, reason) => _parameterName = v,
                    TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets the context help for this terminal.
        /// </summary>
        /// <returns>The context help.</returns>
        public string GetContextHelp()
        {
            // Help is looked up by the selected event's name and this parameter name.
            return TypeAssetProvider.GetEventService().GetEventParameterContextHelp(
                EventSourceTerminal.SelectedEventName,
                ParameterName);
        }

        /// <inheritdoc/>
        protected override IDocumentation CreateDocumentation()
        {
            // The documentation name follows the owning node's NameFormat, so it changes with the
            // format the node uses.
            return new Documentation
            {
                Name = GetDisplayName(RegisterForEventsNode.NameFormat)
            };
        }

        private string GetDisplayName(FieldNameFormat format)
        {
            return TypeAssetProvider.GetEventService().GetEventParameterName(
                EventSourceTerminal.SelectedEventName,
                ParameterName,
                format);
        }

        /// <inheritdoc/>
        public bool UseValuesFromUIModel => false;

        /// <inheritdoc/>
        public Task<System.Collections.Generic.IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context)
        {
            // Uses the panel palette. One merge script gives a single result; no script gives an
            // empty sequence.
            var mergeScript = GetMergeScript(CommonPalettes.Panel);
            if (mergeScript != null)
            {
                return Task.FromResult(Enumerable.Repeat(new MergeScriptBuildResult(mergeScript, Enumerable.Empty<IParseTable>()), 1));
            }
            return Task.FromResult(Enumerable.Empty<MergeScriptBuildResult>());
        }

        /// <inheritdoc/>
        public Task<MergeScriptBuildResult> CreateLiteralAsync(ICreateLiteralContext context)
        {
            // Uses the diagram palette. With no script the task's result is null rather than an
            // empty result.
            var mergeScript = GetMergeScript(CommonPalettes.Diagram);
            if (mergeScript != null)
            {
                return Task.FromResult(new MergeScriptBuildResult(mergeScript, Enumerable.Empty<IParseTable>()));
            }
            return Task.FromResult<MergeScriptBuildResult>(null);
        }

        private string GetMergeScript(string paletteIdentifier)
        {
            // Keys by the selected event's user-defined name, whereas help and display names use
            // SelectedEventName.
            return TypeAssetProvider.GetMergeScriptForEventParameter(
                EventSourceTerminal.SelectedEvent.GetUserDefinedName(),
                ParameterName,
                paletteIdentifier);
        }
    }
}
