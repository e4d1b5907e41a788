using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Brings what a compile of a model of computation found back onto the model: the DFIR messages onto the source
    /// elements they came from (in a transaction of the model that isn't undone), and the results of the reflection
    /// transforms whose interface the reflector implements. A reflector belongs to one compile specification; a newer
    /// compile makes it stale, and a stale reflector reflects nothing.
    /// </summary>
    public abstract class MocReflector : IRedirectMessages
    {
        private readonly IMessageDescriptorTranslator _additionalErrorTexts;

        /// <summary>
        /// Initializes the reflector of <paramref name="reflectableModel"/>'s compile of <paramref name="compileSpecification"/>.
        /// </summary>
        /// <param name="reflectableModel">The model reflected onto.</param>
        /// <param name="reflectionCancellationToken">Cancels the reflection (a newer compile started).</param>
        /// <param name="scheduledActivityManager">The manager of the activities reflections run in.</param>
        /// <param name="additionalErrorTexts">Translates the message descriptors of the model of computation.</param>
        /// <param name="buildSpecSource">The envoy whose build the compile is, or null.</param>
        /// <param name="compileSpecification">The compile specification.</param>
        protected MocReflector(
            IReflectableModel reflectableModel,
            ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager,
            IMessageDescriptorTranslator additionalErrorTexts,
            Envoy buildSpecSource,
            CompileSpecification compileSpecification)
        {
            SourceModel = reflectableModel;
            ReflectionCancellationToken = reflectionCancellationToken;
            ScheduledActivityManager = scheduledActivityManager;
            _additionalErrorTexts = additionalErrorTexts;
            BuildSpecSource = buildSpecSource;
            CompileSpecification = compileSpecification;
        }

        /// <summary>
        /// Initializes a copy of <paramref name="reflectorToCopy"/> (the copy of a derived reflector keeps its type
        /// through <see cref="CopyMocReflector"/>).
        /// </summary>
        /// <param name="reflectorToCopy">The reflector copied.</param>
        protected MocReflector(MocReflector reflectorToCopy)
            : this(
                reflectorToCopy.SourceModel,
                reflectorToCopy.ReflectionCancellationToken,
                reflectorToCopy.ScheduledActivityManager,
                reflectorToCopy._additionalErrorTexts,
                reflectorToCopy.BuildSpecSource,
                reflectorToCopy.CompileSpecification)
        {
        }

        /// <summary>Gets the model reflected onto.</summary>
        public IReflectableModel SourceModel { get; }

        /// <summary>Gets the envoy of the model reflected onto.</summary>
        public Envoy Envoy => SourceModel?.ModelReference;

        /// <summary>Gets the envoy whose build the compile is, or null.</summary>
        public Envoy BuildSpecSource { get; }

        /// <summary>Gets or sets the compile specification reflected (a copy for an outlined graph gets its own).</summary>
        public CompileSpecification CompileSpecification { get; set; }

        /// <summary>Gets the name of the compiled source (the envoy name of the compile specification).</summary>
        public CompilableEnvoyName SourceName => CompileSpecification?.EnvoyName ?? default(CompilableEnvoyName);

        /// <summary>Gets the build specification of the compile reflected.</summary>
        public BuildSpec BuildSpec => CompileSpecification?.BuildSpec;

        /// <summary>
        /// Gets whether reflecting <paramref name="dfirRoot"/> may change the model: not when a newer compile made the
        /// reflection stale, there is no model, or the graph is of another compile than this reflector's.
        /// </summary>
        /// <param name="dfirRoot">The compiled graph.</param>
        /// <returns>Whether the model is changed.</returns>
        public virtual bool ShouldModifySourceModel(DfirRoot dfirRoot)
        {
            return !IsStale
                && SourceModel != null
                && dfirRoot != null
                && (CompileSpecification == null || dfirRoot.CompileSpecification == CompileSpecification);
        }

        /// <summary>Called once the semantic analysis of the reflected compile completed (a derived reflector acts on it).</summary>
        public virtual void OnSemanticAnalysisComplete()
        {
        }

        /// <summary>
        /// Places a message the reflector made on another model element (a reflector may reword it for its new place):
        /// by default the message as it is.
        /// </summary>
        /// <param name="originalMessage">The message's creator.</param>
        /// <param name="newRecipient">The element the message goes to.</param>
        /// <param name="newSubpartId">The part of the element it points at, or null.</param>
        public virtual void RedirectMessage(MessageCreator originalMessage, Element newRecipient, string newSubpartId)
        {
            newRecipient.ReportMessage(originalMessage, newSubpartId);
        }

        /// <summary>
        /// Asks the compiler service of the reflected model to wait for the overload groups <paramref name="pendingGroupLoadInformation"/>
        /// loads and compile <paramref name="compileSpecification"/> again afterwards.
        /// </summary>
        /// <param name="compileSpecification">The compile that has to run again.</param>
        /// <param name="pendingGroupLoadInformation">The loads waited for.</param>
        /// <returns>True when this request started the wait (the first one for these loads).</returns>
        public virtual bool NotifyCompilerServiceToWaitForOverloadGroupsToLoad(CompileSpecification compileSpecification, PendingOverloadGroupLoad pendingGroupLoadInformation)
        {
            var compilerService = Envoy == null ? null : CompilerServiceHelper.GetCompilerService(Envoy);
            return compilerService != null && compilerService.WaitForOverloadGroupsToLoad(compileSpecification, pendingGroupLoadInformation);
        }

        /// <summary>Gets what cancels the reflection.</summary>
        public ReflectionCancellationToken ReflectionCancellationToken { get; }

        /// <summary>Gets whether a newer compile made the reflection out of date.</summary>
        public bool IsStale => ReflectionCancellationToken != null && ReflectionCancellationToken.IsCancellationRequested;

        /// <summary>Gets the manager of the activities reflections run in.</summary>
        protected IScheduledActivityManager ScheduledActivityManager { get; }

        /// <summary>Makes a copy of this reflector of the same type.</summary>
        /// <returns>The copy.</returns>
        protected internal abstract MocReflector CopyMocReflector();

        /// <summary>Gets the text of an exception as a compile message shows it.</summary>
        /// <param name="exception">The exception.</param>
        /// <returns>The text.</returns>
        public static string CreateExceptionMessage(Exception exception)
        {
            return CompilerTracing.CreateExceptionMessage(exception);
        }

        /// <summary>
        /// Gets the source-model usage of a terminal whose compiled terminal has <paramref name="usage"/>: a terminal the
        /// compiler reports unwired (required, dynamic dispatch) is required, a recommended one recommended, any other
        /// optional.
        /// </summary>
        /// <param name="usage">The compiled terminal's usage.</param>
        /// <returns>The source-model terminal's usage.</returns>
        public static NationalInstruments.CommonModel.TerminalUsage TranslateTerminalUsage(NationalInstruments.Dfir.TerminalUsage usage)
        {
            switch (usage)
            {
                case NationalInstruments.Dfir.TerminalUsage.Required:
                case NationalInstruments.Dfir.TerminalUsage.DynamicDispatch:
                    return NationalInstruments.CommonModel.TerminalUsage.Required;
                case NationalInstruments.Dfir.TerminalUsage.Recommended:
                    return NationalInstruments.CommonModel.TerminalUsage.Recommended;
                default:
                    return NationalInstruments.CommonModel.TerminalUsage.Optional;
            }
        }

        #region Transactions

        /// <summary>
        /// Runs <paramref name="performTransform"/> in a transaction of the model that isn't undone; a transaction the
        /// user has open refuses it (it is run again once that one ends).
        /// </summary>
        /// <param name="transformName">The name of the reflection transform.</param>
        /// <param name="calculateScaffoldingInformation">Whether the transform needs the model's locks (else it may run
        /// without the model's transaction).</param>
        /// <param name="performTransform">The reflection.</param>
        /// <returns>False when the reflection was refused.</returns>
        public bool DoInTransaction(string transformName, bool calculateScaffoldingInformation, Action performTransform)
        {
            if (IsStale)
            {
                return false;
            }
            var transactionManager = SourceModel?.TransactionManager;
            if (transactionManager == null || !calculateScaffoldingInformation)
            {
                performTransform();
                return true;
            }
            if (transactionManager.IsTransacting)
            {
                return false;
            }
            transactionManager.TransactTopLevelAndDiscard("Reflect " + transformName, performTransform);
            return true;
        }

        /// <summary>
        /// Runs <paramref name="reflectionTransform"/> on <paramref name="graph"/> in a transaction of the model, on the
        /// user interface thread, waiting for a transaction the user has open to end.
        /// </summary>
        /// <param name="graph">The compiled graph.</param>
        /// <param name="reflectionTransform">The reflection transform.</param>
        /// <param name="cancellationToken">Cancels the reflection.</param>
        /// <returns>The reflection.</returns>
        public async Task ReflectInTransactionAsync(DfirRoot graph, IDfirReflectionTransform reflectionTransform, CompileCancellationToken cancellationToken)
        {
            while (!IsStale && !cancellationToken.IsCancellationRequested)
            {
                bool done = false;
                using (var translator = cancellationToken.AllocateSystemTokenTranslator())
                {
                    await ScheduledActivityManager.RunUIActivityIfNecessaryAsync(
                        translator.SystemToken,
                        $"Reflection transform in transaction: {reflectionTransform.GetType().Name} for {graph.Name}",
                        systemToken =>
                        {
                            done = DoInTransaction(reflectionTransform.GetType().Name, true, () => reflectionTransform.Execute(graph, cancellationToken));
                            return AsyncHelpers.CompletedTask;
                        });
                }
                if (done)
                {
                    return;
                }
                await WaitForTransactionToEndAsync();
            }
        }

        /// <summary>
        /// Enqueues <paramref name="activity"/> once the model's current transaction ended (at once when none is open).
        /// </summary>
        /// <param name="activity">The activity.</param>
        /// <returns>A task that completes when the activity is enqueued.</returns>
        public async Task RunActivityAfterCurrentTransactionCompletedAsync(ScheduledActivity activity)
        {
            await WaitForTransactionToEndAsync();
            ScheduledActivityManager.Enqueue(activity);
        }

        private Task WaitForTransactionToEndAsync()
        {
            var transactionManager = SourceModel?.TransactionManager;
            if (transactionManager == null || !transactionManager.IsTransacting)
            {
                return AsyncHelpers.CompletedTask;
            }
            var ended = new TaskCompletionSource<bool>();
            EventHandler<TransactionEventArgs> handler = null;
            handler = (sender, e) =>
            {
                if (!transactionManager.IsTransacting)
                {
                    transactionManager.TransactionStateChanged -= handler;
                    ended.TrySetResult(true);
                }
            };
            transactionManager.TransactionStateChanged += handler;
            if (!transactionManager.IsTransacting)
            {
                transactionManager.TransactionStateChanged -= handler;
                ended.TrySetResult(true);
            }
            return ended.Task;
        }

        #endregion

        #region Messages

        /// <summary>
        /// Reflects <paramref name="messages"/> of <paramref name="graph"/> onto the model, replacing the messages of
        /// <paramref name="changedCategories"/> the last reflection of <paramref name="compilePhase"/> placed.
        /// </summary>
        /// <param name="graph">The compiled graph.</param>
        /// <param name="messages">The graph's elements with their messages.</param>
        /// <param name="changedCategories">The categories whose messages are replaced.</param>
        /// <param name="compilePhase">The phase that found them.</param>
        public void ReflectMessages(DfirRoot graph, IEnumerable<DfirElementAndMessages> messages, HashSet<string> changedCategories, CompilePhase compilePhase)
        {
            if (IsStale)
            {
                return;
            }
            ReflectMessagesCore(graph, messages, changedCategories, compilePhase);
        }

        /// <summary>
        /// Places each message on the model elements its graph element came from (the model's top-level message target
        /// for the graph itself).
        /// </summary>
        /// <param name="graph">The compiled graph.</param>
        /// <param name="messages">The graph's elements with their messages.</param>
        /// <param name="changedCategories">The categories whose messages are replaced.</param>
        /// <param name="compilePhase">The phase that found them.</param>
        protected virtual void ReflectMessagesCore(DfirRoot graph, IEnumerable<DfirElementAndMessages> messages, HashSet<string> changedCategories, CompilePhase compilePhase)
        {
            var file = SourceModel?.TopLevelMessageTarget?.File;
            file?.RemoveMessages(message => message is FrontOrBackEndCompilerMessage compilerMessage
                && compilerMessage.Phase == compilePhase
                && changedCategories.Contains(compilerMessage.Category));
            foreach (var elementAndMessages in messages)
            {
                ReflectMessagesToDfirElementsSourceModelElements(elementAndMessages.DfirElement, elementAndMessages.DfirMessages, compilePhase);
            }
        }

        /// <summary>
        /// Places <paramref name="dfirMessages"/>, found on <paramref name="dfirElement"/>, on the model elements that
        /// graph element came from (<see cref="GetMessageRecipients"/>).
        /// </summary>
        /// <param name="dfirElement">The graph's element.</param>
        /// <param name="dfirMessages">Its messages to place.</param>
        /// <param name="compilePhase">The phase that found them.</param>
        protected void ReflectMessagesToDfirElementsSourceModelElements(DfirElement dfirElement, IEnumerable<DfirMessage> dfirMessages, CompilePhase compilePhase)
        {
            var messagesToPlace = dfirMessages.ToList();
            foreach (var recipient in GetMessageRecipients(dfirElement))
            {
                foreach (var dfirMessage in messagesToPlace)
                {
                    var creator = TranslateDfirMessage(dfirMessage, recipient, dfirElement, compilePhase);
                    if (creator?.GetMessage(recipient) is Message message)
                    {
                        recipient.File?.AddMessage(message);
                    }
                }
            }
        }

        /// <summary>
        /// Removes from <paramref name="messageScope"/> the compiler messages of <paramref name="categories"/> that a
        /// compile of the graph <paramref name="graphName"/> placed (or that name no compile), before a new reflection
        /// places that graph's messages of those categories again; other graphs' messages stay.
        /// </summary>
        /// <param name="messageScope">The scope holding the messages, or null.</param>
        /// <param name="categories">The categories whose messages are replaced.</param>
        /// <param name="graphName">The name of the compiled graph.</param>
        protected void ClearOldMessagesForCategories(IMessageGroupScope messageScope, ICollection<string> categories, NationalInstruments.ExecutionFramework.CompilableDefinitionName graphName)
        {
            messageScope?.AllMessages.RemoveAll((element, message) => message is FrontOrBackEndCompilerMessage compilerMessage
                && categories.Contains(compilerMessage.Category)
                && (compilerMessage.CompileSpecification == null || compilerMessage.CompileSpecification.Name.Equals(graphName)));
        }

        /// <summary>
        /// Gets the model reflected onto, unless the reflector is stale (a newer compile took over) or the model is gone.
        /// </summary>
        /// <param name="source">The model, or null.</param>
        /// <returns>Whether there is a model to reflect onto.</returns>
        protected bool TryGetSource(out IReflectableModel source)
        {
            source = IsStale ? null : SourceModel;
            return source != null;
        }

        /// <summary>
        /// Compiles the source of <paramref name="dfirRoot"/> again when a dependency the graph was built with is no
        /// longer up to date with its dependee (the dependee's signature or revision changed since): what the graph
        /// says is then out of date, and the caller reflects nothing of it.
        /// </summary>
        /// <param name="dfirRoot">The compiled graph.</param>
        /// <returns>True when a compile was triggered because a dependency is out of date.</returns>
        protected bool ReTriggerIfDependenciesOutOfDateWithSource(DfirRoot dfirRoot)
        {
            var compilerService = Envoy == null ? null : CompilerServiceHelper.GetCompilerService(Envoy);
            var semanticCacheService = compilerService?.SemanticCacheService;
            if (IsStale || dfirRoot == null || semanticCacheService == null)
            {
                return false;
            }

            bool outOfDate;
            using (semanticCacheService.AcquireSemanticCacheWriteLock())
            {
                outOfDate = dfirRoot.Dependencies.OfType<CompileInvalidationDfirDependency>().Any(dependency =>
                {
                    var dependeeEntry = semanticCacheService.SemanticCache[dependency.DependeeName.ConvertToCompileSpecificationDuringMigration()];
                    return dependeeEntry != null && !dependeeEntry.IsStale && !dependency.IsUpToDateWithRefee(dependeeEntry);
                });
            }

            if (outOfDate)
            {
                compilerService.TriggerCompileRespectingDeferral(dfirRoot.CompileSpecification ?? CompileSpecification, CompileInvalidationMode.InvalidateDfir);
            }
            return outOfDate;
        }

        /// <summary>
        /// Gets the map from the elements of <paramref name="dfirRoot"/> to the elements of the model reflected onto
        /// that they were built from (the graph's source model ids looked up in the model's identifier dictionary; ids
        /// of other sources than the compiled one, the reflector's, or the graph's own without a compile specification,
        /// map to nothing).
        /// </summary>
        /// <param name="dfirRoot">The compiled graph.</param>
        /// <returns>The map.</returns>
        protected DfirToSourceModelMap FetchStandardDfirToSourceModelMap(DfirRoot dfirRoot)
        {
            var modelElement = SourceModel as Element ?? SourceModel?.TopLevelMessageTarget;
            var sourceName = CompileSpecification != null || dfirRoot == null
                ? SourceName
                : ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(dfirRoot.Name).GetNameOfCompilableEnvoy();
            return new DfirToSourceModelMap(SourceModel, sourceName, modelElement?.TransactionRecruiter?.IdentifierDictionary);
        }

        /// <summary>Gets the element of <see cref="BuildSpecSource"/> (the build the compile is of), or null.</summary>
        protected Element BuildSpecSourceElement => BuildSpecSource?.ReferenceElement;

        /// <summary>Gets the description of a graph's message, the text its descriptor stands for
        /// (<see cref="ErrorToDescription"/>).</summary>
        /// <param name="dfirMessage">The message.</param>
        /// <returns>The description, or null when no table holds it.</returns>
        protected string BuildDescription(DfirMessage dfirMessage)
        {
            return BuildDescription(dfirMessage.Descriptor, dfirMessage.Attributes);
        }

        /// <summary>Gets the description of a message of <paramref name="descriptor"/>: the text the descriptor stands
        /// for; the attributes travel beside it (a message creator shows them apart).</summary>
        /// <param name="descriptor">The message's descriptor.</param>
        /// <param name="attributes">The message's attributes.</param>
        /// <returns>The description, or null when no table holds it.</returns>
        protected string BuildDescription(MessageDescriptor descriptor, IEnumerable<IMessageAttribute> attributes)
        {
            return ErrorToDescription(descriptor);
        }

        /// <summary>
        /// Gets the model elements the messages of <paramref name="dfirElement"/> go to: the model's top-level message
        /// target (a derived reflector maps the graph's elements to its own model's).
        /// </summary>
        /// <param name="dfirElement">The graph's element.</param>
        /// <returns>The model elements.</returns>
        protected virtual IEnumerable<Element> GetMessageRecipients(DfirElement dfirElement)
        {
            var target = SourceModel?.TopLevelMessageTarget;
            return target == null ? Enumerable.Empty<Element>() : new[] { target };
        }

        /// <summary>
        /// Gets the identifiers of the model elements <paramref name="dfirElement"/> came from (for messages placed on
        /// models not loaded).
        /// </summary>
        /// <param name="dfirElement">The graph's element.</param>
        /// <returns>The identifiers.</returns>
        protected virtual IEnumerable<ModelReferenceIdentifier> GetModelReferenceIdentifierListForDfirElement(DfirElement dfirElement)
        {
            return DfirToSourceModelMap.GetAllModelReferenceIdentifiers(dfirElement, DfirToSourceModelMapFilterStrategy.CheckAllSourceModelIds, CompileSpecification.EnvoyName);
        }

        /// <summary>
        /// Makes the creator of the message <paramref name="dfirMessage"/> gives on <paramref name="element"/>.
        /// </summary>
        /// <param name="dfirMessage">The graph's message.</param>
        /// <param name="element">The model element it goes to.</param>
        /// <param name="dfirElement">The graph's element it was found on.</param>
        /// <param name="compilePhase">The phase that found it.</param>
        /// <returns>The creator.</returns>
        protected virtual CompilerMessageCreator TranslateDfirMessage(DfirMessage dfirMessage, Element element, DfirElement dfirElement, CompilePhase compilePhase)
        {
            return new CompilerMessageCreator(
                element,
                BuildSpecSource,
                new DfirMessageOriginContainer(dfirElement),
                dfirMessage.Severity,
                dfirMessage.TransformCategory,
                compilePhase,
                dfirMessage.Descriptor,
                ErrorToDescription(dfirMessage.Descriptor),
                dfirMessage.Attributes,
                CompileSpecification,
                this);
        }

        /// <summary>
        /// Makes the message <paramref name="dfirMessage"/> gives on the model element <paramref name="modelReferenceIdentifier"/>
        /// names (in a model that isn't loaded).
        /// </summary>
        /// <param name="dfirMessage">The graph's message.</param>
        /// <param name="modelReferenceIdentifier">The model element it goes to.</param>
        /// <param name="dfirElement">The graph's element it was found on.</param>
        /// <param name="compilePhase">The phase that found it.</param>
        /// <returns>The message.</returns>
        protected virtual FrontOrBackEndCompilerMessage TranslateDfirMessage(DfirMessage dfirMessage, ModelReferenceIdentifier modelReferenceIdentifier, DfirElement dfirElement, CompilePhase compilePhase)
        {
            return new FrontOrBackEndCompilerMessage(
                modelReferenceIdentifier,
                Envoy,
                BuildSpecSource,
                dfirMessage.Severity,
                dfirMessage.TransformCategory,
                compilePhase,
                dfirMessage.Descriptor,
                dfirMessage.Attributes,
                CompileSpecification,
                ErrorToDescription(dfirMessage.Descriptor));
        }

        /// <summary>
        /// Reports an exception a reflection or compile of <paramref name="sourceName"/> threw as a compile message on
        /// the model.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="sourceName">The name of the compiled source.</param>
        /// <returns>The report.</returns>
        public async Task ReflectGeneralFrontEndCompileExceptionAsync(Exception exception, string sourceName)
        {
            var target = SourceModel?.TopLevelMessageTarget;
            if (target == null || IsStale)
            {
                return;
            }
            var dfirMessage = new DfirMessage(GeneralFrontEndCompileUserMessages.CompileException, "Message", sourceName + ": " + CreateExceptionMessage(exception));
            await ScheduledActivityManager.RunUIActivityIfNecessaryAsync(
                System.Threading.CancellationToken.None,
                "Reflect compile exception for " + sourceName,
                token =>
                {
                    DoInTransaction(nameof(ReflectGeneralFrontEndCompileExceptionAsync), true, () =>
                    {
                        var message = TranslateDfirMessage(dfirMessage, target, null, CompilePhase.SemanticAnalysis).GetMessage(target) as Message;
                        if (message != null)
                        {
                            target.File?.AddMessage(message);
                        }
                    });
                    return AsyncHelpers.CompletedTask;
                });
        }

        /// <summary>Gets the description of <paramref name="descriptor"/> from the model of computation's tables.</summary>
        /// <param name="descriptor">The message's descriptor.</param>
        /// <returns>The text, or null when no table holds it.</returns>
        public virtual string ErrorToDescription(MessageDescriptor descriptor)
        {
            return _additionalErrorTexts?.TranslateError(descriptor);
        }

        /// <summary>Gets the text of <paramref name="descriptor"/> from a model of computation's own string tables, keyed by
        /// resource dictionary name and then by message key (as <see cref="ResourceManagerHelpers.ToDictionaryDictionary"/> makes them).</summary>
        /// <param name="resourceDictionaries">The tables by resource dictionary name.</param>
        /// <param name="descriptor">The message's descriptor.</param>
        /// <returns>The text, or null when no table holds it.</returns>
        protected static string GetMessageDescriptionFromResourceDictionaries(IDictionary<string, IDictionary<string, string>> resourceDictionaries, MessageDescriptor descriptor)
        {
            IDictionary<string, string> descriptions;
            string description;
            if (string.IsNullOrEmpty(descriptor?.ResourceDictionaryName) || string.IsNullOrEmpty(descriptor.MessageKey))
            {
                return null;
            }
            return resourceDictionaries.TryGetValue(descriptor.ResourceDictionaryName, out descriptions) && descriptions.TryGetValue(descriptor.MessageKey, out description)
                ? description
                : null;
        }

        /// <summary>Gets the title shown for an attribute of a message of <paramref name="resourceDictionaryName"/>.</summary>
        /// <param name="resourceDictionaryName">The message's resource dictionary.</param>
        /// <param name="untranslatedTitle">The attribute's title as the message carries it.</param>
        /// <returns>The text.</returns>
        public virtual string ErrorAttributeTitleToString(string resourceDictionaryName, string untranslatedTitle)
        {
            return _additionalErrorTexts?.TranslateAttributeTitle(resourceDictionaryName, untranslatedTitle) ?? untranslatedTitle;
        }

        #endregion

        /// <inheritdoc />
        public override string ToString() => GetType().Name + " " + CompileSpecification;
    }
}
