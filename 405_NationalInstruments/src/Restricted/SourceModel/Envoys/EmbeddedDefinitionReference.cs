using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    /// <summary>
    /// An envoy whose definition is embedded in it (a component of the envoy, saved with its owner) rather than kept
    /// in a file of its own. It is the services of its definition: the definition's referencing envoy is this one, and
    /// it holds the messages reported about the definition (341's system diagram's), as a file holds its definitions'.
    /// </summary>
    public partial class EmbeddedDefinitionReference : DefinitionReference, IElementServices, IMessageGroupScope
    {
        private readonly MessageCollection _messages = new MessageCollection();
        private string _storagePath;

        /// <inheritdoc />
        public IMessageCollection AllMessages => _messages;

        /// <inheritdoc />
        public override Definition ReferenceDefinition => Components.OfType<Definition>().FirstOrDefault();

        /// <summary>Gets the storage path the embedded definition was taken from, or null.</summary>
        public new string StoragePath => _storagePath;

        /// <inheritdoc />
        SourceFileBase IElementServices.File => ElementServices?.File;

        /// <inheritdoc />
        Definition IElementServices.Definition => ReferenceDefinition;

        /// <inheritdoc />
        ICompositionHost IElementServices.Host => Host;

        /// <inheritdoc />
        IQualifiedScope IElementServices.Scope => ElementServices?.Scope;

        /// <inheritdoc />
        Envoy IElementServices.ReferencingEnvoy => this;

        /// <inheritdoc />
        IServiceScope IElementServices.ServiceScope => ElementServices?.ServiceScope;

        /// <summary>
        /// Embeds a definition in the envoy, in place of the one it has.
        /// </summary>
        /// <param name="definition">The definition.</param>
        public void SetEmbeddedDefinition(Definition definition)
        {
            var current = ReferenceDefinition;
            if (current == definition)
            {
                return;
            }
            if (current != null)
            {
                NotifyModelClosing();
                NotifyModelClosed();
                RemoveComponent(current);
            }
            if (definition != null)
            {
                AddComponent(definition);
                if (ModelDefinitionType.IsEmpty())
                {
                    ModelDefinitionType = definition.ModelDefinitionType;
                }
                NotifyModelLoaded();
            }
        }

        /// <summary>
        /// Takes the storage path of the envoy this one was made from.
        /// </summary>
        /// <param name="originalEnvoy">The original envoy.</param>
        public void InitializeStoragePathFromOriginalEnvoy(Envoy originalEnvoy)
        {
            _storagePath = (originalEnvoy as EmbeddedDefinitionReference)?.StoragePath ?? originalEnvoy?.GetFilePath();
        }
    }
}
