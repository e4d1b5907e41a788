using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.Compiler;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
    /// <summary>
    /// A parse request dispatcher that uses configuration from other MEF parts to determine
    /// when to kick off a semantic analysis.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IParseRequestDispatcher))]
    internal class DelayedParseRequestDispatcher : IParseRequestDispatcher, IDisposable
    {
        /// <summary>
        /// Key of the outer transaction. The inner key below is handed to the recruiter.
        /// </summary>
        internal const string TypePropTransactionKey = "Transact TextCode Semantic Change";
        internal const string TextPropertyTransactionKey = "TextCode Semantic Change";

        [ImportingConstructor]
        protected DelayedParseRequestDispatcher(
            [ImportMany] IEnumerable<IDelayedParseRequestConfiguration> configurators, ICompositionHost host)
        {
            // Keyed by LanguageIdentifier with the default case-sensitive comparer. A later
            // configurator with the same identifier replaces an earlier one.
            configurators.SafeForEach(c => _configurators[c.LanguageIdentifier] = c);
            Host = host;
        }

        /// <summary>
        /// Gets or sets a model element that currently is being edited and should have a delayed semantic analysis.
        /// </summary>
        public Element DelayedAnalysisElement { get; private set; }

        /// <summary>
        /// Gets the composition host.
        /// </summary>
        public ICompositionHost Host { get; private set; }

        /// <summary>
        /// Gets the auto cancel action.
        /// </summary>
        protected internal virtual IAutoCancelAction ParseAction =>
            _parseAction ?? (_parseAction = new SingleParameterAutoCancelAction<ITextCodeLanguageProvider>(ThreadAffinity.UIThread,
                ScheduleSemanticAnalysis, null));

        /// <summary>
        /// Used to dispatch the semantic analysis after some desired amount of delay time.
        /// </summary>
        /// <param name="envoy">Envoy which needs refresh after text is updated.</param>
        private void TriggerSemanticAnalysis(Envoy envoy)
        {
            if (envoy == null)
            {
                return;
            }

            var compilerService = TextCodeCompilerService.GetCompilerService(envoy);
            if (compilerService == null)
            {
                return;
            }

            NationalInstruments.Compiler.CompileInvalidationMode invalidationMode;
            var referencedFileService = envoy.GetReferencedFileService();
            // While referenced files are still loading, only load-related results are invalidated
            // rather than everything.
            if (referencedFileService.Loading)
            {
                invalidationMode = NationalInstruments.Compiler.CompileInvalidationMode.DefinitionLoad;
            }
            else
            {
                invalidationMode = NationalInstruments.Compiler.CompileInvalidationMode.InvalidateCompile;
            }
            compilerService.TriggerSemanticAnalysis(invalidationMode);
        }

        /// <summary>
        /// Call this method to tell the semantic analysis dispatcher to listen for text change requests and
        /// route them according to a provided configurator.  This is primarily used by the text editors.
        /// This is only useful if the <see cref="IParseRequestDispatcher" /> service is being used.
        /// </summary>
        /// <param name="element">Model element whose parse requests will be delayed.</param>
        public virtual void EnableDelayedSemanticAnalysisForElement(Element element)
        {
            DelayedAnalysisElement = element;
        }

        /// <summary>
        /// Call this method to tell the semantic analysis dispatcher to stop listening for text change requests and
        /// route them according to a provided configurator.  This is primarily used by the text editors.
        /// This is only useful if the <see cref="IParseRequestDispatcher" /> service is being used.
        /// </summary>
        /// <param name="element">Model element whose parse requests will be disabled.</param>
        /// <param name="action">How to handle if the request is currently delayed.</param>
        public virtual void DisableDelayedSemanticAnalysisForElement(Element element, ExistingRequestAction action)
        {
            // Cancel reports whether a delayed analysis was still pending. Flush runs it at once,
            // but only when one was pending, and for the element passed in here. If that element
            // is not an ITextCodeLanguageProvider, the cast yields null and nothing runs.
            bool cancelled = this.ParseAction.Cancel();
            if (action == ExistingRequestAction.Flush && cancelled)
            {
                ScheduleSemanticAnalysis(element as ITextCodeLanguageProvider);
            }
            // Cleared after any flush, so later requests for the same element are no longer
            // treated as wanting a delay.
            DelayedAnalysisElement = null;
        }

        /// <summary>
        /// Instructs the <see cref="DelayedParseRequestDispatcher" /> to queue up a request for a given parsable object.
        /// </summary>
        /// <param name="textCodeLanguageProvider">The object that wants a reparse.</param>
        public virtual void QueueRequestForElement(ITextCodeLanguageProvider textCodeLanguageProvider)
        {
            Verifier.VerifyArgumentIsNotNull(textCodeLanguageProvider, "textCodeLanguageProvider");

            IDelayedParseRequestConfiguration config = GetConfigurator(textCodeLanguageProvider.LanguageIdentifier);
            // The framework asks for a delay only when this provider is the very instance enabled
            // for delayed analysis. Each configurator may override that choice.
            if (config.ShouldDelayParseForElement(textCodeLanguageProvider,
                ReferenceEquals(textCodeLanguageProvider, DelayedAnalysisElement)))
            {
                // The action holds a single parameter, so a newer request replaces the provider of
                // a pending one. Only the last provider set before the action fires is analysed.
                if (this.ParseAction is SingleParameterAutoCancelAction<ITextCodeLanguageProvider> singleParamAction)
                {
                    singleParamAction.Parameter = textCodeLanguageProvider;
                }
                this.ParseAction.Schedule(config.ParseDelayTime);
            }
            else
            {
                // Off the UI thread, the immediate analysis is posted to the host's dispatcher
                // rather than run here.
                if (!Host.CheckAccess())
                {
                    // Want to avoid throwing while the text is being edited, so just defer until later
                    Host.BeginInvoke(() => ScheduleSemanticAnalysis(textCodeLanguageProvider),
                        "QueueRequestForElement");
                }
                else
                {
                    ScheduleSemanticAnalysis(textCodeLanguageProvider);
                }
            }
        }

        /// <summary>
        /// Dispose pattern
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposed finalizer
        /// </summary>
        ~DelayedParseRequestDispatcher()
        {
            Dispose(false);
        }

        /// <summary>
        /// Go and do whatever it takes to determine if text has been changed and semantic re-analysis is required.
        /// </summary>
        protected virtual void ScheduleSemanticAnalysis(ITextCodeLanguageProvider forWho)
        {
            if (forWho == null)
            {
                return;
            }

            // Ensure that the object is still valid (been around for a while)
            if (forWho is Element modelElement)
            {
                // Elements removed from the model while the delay elapsed are no longer rooted;
                // analysing them is skipped, and the read lock keeps the rooted state stable while
                // it is checked.
                using (modelElement.AcquireModelReadLock())
                {
                    if (!modelElement.Rooted) return;
                }
            }

            // If it's not a document model, we can just trigger the text updated, since they've already applied
            // the narrative.  Otherwise, we need a transaction.
            if (forWho.IsTextBasedDocument)
            {
                var envoy = forWho.ElementServices.ReferencingEnvoy;
                TriggerSemanticAnalysis(envoy);
                // Linked copies of the same document are re-analysed too. This is guarded because
                // the helper above tolerates a null envoy but envoy.Project would not.
                if (envoy != null)
                {
                    foreach (var linkedEnvoy in envoy.Project.GetLinkedEnvoys(envoy))
                    {
                        TriggerSemanticAnalysis(linkedEnvoy);
                    }
                }
            }
            else
            {
                // Get the transaction manager
                var transactionManager = forWho.TransactionManager;
                var transactionRecruiter = forWho.TransactionRecruiter;
                // Without both services, no transaction can be opened, so the request is dropped
                // silently.
                if (transactionManager == null || transactionRecruiter == null)
                {
                    return;
                }

                try
                {
                    // Top level transaction occurs here.  All transactions used to change this object
                    // will be treated as nested to this.  All we need to do is fire the event with a new transaction key
                    transactionManager.TransactTopLevel(TypePropTransactionKey,
                        TransactionPurpose.Recursive, () =>
                        {
                            transactionRecruiter.EnlistToTriggerSemanticAnalysis(
                                forWho as Element,
                                TextPropertyTransactionKey);
                        });
                }
                catch (Exception ex) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // Eat the exceptions since they might be triggered while the model is being shutdown
                    // and we can't really do anything about it anyway
                }
            }
        }

        /// <summary>
        /// Dispose pattern
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path touches the managed action; the finalizer must not.
            // The non-short-circuit & still evaluates both operands, which changes nothing here.
            if (!_disposed & disposing)
            {
                ParseAction.Dispose();
            }
            _disposed = true;
        }

        /// <summary>
        /// Return a configurator appropriate for the object's parse direction.
        /// </summary>
        private IDelayedParseRequestConfiguration GetConfigurator(string languageIdentifier)
        {
            // Null, empty and unregistered language identifiers all fall back to the default
            // configuration.
            if (string.IsNullOrEmpty(languageIdentifier))
            {
                return _defaultConfigurator;
            }
            if (_configurators.ContainsKey(languageIdentifier))
            {
                return _configurators[languageIdentifier];
            }
            return _defaultConfigurator;
        }

        #region numbskull configurator
        private class DefaultParseRequestConfiguration : IDelayedParseRequestConfiguration
        {
            public string LanguageIdentifier => string.Empty;
            public int ParseDelayTime => 500;
            /// <summary>
            /// Delays only the element enabled for delayed analysis, waiting 500 units of the
            /// action's schedule delay. Every other element is analysed at once.
            /// </summary>
            public bool ShouldDelayParseForElement(ITextCodeLanguageProvider forWho, bool delayIsDesiredByFramework) => delayIsDesiredByFramework;
        }
        #endregion

        #region Private fields
        /// <summary>
        /// Shared by all dispatcher instances; it holds no state.
        /// </summary>
        private static readonly IDelayedParseRequestConfiguration _defaultConfigurator = new DefaultParseRequestConfiguration();
        private IAutoCancelAction _parseAction;
        private readonly Dictionary<string, IDelayedParseRequestConfiguration> _configurators =
            new Dictionary<string, IDelayedParseRequestConfiguration>();
        private bool _disposed;
        #endregion
    }
}
