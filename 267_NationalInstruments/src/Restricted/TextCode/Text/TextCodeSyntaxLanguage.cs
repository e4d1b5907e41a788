/*
 * Sets up the text code syntax language by registering editor services on the base SyntaxLanguage.
 * The constructor registers the lexer, the token tagger provider and the language service provider
 * itself, and OnViewAttaching registers the rest when an editor attaches. The optional services
 * are asked of ServiceProvider.GetLanguageService and are wrapped and registered only when they
 * are non-null. When Host is null, exported providers are skipped and the auto-completion delay
 * stays at its default of 150.
 */
namespace NationalInstruments.Restricted.TextCode.Text
{
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Tagging;
    using QuaneniaSoftware.Text.Tagging.Implementation;
    using NationalInstruments.TextCode.SourceModel;
    using NationalInstruments.TextCode.Text;
    using QuaneniaSoftware.Text.Analysis;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using Restricted.TextCode.SourceModel.Internal;
    using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
    using NationalInstruments.Restricted.TextCode.Editor.Text.CodeAssist;
    using QuaneniaSoftware.Text.Lexing;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
    using NationalInstruments.Restricted.TextCode.Text.AutoCompletion;
    using NationalInstruments.Restricted.TextCode.Text.Outlining;
    using NationalInstruments.TextCode.Text.AutoCompletion;
    using NationalInstruments.TextCode.Text.Outlining;

    internal class TextCodeSyntaxLanguage : QuaneniaSoftware.Text.Implementation.SyntaxLanguage
    {
        private readonly ILanguageServiceProvider _serviceProvider;

        /// <summary>
        /// serviceProvider is dereferenced for the base constructor before the body runs, so it
        /// must not be null.
        /// </summary>
        public TextCodeSyntaxLanguage(ILanguageServiceProvider serviceProvider) : base(serviceProvider.LanguageIdentifier)
        {
            _serviceProvider = serviceProvider;

            this.RegisterService<ILexer>(new TextCodeLexer(serviceProvider));
            this.RegisterService(new TokenTaggerProvider<TextCodeTokenTagger>());
            // Registers the provider instance itself so later lookups through the language can
            // reach it.
            this.RegisterService(serviceProvider);
        }

        public ILanguageServiceProvider ServiceProvider => _serviceProvider;

        public ICompositionHost Host => ServiceProvider.Host;

        /// <summary>
        /// Called when a SyntaxEditor is attaching to this TextCodeSyntaxLanguage.
        /// </summary>
        public void OnViewAttaching()
        {
            // With no composition host, only the built-in registrations that follow are made.
            if (Host != null)
            {
                // import adornment manager providers
                Host.GetExports<IAdornmentManagerProvider>()
                    .SafeForEach(p => RegisterService(p.Value.GetType(), p.Value));

                Host.GetExports<ITextViewTaggerProvider>()
                    .SafeForEach(p => RegisterService(p.Value.GetType(), p.Value));
            }

            // These helpers run on every call, so attaching several views runs each registration
            // again.
            RegisterDocumentTaggers();
            RegisterTextHelpers();
            RegisterIntellisenseProviders();
            RegisterIndentationProvider();
            RegisterTextFormatter();
            RegisterOutliningProvider();
        }

        private void RegisterDocumentTaggers()
        {
            // The parse error tagger and squiggle quick info are registered whether or not a host
            // exists; host exports are added after them.
            this.RegisterService(new CodeDocumentTaggerProvider<ParseErrorTagger>(typeof(ParseErrorTagger)));
            this.RegisterService(new SquiggleTagQuickInfoProvider());

            if (this.Host != null)
            {
                Host.GetExports<ICodeDocumentTaggerProvider>()
                    .SafeForEach(
                        p =>
                        {
                            this.RegisterService(p.Value.GetType(), p.Value);
                        });
            }
        }

