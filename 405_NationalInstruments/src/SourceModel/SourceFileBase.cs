using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The root of a file of the model: it owns the file's definitions, has its own transaction manager, and is the
    /// services of its content (the file, its host, the envoy that stands for it and that envoy's scope). It keeps the
    /// parse tables read with it and the messages reported about it.
    /// </summary>
    public abstract class SourceFileBase : Element, IElementServices, ITransactionServices, IMessageGroupScope
    {
        private readonly List<IParseTable> _parseTables = new List<IParseTable>();
        private readonly MessageCollection _messages = new MessageCollection();
        private readonly ICompositionHost _host;
        private OwnerComponentCollection _components;

        /// <summary>
        /// Initializes a new file.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="referencingEnvoy">The envoy that stands for the file, or null.</param>
        protected SourceFileBase(ICompositionHost host, Envoy referencingEnvoy)
        {
            _host = host;
            ReferencingEnvoy = referencingEnvoy;
            SetTransactionManager(new TransactionManager(this));
            SetElementServices(this);
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets what the file's parse met and didn't know, or null when it met nothing unknown.</summary>
        public UnknownManager UnknownManager { get; private set; }

        /// <summary>Records unknown content the file's parse met.</summary>
        internal UnknownManager GetOrCreateUnknownManager() => UnknownManager ?? (UnknownManager = new UnknownManager());

        /// <summary>Gets the main definition of the file: its first definition.</summary>
        public Definition MainDefinition => Components.OfType<Definition>().FirstOrDefault();

        /// <summary>Gets the definitions of the file: its main definition first, then the others it holds (components
        /// of the file such as a project's information).</summary>
        public IEnumerable<Definition> Definitions => Components.OfType<Definition>();

        /// <summary>Gets or sets the envoy that stands for the file.</summary>
        public Envoy ReferencingEnvoy { get; set; }

        /// <summary>Gets the parse tables kept with the file.</summary>
        public IEnumerable<IParseTable> ParseTables => _parseTables.ToList();

        /// <summary>The name of the tag of a transaction that parses a file into the model.</summary>
        public const string ParseTagName = "Parse";

        /// <summary>Gets whether the file is closing: that of a project while the project closes.</summary>
        public virtual bool IsClosing => ReferencingEnvoy?.Project?.IsClosing ?? false;

        /// <summary>Gets the messages reported about the file.</summary>
        public IMessageCollection AllMessages => _messages;

        /// <inheritdoc />
        SourceFileBase IElementServices.File => this;

        /// <inheritdoc />
        Definition IElementServices.Definition => MainDefinition;

        /// <inheritdoc />
        ICompositionHost IElementServices.Host => _host;

        /// <inheritdoc />
        IQualifiedScope IElementServices.Scope => ReferencingEnvoy?.ParentScope;

        /// <inheritdoc />
        Envoy IElementServices.ReferencingEnvoy => ReferencingEnvoy;

        /// <inheritdoc />
        IServiceScope IElementServices.ServiceScope => ReferencingEnvoy?.ElementServices?.ServiceScope;

        /// <inheritdoc />
        ITransactionRecruiter ITransactionServices.TransactionRecruiter => TransactionRecruiter;

        /// <summary>
        /// Keeps a parse table with the file (merged into the one of its type already kept).
        /// </summary>
        /// <param name="parseTable">The table.</param>
        public void AddParseTable(IParseTable parseTable)
        {
            var existing = _parseTables.FirstOrDefault(table => table.GetType() == parseTable.GetType());
            if (existing != null)
            {
                existing.Merge(parseTable);
            }
            else
            {
                _parseTables.Add(parseTable);
            }
        }

        /// <summary>
        /// Reports a warning about the file.
        /// </summary>
        /// <param name="category">The category of the warning.</param>
        /// <param name="element">The element it is about, or null for the file.</param>
        /// <param name="descriptor">What is reported.</param>
        /// <returns>The message.</returns>
        public Message ReportWarning(string category, Element element, MessageDescriptor descriptor)
        {
            var message = new Message(category, element ?? this, descriptor, MessageSeverity.Warning);
            _messages.Add(message.Element, message);
            return message;
        }

        /// <summary>
        /// Adds a message reported about the file (a compiler's, reflected onto one of its elements).
        /// </summary>
        /// <param name="message">The message.</param>
        public void AddMessage(Message message)
        {
            _messages.Add(message.Element, message);
        }

        /// <summary>
        /// Removes the messages <paramref name="match"/> picks (those of a category or source a new report replaces).
        /// </summary>
        /// <param name="match">Picks the messages to remove.</param>
        /// <returns>The number removed.</returns>
        public int RemoveMessages(Predicate<Message> match)
        {
            return _messages.RemoveAll((element, message) => message is Message reported && match(reported));
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            AddComponent(component);
        }
    }
}
