using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (no part of this generation declares it): the scope of the messages reported about the envoy's file,
    // which 318's VisualDefinitionDocumentCommands reads for a document's error status.
    public abstract partial class Envoy
    {
        /// <summary>Gets the scope of the messages about the envoy's loaded file (the file itself), or null while it is not loaded.</summary>
        public override IMessageGroupScope MessageScope => ReferenceDefinition?.File;

        /// <summary>Gets the linked envoys (<see cref="LinkedEnvoys"/>) whose definition is loaded.</summary>
        public System.Collections.Generic.IEnumerable<Envoy> LoadedLinkedEnvoys => System.Linq.Enumerable.Where(LinkedEnvoys, envoy => envoy.ReferenceDefinition != null);

        /// <summary>Gets the loaded linked envoys whose files are kept in step with this envoy's (the linked references
        /// of one file: <see cref="Project.SynchronizeEditsAcrossLinkedContextsAsync"/>).</summary>
        public System.Collections.Generic.IEnumerable<Envoy> LoadedSynchronizedLinkedEnvoys => System.Linq.Enumerable.Where(LoadedLinkedEnvoys, envoy => envoy is SourceFileReference);

        /// <summary>Gets the messages about the envoy's file and the files of its loaded synchronized linked envoys (the one
        /// file's references kept in step), each scope once (341's shared resource collection's error and warning counts).</summary>
        /// <returns>The messages.</returns>
        public System.Collections.Generic.IEnumerable<MessageInfo> CalculateAllMirroringGroupMessages()
        {
            var scopes = LoadedSynchronizedLinkedEnvoys.Prepend(this).Select(envoy => envoy.MessageScope).Where(scope => scope != null).Distinct();
            return scopes.SelectMany(scope => scope.AllMessages).ToList();
        }

        /// <summary>
        /// Reports an error about the envoy's file, placed on the envoy (259/390's run, deploy and distribution builds).
        /// </summary>
        /// <param name="category">Its category.</param>
        /// <param name="originatingSource">The element whose work reported it, or null.</param>
        /// <param name="descriptor">What it says.</param>
        /// <param name="arguments">The arguments of its text.</param>
        public void ReportError(string category, Element originatingSource, MessageDescriptor descriptor, params string[] arguments)
        {
            ReportMessage(MessageSeverity.Error, category, originatingSource, descriptor, arguments);
        }

        /// <summary>
        /// Gets the identifier dictionary of the envoy's loaded definition (its contents by identifier), or null while it
        /// is not loaded (223's C compiler messages find the element they point at through it).
        /// </summary>
        /// <param name="loadIfNeeded">Whether to load the definition first when it is not loaded.</param>
        /// <returns>The dictionary, or null.</returns>
        public IdentifierDictionary TryGetIdDictionary(bool loadIfNeeded)
        {
            if (ReferenceDefinition == null && loadIfNeeded)
            {
                LoadAsync().Wait();
            }
            return ReferenceDefinition?.TransactionRecruiter.IdentifierDictionary;
        }
    }
}
