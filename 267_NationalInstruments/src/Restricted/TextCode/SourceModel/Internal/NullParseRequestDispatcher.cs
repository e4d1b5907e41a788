using System.Threading;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
    /// <summary>
    /// A do-nothing dispatcher for places that need an IParseRequestDispatcher but must never queue
    /// parses.
    /// </summary>
    internal class NullParseRequestDispatcher : IParseRequestDispatcher
    {
        private static NullParseRequestDispatcher _nullDispatcher;

        private NullParseRequestDispatcher()
        {
        }

        /// <summary>
        /// Gets an instance of a null parse dispatcher
        /// </summary>
        public static IParseRequestDispatcher Instance => LazyInitializer.EnsureInitialized(ref _nullDispatcher,
            () => new NullParseRequestDispatcher());

        /// <summary>
        /// Gets the <see cref="Element"/> for delayed semantic analysis. Always returns null.
        /// </summary>
        public Element DelayedAnalysisElement => null;

        /// <summary>
        /// Requests are ignored, so no parse is ever queued and no parse result follows.
        /// </summary>
        public void QueueRequestForElement(ITextCodeLanguageProvider textCodeLanguageProvider)
        {
        }

        public void EnableDelayedSemanticAnalysisForElement(Element element)
        {
        }

        public void DisableDelayedSemanticAnalysisForElement(Element element, ExistingRequestAction action)
        {
        }
    }
}