        private void RegisterTextHelpers()
        {
            // The word break finder is built even when no number finder service is available, and
            // it receives null in that case.
            var numberFindService = ServiceProvider.GetLanguageService<INumberWordFindService>();
            this.RegisterService<IWordBreakFinder>(new TextCodeWordBreakFinder(numberFindService));
            this.RegisterService(new CollapsedRegionQuickInfoProvider());

            // The early return also skips the structure matcher, the delimiter highlighting and
            // the delimiter auto-completer below. The word break finder and the collapsed region
            // quick info are already registered by then.
            if (!(ServiceProvider is LanguageServiceProvider languageServiceProvider) ||
                languageServiceProvider.Language == null ||
                languageServiceProvider.Language.Commenter == null)
            {
                return;
            }

            var commenter = languageServiceProvider.Language.Commenter;
            // A line commenter copies only the start delimiter, because line comments run to the
            // end of the line.
            if (commenter is LineCommenter)
            {
                var lineCommenter = new QuaneniaSoftware.Text.Implementation.LineBasedLineCommenter
                {
                    StartDelimiter = commenter.StartDelimiter
                };
                this.RegisterService<ILineCommenter>(lineCommenter);
            }

            // This check is separate from the one above, and a range commenter copies both the
            // start and the end delimiter.
            if (commenter is RangeCommenter rangeCommenter)
            {
                var rangeLineCommenter = new QuaneniaSoftware.Text.Implementation.RangeLineCommenter
                {
                    StartDelimiter = rangeCommenter.StartDelimiter,
                    EndDelimiter = rangeCommenter.EndDelimiter
                };
                this.RegisterService<ILineCommenter>(rangeLineCommenter);
            }

            // Reached only when a concrete LanguageServiceProvider with a language commenter
            // exists, so the matcher always gets a non-null provider.
            this.RegisterService<IStructureMatcher>(new TextCodeStructureMatcher(languageServiceProvider));
            this.RegisterService(new TextViewTaggerProvider<DelimiterHighlightTagger>(typeof(DelimiterHighlightTagger)));

            var autoCompleter = languageServiceProvider.GetLanguageService<ITextCodeDelimiterAutoCompleter>();
            if (autoCompleter != null)
            {
                this.RegisterDelimiterAutoCompleter(
                    new TextCodeDelimiterAutoCompleter(autoCompleter));
            }
        }

        private void RegisterTextFormatter()
        {
            var languageFormatter = ServiceProvider.GetLanguageService<ITextCodeAutoTextFormatter>();
            if (languageFormatter != null)
            {
                this.RegisterTextFormatter(
                    new TextFormatter(languageFormatter));
            }
        }

        private void RegisterIntellisenseProviders()
        {
            var parameterInfoProvider = ServiceProvider.GetLanguageService<ITextCodeParameterInfoProvider>();
            if (parameterInfoProvider != null)
            {
                this.RegisterService(
                    new ParameterInfoProvider(parameterInfoProvider));
            }

            this.RegisterService(new QuickInfoProvider());

            var autoCompletionProvider = ServiceProvider.GetLanguageService<ITextCodeAutoCompletionProvider>();
            if (autoCompletionProvider != null)
            {
                // Fallback delay used when there is no host. Otherwise the value is read from the
                // shared EditorUserSettingsManager.
                int autoCompletionDelay = 150;
                if (Host != null)
                {
                    autoCompletionDelay = Host.GetSharedExportedValue<EditorUserSettingsManager>().AutoCompletionDelay;
                }
                this.RegisterService<CompletionProviderBase>(
                    new AutoCompletionProvider(autoCompletionProvider, autoCompletionDelay));
            }

            // Snippets are registered on their own and do not depend on whether auto-completion
            // was registered.
            var codeSnippetProvider = ServiceProvider.GetLanguageService<ITextCodeCodeSnippetProvider>();
            if (codeSnippetProvider != null)
            {
                this.RegisterService(
                    new TextCodeCodeSnippetProvider(codeSnippetProvider));
            }
        }

        private void RegisterIndentationProvider()
        {
            var languageIndenter = ServiceProvider.GetLanguageService<ITextCodeIndent>();
            // A language without an indenter gets no indent provider, so the editor keeps whatever
            // default the base language supplies.
            if (languageIndenter == null)
            {
                return;
            }

            this.RegisterIndentProvider(
                new TextCodeIndentProvider(languageIndenter));
        }

        private void RegisterOutliningProvider()
        {
            // Outlining is enabled only when the language supplies an IOutliningProvider, which
            // TextCodeOutliner wraps.
            var outlinerProvider = ServiceProvider.GetLanguageService<IOutliningProvider>();
            if (outlinerProvider != null)
            {
                this.RegisterService<IOutliner>(new TextCodeOutliner(outlinerProvider));
            }
        }
    }
}
